/*
 * Defines a serializable exception for failures in drive programming, derived from CAException,
 * whose constructors pass a message, an inner exception or serialized data straight to the base
 * class.
 */
using System;
using System.Runtime.Serialization;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Exception raised when any problem happens with drive programming.
    /// </summary>
    [Serializable()]
    public class DriveProgrammingException : CAException
    {
        public DriveProgrammingException()
        {
        }

        public DriveProgrammingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DriveProgrammingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception from SerializationInfo during deserialization.
        /// </summary>
        protected DriveProgrammingException(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
