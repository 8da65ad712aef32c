using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Scripting exceptions.
    /// </summary>
    [Serializable]
    public class ScriptException : CAException
    {
        /// <summary>
        /// Initializes a new instance of the ScriptException class.
        /// ScriptException constructor.
        /// </summary>
        public ScriptException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ScriptException class.
        /// ScriptException constructor.
        /// with string msg.
        /// </summary>
        /// <param name="msg">Expcetion msg</param>
        public ScriptException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ScriptException class.
        /// ScriptException constructor with string msg, System.Exception inner.
        /// </summary>
        public ScriptException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }
}
