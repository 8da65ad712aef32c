using System;
using System.Runtime.Serialization;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Exception type issued by implemente FINS middleware providers
    /// </summary>
    [Serializable]
    public class FinsException : MiddlewareProviderException
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        /// <param name="message">Message to include in the exception</param>
        /// <param name="cxserverErrorCode">Error code returned by CX-Server</param>
        /// <param name="finsErrorCode">Error code returned by FINS</param>
        public FinsException(string message, long cxserverErrorCode, int finsErrorCode)
            : this(message, null, cxserverErrorCode, finsErrorCode, null) 
        {
        }

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        /// <param name="message">Message to include in the exception</param>
        /// <param name="innerException">Inner exception for this error</param>
        /// <param name="cxserverErrorCode">Error code returned by CX-Server</param>
        /// <param name="finsErrorCode">Error code returned by FINS</param>
        /// <param name="dataReceived">Garbage data received (if any)</param>
        public FinsException(string message, Exception innerException, long cxserverErrorCode, int finsErrorCode, byte[] dataReceived)
            : base(message, innerException, cxserverErrorCode, dataReceived)
        {
           // Only this constructor and the two that chain to it set FinsErrorCode. The
           // parameterless, message-only, message-plus-inner and deserialization constructors
           // leave it at 0.
           FinsErrorCode = finsErrorCode;           
        }

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        /// <param name="message">Message to include in the exception</param>
        /// <param name="cxserverErrorCode">Error code returned by CX-Server</param>
        /// <param name="finsErrorCode">Error code returned by FINS</param>
        /// <param name="dataReceived">Garbage data received (if any)</param>
        public FinsException(string message, long cxserverErrorCode, int finsErrorCode, byte[]dataReceived)
            : this(message, null, cxserverErrorCode, finsErrorCode, dataReceived)
        {
        }

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        public FinsException()
        {
            
        }

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        /// <param name="message">Exception message</param>
        public FinsException(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public FinsException(string message, Exception innerException)
            : base(message, innerException)
        {
            
        }

        /// <summary>
        /// Creates a new instance of FinsException
        /// </summary>
        /// <param name="info">Object with the information about the exception</param>
        /// <param name="context">Context for deserialization</param>
        protected FinsException(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            
        }
        #endregion


        #region IExceptionHolder Members

        /// <summary>
        /// Error code returned by FINS
        /// </summary>
        public int FinsErrorCode { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call must stay so that the state held by the base classes, including the
            // message and inner exception, is written to info.
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
