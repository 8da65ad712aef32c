using System;
using System.Collections.Generic;
using Omron.Drives.Scripting;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Thrown for rule-script compilation failures. It can carry the compiler errors and the
    /// connection whose scripts failed.
    /// </summary>
    [Serializable]
    public class ScriptCompilationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCompilationException"/> class.
        /// </summary>
        public ScriptCompilationException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCompilationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ScriptCompilationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCompilationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The ex.</param>
        public ScriptCompilationException(string message, Exception ex)
            : base(message, ex)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCompilationException"/> class.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="protocol">The protocol.</param>
        /// <param name="message">The message.</param>
        public ScriptCompilationException(ICollection<ScriptCompilerError> results, ICADeviceConnection protocol, string message)
            : base(message)
        {
            // Results and Protocol are only set by this constructor. The other constructors leave
            // both null, so readers must allow for that.
            this.Results = results;
            this.Protocol = protocol;
        }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        public ICollection<ScriptCompilerError> Results { get; set; }

        /// <summary>
        /// Gets or sets the protocol.
        /// </summary>
        /// <value>The protocol.</value>
        public ICADeviceConnection Protocol { get; set; }
    }
}
