using System;
using System.Runtime.Serialization;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// This exception is thrown if the CommProvider does not support a command.
    /// </summary>
    [Serializable]
    public class UnsupportedCommandException : CAException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnsupportedCommandException()
        {
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="command"></param>
        public UnsupportedCommandException(CommProviderCommand command)
            : base(string.Format("The CommProvider does not support the command " + command + ". "))
        {
            // Only this overload sets Command. The others leave it at the default value of
            // CommProviderCommand, so a handler can rely on Command only when the exception came
            // from this overload. The public setter also lets a caller change it after
            // construction. The message text embeds the command's string form.
            Command = command;
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="msg"></param>
        public UnsupportedCommandException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public UnsupportedCommandException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UnsupportedCommandException(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Property to hold the type of command that is not handled
        /// </summary>
        public CommProviderCommand Command { get; set; }

    }


}
