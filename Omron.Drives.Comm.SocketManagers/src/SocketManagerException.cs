/*
 * Exception type raised by the socket managers for connect, send, receive and address errors,
 * optionally carrying the endpoint involved. The serialization constructor and GetObjectData only
 * pass data to the base Exception, so Endpoint is not part of the serialized form.
 */
namespace Omron.Drives.Comm.SocketManagers
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Exception used by the Socket manager. Provide details on the endpoint that caused this exception.
    /// </summary>
    [Serializable]
    public class SocketManagerException : Exception
    {
        public SocketManagerException()
        {
        }

        public SocketManagerException(string message)
            : base(message)
        {
        }

        public SocketManagerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SocketManagerException(string message, Exception innerException, EndPoint endpoint)
            : base(message, innerException)
        {
            this.Endpoint = endpoint;
        }

        /// <summary>
        /// Passes a null inner exception so the message and endpoint go through the same path as
        /// the three-argument constructor.
        /// </summary>
        public SocketManagerException(string message, EndPoint endpoint)
            : this(message, null, endpoint)
        {
        }   

        protected SocketManagerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }   

        /// <summary>
        /// Stays null when a constructor without an endpoint is used, or when the endpoint passed
        /// in is null.
        /// </summary>
        public EndPoint Endpoint { get; set; }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
