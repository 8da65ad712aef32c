/*
 * Declares an exception type derived from CAException; both constructors pass their arguments
 * straight to the base constructors.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives
{
    public class CommProviderException : CAException
    {
        /// <summary>
        /// Use this overload to keep the underlying exception as the cause.
        /// </summary>
        public CommProviderException( String message, Exception innerException) : base(message, innerException)
        { }
        public CommProviderException(String message) : base(message)
        { }
    }
}
