/*
 * Wraps one IPv4 socket to a fixed address and port, giving subclasses blocking send and receive
 * with a few retries on top of either a datagram or a stream socket. The constructor parses the
 * dotted address and picks a lock object shared by every instance aimed at the same endpoint, so
 * their sends and receives take turns. Callers must Connect before SendMessage. SendMessage clears
 * the response buffer, and ReceiveMessage then fills it for subclasses to read through
 * LastResponseReceived. Stream reads stop when the overridable MessageCompleted says so, and every
 * failure surfaces as a SocketManagerException.
 */
namespace Omron.Drives.Comm.SocketManagers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public abstract class BaseSocketManager : ISocketManager, IDisposable
    {        

        private const int TelnetPort = 23;

        private const int DefaultTimeout = 5000;

        private const int NumberOfRetry = 3;

        private static Hashtable listOfEndpoint = new Hashtable();

        private AutoResetEvent waitForConnect;

        private IPEndPoint endpoint;

        private Socket socket;

        private List<byte> lastResponseReceived;

        private SocketType socketType;

        private ProtocolType protocolType;

        private EndPoint lockEndpoint;

        protected BaseSocketManager(string address, int port, SocketType socketType, ProtocolType protocolType)
        {
            // A null or empty address fails here with ArgumentException, before any parsing or
            // wrapping.
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentException("Parameter ipAddress cannot be null or empty");
            }
            this.socketType = socketType;
            this.protocolType = protocolType;
            // GetIpEndPoint runs while this.endpoint is still null, so an exception it raises
            // carries no endpoint.
            this.endpoint = new IPEndPoint(this.GetIpEndPoint(address), port);
            // Checking the key and adding it under the same lock keeps two constructors racing on
            // one address from storing different lock objects.
            lock (listOfEndpoint)
            {
                if (!listOfEndpoint.ContainsKey(this.endpoint.ToString()))
                {
                    listOfEndpoint.Add(this.endpoint.ToString(), this.endpoint);
                    this.lockEndpoint = this.endpoint;
                }
                else
                {
                    this.lockEndpoint = listOfEndpoint[this.endpoint.ToString()] as EndPoint;
                }
            }
        }

        public int Timeout { get; set; }

        public bool IsConnected
        {
            get 
            {
                return this.socket != null && this.socket.Connected;
            }
        }
 
        protected IPEndPoint Endpoint
        {
            get
            {
                return this.endpoint;
            }
        }

        protected ReadOnlyCollection<byte> LastResponseReceived
        {
            get
            {
                return new ReadOnlyCollection<byte>(this.lastResponseReceived);
            }
        }

        public bool Connect()
        {
            if (this.IsConnected)
            {
                return true;
            }

            // A new blocking socket is made on each real connect, and an existing connected one is
            // kept by the early return above.
            this.waitForConnect = new AutoResetEvent(false);

            try
            {
                this.socket = new Socket(AddressFamily.InterNetwork, this.socketType, this.protocolType);
                this.socket.Blocking = true;
                this.socket.Connect(this.endpoint);
                // The 5000 ms timeouts are set only after Connect, so the connect itself waits for
                // the system default. Later sends and receives that exceed 5000 ms throw, and that
                // exception is wrapped rather than retried.
                this.socket.SendTimeout = DefaultTimeout;
                this.socket.ReceiveTimeout = DefaultTimeout;
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot connect to the endpoint {0}: {1}", this.endpoint.Address.ToString(), ex.Message, this.endpoint.Address.ToString()), ex);
            }

            return this.IsConnected;
        }

        public void Disconnect()
        {
            try
            {
                // Before any Connect the socket field is null, and the resulting exception is
                // wrapped like any other.
                if (this.socket.Connected)
                {
                    this.socket.Shutdown(SocketShutdown.Both);
                    this.socket.Close();
                }
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot disconnect socket: {0}", ex.Message), ex, this.endpoint);
            }      
        }

        public abstract void SendMessageToServer(SocketMessage message);

        public abstract SocketMessage SendMessageAndReceive(SocketMessage message);

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposing a manager that is not connected does nothing.
            if (this.IsConnected)
            {
                this.Disconnect();
            }
        }

        protected bool SendMessage(byte[] message)
        {
            if (!this.IsConnected)
            {
                throw new SocketManagerException("The connection is closed. Open the connection to send messages");
            }

            if (message == null)
            {
                throw new ArgumentNullException("message", "The message cannot be null");
            }

            bool success = false;
            // The response buffer is replaced before each send, so the following ReceiveMessage
            // appends only the reply to this message.
            this.lastResponseReceived = new List<byte>();
            try
            {
                // try to send the message until we have a success, up to NumberOfRetry attempts
                for (int i = 0; i < NumberOfRetry; i++)
                {
                    // Only a send of zero bytes leads to another try. With three zero-byte sends
                    // the method returns false, and any exception stops the loop at once.
                    if (this.SendMessageAttempt(message))
                    {
                        success = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Error sending message '{0}': {1}", message, ex.Message), ex, this.endpoint);
            }

            return success;
        }

        protected bool ReceiveMessage()
        {
            bool success = false;
            try
            {
                // try to receive the message until we have a success, up to NumberOfRetry attempts
                for (int i = 0; i < NumberOfRetry; i++)
                {
                    // Each attempt appends to the same buffer, so a zero-byte datagram followed by
                    // a real one leaves just the real bytes. An exception ends the loop at once
                    // rather than using up the retries.
                    if (this.ReceiveMessageAttempt())
                    {
                        success = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Error receiving message from endpoint {0}:{1} : {2}", this.endpoint.Address.ToString(), this.endpoint.Port, ex.Message, this.endpoint));
            }

            return success;
        }

        /// <summary>
        /// Subclasses override this to inspect the bytes read so far and stop a stream read. With
        /// this default a stream read runs until the peer ends the stream or the receive timeout
        /// throws.
        /// </summary>
        protected virtual bool MessageCompleted()
        {
            return false;
        }

        private IPAddress GetIpEndPoint(string address)
        {
            IPAddress ipAddress;
            try
            {
                string[] arrayAddress = address.Split('.');
                if (arrayAddress == null || arrayAddress.Length != 4)
                {
                    throw new ArgumentException("Parameter ipAddress must be a valid IP address");
                }

                byte[] ipAddressBytes = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    int addressPart;
                    if (!int.TryParse(arrayAddress[i], out addressPart))
                    {
                        throw new ArgumentException("Parameter ipAddress must be a valid IP address");
                    }

                    ipAddressBytes[i] = Convert.ToByte(addressPart);
                }

                ipAddress = new IPAddress(ipAddressBytes);
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot create endPoint for address {0}: {1}", address, ex.Message), ex, this.endpoint);
            }

            return ipAddress;
        }

        /// <summary>
        /// Callback called by the Socket for the BeginConnect.
        /// </summary>
        /// <param name="asyncResult">Asynchronous object informations.</param>
        private void OnConnect(IAsyncResult asyncResult)
        {
            try
            {
                // Check for a race condition where the end point got disconnected before
                // the call for the end of the execution of the connection
                if (!this.socket.Connected)
                {
                    return;
                }

                this.socket.EndConnect(asyncResult);
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Error in connection callback: {0}", ex.Message), ex, this.endpoint);
            }

            this.waitForConnect.Set();
        }

        /// <summary>
        /// Send a message to the server. 
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <returns>Boolean to indicate a success in sending the message.</returns>
        private bool SendMessageAttempt(byte[] message)
        {
            if (!this.socket.Connected)
            {
                throw new InvalidOperationException("Cannot send messages when socket is not connected");
            }

            if (message == null || message.Length == 0)
            {
                throw new ArgumentException("Message cannot be null or empty", "message");
            }

            bool bytesSent;
            try
            {
                // Locking the shared endpoint object keeps a send from interleaving with another
                // instance's send or receive on the same address and port.
                lock (this.lockEndpoint)
                {
                    bytesSent = this.socket.SendTo(message, message.Length, SocketFlags.None, this.endpoint) > 0;
                }
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Error sending message '{0}': {1}", message, ex.Message), ex, this.endpoint);
            }

            // True once SendTo reports at least one byte, and this does not check that the whole
            // array went out.
            return bytesSent;
        }

        /// <summary>
        /// Receives a message from the server.
        /// </summary>
        /// <returns>A boolean which indicates a success in receiving all the server's messages.</returns>
        private bool ReceiveMessageAttempt()
        {
            if (!this.socket.Connected)
            {
                throw new InvalidOperationException("Cannot receive messages when socket is not connected");
            }

            bool success = false;
            SocketManagerException stackObject = null;
            try
            {
                lock (this.lockEndpoint)
                {
                    // Dgram reads one datagram per attempt. Stream reads byte by byte until
                    // MessageCompleted or end of stream.
                    switch (this.socketType)
                    {
                        case SocketType.Dgram:
                            success = this.OnReceiveDgram();
                            break;

                        case SocketType.Stream:
                            success = this.OnReceiveStream();
                            break;

                        default:
                            // The unsupported-type error is only recorded here and thrown after
                            // the try, so the catch below does not wrap it a second time.
                            stackObject = new SocketManagerException(String.Format(CultureInfo.CurrentCulture, "Socket type {0} not supported", this.socketType.ToString()), this.endpoint);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                stackObject = new SocketManagerException(String.Format(CultureInfo.CurrentCulture, "Error receiving message: {0}", ex.Message), ex, this.endpoint);
            }

            if (stackObject != null)
            {
                throw stackObject;
            }

            return success;
        }

        private bool OnReceiveDgram()
        {
            // ReceiveFrom may overwrite its ref argument with the sender's address, so a local
            // copy keeps this.endpoint unchanged.
            EndPoint ep = this.endpoint;
            // A datagram is read into a fixed 1024-byte buffer, and only the nbBytes actually
            // received are copied into the response.
            byte[] recData = new byte[1024];

            int nbBytes = this.socket.ReceiveFrom(recData, ref ep);
            for (int i = 0; i < nbBytes; i++)
            {
                this.lastResponseReceived.Add(recData[i]);
            }

            // A zero-length datagram counts as failure, which makes ReceiveMessage try again.
            return nbBytes > 0;
        }

        private bool OnReceiveStream()
        {
            try
            {
                // A NetworkStream built from just the socket does not own it, so dropping the
                // stream leaves the socket open for later calls.
                NetworkStream stream = new NetworkStream(this.socket);

                // read until the message is completed or the stream ends
                int byRead = -1;
                do
                {
                    // ReadByte returns -1 when the peer has closed its side, which ends the loop
                    // without MessageCompleted.
                    byRead = stream.ReadByte();
                    if (byRead == -1)
                    {
                        break;
                    }

                    // MessageCompleted is checked after each byte is added, so an override sees
                    // the buffer including that byte.
                    this.lastResponseReceived.Add((byte)byRead);
                } 
                while (!this.MessageCompleted());

                // Success is reported even when the stream ended before any byte arrived, so the
                // ReceiveMessage retry loop does not repeat a stream read.
                return true;
            }
            catch (Exception ex)
            {
                throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Error receiving message: {0}", ex.Message), ex, this.endpoint);
            }
        }

    }
}
