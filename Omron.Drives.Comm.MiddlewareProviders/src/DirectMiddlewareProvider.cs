namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.DirectManager;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.Protocols;

    /// <summary>
    /// Represents the class that deals with the connection established from direct communication.
    /// </summary>
    public class DirectMiddlewareProvider : IMiddlewareProvider, IDisposable
    {
        /// <summary>
        /// Local member for ICADevice
        /// </summary>
        private ICADeviceConnection connection;

        /// <summary>
        ///  Local member for AxisNumer.
        /// </summary>
        private byte slavenumber;

        /// <summary>
        ///  Local member for the port number.
        /// </summary>
        private int portNumber;

        /// <summary>
        ///  Local member for Direct Manager.
        /// </summary>
        private IDirectManager manager;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectMiddlewareProvider"/> class. 
        /// </summary>
        public DirectMiddlewareProvider()
        {
        }

        /// <summary>
        /// Gets the Axis Number
        /// </summary>
        public byte SlaveNumber
        {
            get
            {
                return this.slavenumber;
            }
        }

        /// <summary>
        /// This method is used to free the memory</summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Initializes the middleware provider with connection string.
        /// </summary>
        /// <param name="connection">The connection object containing connection information</param>
        /// <returns>true if initialized; otherwise, false.</returns>
        public bool Initialize(ICADeviceConnection connection)
        {
            bool result = false;
            this.connection = connection;

            // Get the Axis Number 
            this.GetAxisNumberAndPort();

            // The axis and port must be parsed before this call, because the manager is created
            // with them.
            this.manager = DirectManagerFactory.Create(connection, this.slavenumber, this.portNumber);
            // The manager is kept even when Open fails, so Close and Dispose still reach it.
            result = this.manager.Open();

            return result;
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Close()
        {
            if (this.manager != null)
            {
                this.manager.Close();
            }
        }

        /// <summary>
        /// Sends a command through middlewareProvider 
        /// and receives response in MiddleWareProviderResponse.
        /// </summary>
        /// <param name="command">The data to be sent.</param>
        /// <returns>Returns a MiddleWareProviderResponse.</returns>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            try
            {
                List<byte> messageData = new List<byte>();

                // A null CommandData throws ArgumentNullException here, outside the wrapping
                // below.
                messageData.AddRange(command.CommandData);

                CommMessage msg = new CommMessage();
                msg.SetMessage<byte[]>(messageData.ToArray());

                // Initialize must have been called first; otherwise the manager is null and the
                // exception is not wrapped.
                CommMessage msgResp = this.manager.SendMessageAndReceive(msg);

                // convert msgResp into middle ware provider response
                // Cast ICommMessage to actual type and read the message payload
                byte[] buff = msgResp.GetMessage<byte[]>();

                return new MiddlewareProviderResponse { ResponseData = buff };
            }
            catch (DirectException dex)
            {
                // Only DirectException becomes a connection error, with the original kept as the
                // inner exception; other exceptions pass through unchanged.
                throw new ConnectionErrorException(
                        string.Format(
                        CultureInfo.InvariantCulture,
                        "Cannot send command {0} to device.",
                        command.CommandCode),
                        dex);
            }
        }

        /// <summary>
        /// This method will be used to free the memories
        /// </summary>
        /// <param name="disposing">True if disposing required</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.manager != null)
                {
                    this.manager.Close();
                }

                this.manager = null;
            }
        }

        /// <summary>
        /// This function is used to Get the axis number from the config string.
        /// </summary>
        private void GetAxisNumberAndPort()
        {
            // Get the Axis Number
            Regex regexAxis = new Regex(@"(?<=SUNIT:)\d+(?=;)", RegexOptions.CultureInvariant);
            // A failed match yields an empty capture collection, so without "SUNIT:<digits>;" the
            // slave number keeps its previous value (0 before the first call).
            CaptureCollection AxisNumbersCollection = regexAxis.Match(this.connection.ConfigString).Captures;

            // Only the low byte of the parsed value is kept on little-endian hosts, so
            // "SUNIT:300;" gives 44; digits beyond Int32 range throw OverflowException out of
            // Initialize.
            if (AxisNumbersCollection != null && AxisNumbersCollection.Count == 1)
            {
                // Convert the return value to a byte
                this.slavenumber = BitConverter.GetBytes(Convert.ToInt32(AxisNumbersCollection[0].Value, CultureInfo.InvariantCulture))[0];
            }

            // Get the Port Number
            Regex regexPort = new Regex(@"(?<=PORT:)\w+(?=;)", RegexOptions.CultureInvariant);
            CaptureCollection PortCollection = regexPort.Match(this.connection.ConfigString).Captures;

            if (PortCollection != null && PortCollection.Count == 1)
            {
                // "PORT:PtUsb3;" gives 3; a value that does not parse after removing "PtUsb" sets
                // the port to 0.
                int.TryParse(PortCollection[0].Value.Replace("PtUsb", string.Empty), out this.portNumber);
            }
        }
    }
}
