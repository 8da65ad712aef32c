using System.Linq;
using System.Diagnostics;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using System;
using System.Threading;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Proxy class for CXServer IMiddlewareProvider, retry sending a command 3 times
    /// if the return value is SERVER_FULL or NOT_POSSIBLE_TO_CREATE (Fins error codes).
    /// </summary>
    public class ReliableCXServerRawFinsProxy : IMiddlewareProvider
    {
        /// <summary>
        /// Default retry times each command is retried if the response's error code matches SERVER_FULL or NOT_POSSIBLE_TO_CREATE.
        /// </summary>
        private const int DefaultRetryAttempts = 3;

        /// <summary>
        /// Milliseconds to sleep between retries.
        /// </summary>
        private const int WaitTime = 100;

        /// <summary>
        /// The provider to which requests to send.
        /// </summary>
        private IMiddlewareProvider realSubjectProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReliableCXServerRawFinsProxy"/> class.
        /// </summary>
        /// <param name="realSubject">The provider to which requests to send.</param>
        public ReliableCXServerRawFinsProxy(IMiddlewareProvider realSubject)
        {
            this.realSubjectProvider = realSubject;
            this.RetryAttempt = DefaultRetryAttempts;
        }

        /// <summary>
        /// Gets or sets the retry attempts for retrying a failed command on the realSubjectProvider.
        /// When the return error code is 0x205, 0x2202 or an unknown error code.
        /// </summary>
        /// <value>The retry attempts.</value>
        public int RetryAttempt { get; set; }

        /// <summary>
        /// Initializes the IMiddlewareProvider.
        /// </summary>
        /// <param name="connection">Connection to the device.</param>
        /// <returns> true if successful, false else.</returns>
        public bool Initialize(ICADeviceConnection connection)
        {
            return this.realSubjectProvider.Initialize(connection);
        }

        /// <summary>
        /// Closes the connection to the device.
        /// </summary>
        public void Close()
        {
            this.realSubjectProvider.Close();
        }

        /// <summary>
        /// Sends a command and waits for the drive's response.
        /// </summary>
        /// <param name="command">Command to send.</param>
        /// <returns>The drive's response.</returns>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            MiddlewareProviderResponse response = null;

            // Retry query
            for (int i = 0; i < this.RetryAttempt; i++)
            {
                response = this.realSubjectProvider.Send(command);

                // Get CXServer's return error code on byte [10] and [11]. The 11th is the most significant byte.
                Byte[] rcvBytes = ((CXServerResponse)response.ResponseData).DataReceivedFromMessage.ToArray();
                int retErrorCode = 0;
                // A reply of 11 bytes or fewer leaves the code at 0. It is then retried unless 0
                // is a defined FinsErrorCode.
                if (rcvBytes != null && rcvBytes.Length > 11)
                {
                    // Little endian. For example, byte 10 = 0x05 and byte 11 = 0x02 gives 0x205.
                    retErrorCode = rcvBytes[11] << 8 | rcvBytes[10];
                }

                // Retries happen on 0x205, on 0x2202, and on any code the FinsErrorCode enum does
                // not define. All other codes, including success, stop the loop.
                if (retErrorCode == 0x205 ||
                    retErrorCode == 0x2202 ||
                    !Enum.IsDefined(typeof(FinsErrorCode), retErrorCode))
                {
                    Trace.TraceError("Cannot send a command because of a 0X{0} error.", retErrorCode.ToString("X4"));
                    Thread.Sleep(WaitTime);
                    continue;
                }

                break;
            }

            return response;
        }

        public void Dispose()
        {
            this.realSubjectProvider.Dispose();
        }
    }
}
