using System.Collections.Generic;
using System.Reflection;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Represents the results of the compilation of the script.
    /// </summary>
    public class ScriptCompilerResults
    {
        /// <summary>
        /// Holds the outcome of one compilation. Callers should check Success before using
        /// CompiledAssembly or CompiledAssemblyPath.
        /// </summary>
        private Assembly assembly;
        private bool success;
        private List<ScriptCompilerError> errors = new List<ScriptCompilerError>();

        /// <summary>
        /// Internal constructor. This class cannot be instanciated by an clients.
        /// </summary>
        protected internal ScriptCompilerResults() { }

        /// <summary>
        /// Gets a list of the emitted Errors, if any.
        /// </summary>
        public ICollection<ScriptCompilerError> Errors
        {
            get { return errors; }
        }

        /// <summary>
        /// Gets the path to the compiled script.
        /// </summary>
        public string CompiledAssemblyPath { get; internal set; }

        /// <summary>
        /// Gets the in memory compiled script assembly.
        /// </summary>
        public Assembly CompiledAssembly
        {
            get { return assembly; }
            internal set { this.assembly = value; }
        }

        /// <summary>
        /// Gets a value indicating if the script have been compiled successfully or if there where errors during the process.
        /// </summary>
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }
    }
}
