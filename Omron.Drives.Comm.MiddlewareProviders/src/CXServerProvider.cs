namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.Protocols;
    using Omron.Drives.Comm.Raw;

    /// <summary>
    /// Middleware provider that generic. There's no certainty in wether CXSerever is running in RawFins mode or not.
    /// </summary>
    public sealed class CXServerProvider : IMiddlewareProvider, IDisposable, ICXDBLDeviceReceiver
    {
        /// <summary>
        /// Object used to protect calls to device.Intialize and device.Dispose
        /// </summary>
        private static object lockObj = new object();

        /// <summary>
        /// Holds connection data to CXServer.
        /// </summary>
        private ICADeviceConnection connection;

        /// <summary>
        /// CXDBLDevice device reference.
        /// </summary>
        private ICXDBLDevice device;

        /// <summary>
        /// An <see cref="AutoResetEvent"/> that is set when a command is sent and a response has been received.
        /// </summary>
        private AutoResetEvent waitForMessageReceived;

        /// <summary>
        /// Data received from CXServer is stored here.
        /// </summary>
        private byte[] dataReceivedFromMessage;

        /// <summary>
        /// Error code sent by the CXServer to report errors.
        /// </summary>
        private int lastErrorCode;

        /// <summary>
        /// Id of the last sent message.
        /// </summary>
        private int lastMessageId;

        /// <summary>
        /// Message id of the last reply received from CXServer.
        /// </summary>
        private int lastReceivedMessageId;

        /// <summary>
        /// Gets the id of the last sent message.
        /// </summary>
        public int LastMessageId
        {
            get
            {
                return this.lastMessageId;
            }
        }

        /// <summary>
        /// Gets or sets details about the device as a string. 
        /// </summary>
        /// <remarks>
        /// If device details can't be obtained the string will contain "No details.".
        /// </remarks>
        private string deviceDetails = "No details.";

        /// <summary>
        /// The timeout to use when sending messages to CXServer.
        /// </summary>
        private int commandTimeout = 4000;

        #region IMiddlewareProvider members

        /// <summary>
        /// Initializes the CXDBLDevice COM component.
        /// </summary>
        /// <param name="connection">The connection object with initialization values for the middleware.</param>
        /// <returns>True if the middleware was initialized succesfully.</returns>
        public bool Initialize(ICADeviceConnection connection)
        {
            this.connection = connection;
            this.GetDeviceDetails();
            try
            {
                this.device = new CXDBLRawDeviceClass();
                lock (lockObj)
                {
                    // Unlike the Raw FINS provider, the full config string goes to CXServer, with
                    // SUNIT and MUNIT left in.
                    this.device.Initialize(this.connection.ConfigString, this);
                }

                this.device.Open();
            }
            catch (COMException ex)
            {
                throw new CXServerException("Error initializing CXDBLDevice COM component", ex);
            }

            return this.device != null;
        }

        /// <summary>
        /// Closes the CXDBLDevice COM component releasing CXServer resources.
        /// </summary>
        /// <remarks>
        /// Must be called once the provider is not going to be used anymore releasing any
        /// acquired resources. Once Close is called the provider can't be used anymore.
        /// </remarks>
        public void Close()
        {
            try
            {
                // Throws NullReferenceException rather than CXServerException if Initialize was
                // never called.
                this.device.Close();
            }
            catch (COMException ex)
            {
                throw new CXServerException("Error closing CXDBLDevice COM component.", ex);
            }
        }

        /// <summary>
        /// Sends a command to CXServer which sends the command directly to the drive.
        /// </summary>
        /// <param name="command">Command to be sent.</param>
        /// <returns>The response from the drive/device.</returns>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            // The parser throws ArgumentException for command types it does not support, before
            // anything is sent.
            ICXServerCommandParserStrategy cxServerCommandParser = CXServerCommandParserFactory.GetParser(command);
            MiddlewareProviderResponse response = this.SendMessageToCXServer(cxServerCommandParser);
            return response;
        }
        #endregion

        #region ICXDBLDeviceReceiver Members

        /// <summary>
        /// Implements ICXDBLDeviceReceiver.OnMessageReceived. Called by CXServer whenever it receives a response from the drive. In case of CX-Server 3 or less 'data' contains the command code.
        /// </summary>
        /// <param name="msgId">Message id.</param>
        /// <param name="commandCode">Command code of the command being reported.</param>
        /// <param name="data">Other data from CXServer.</param>
        /// <param name="errorCode">Error code of report.</param>
        public void OnMessageReceived(int msgId, int commandCode, byte[] data, int errorCode)
        {
            this.dataReceivedFromMessage = data;
            this.lastErrorCode = errorCode;
            this.lastReceivedMessageId = msgId;
            // The waiting sender reads the data and error code only after this Set, so they must
            // be stored first.
            this.waitForMessageReceived.Set();
        }
        #endregion

        #region Dispose Members

        /// <summary>
        /// Implements the Dispose method.
        /// </summary>
        public void Dispose()
        {
            if (this.waitForMessageReceived != null)
            {
                this.waitForMessageReceived.Close();
            }

            if (this.device != null)
            {
                lock (lockObj)
                {
                    this.device.Dispose();
                }

                this.device = null;
            }

            GC.SuppressFinalize(this);
        }
        #endregion       
        
        #region Internal

        /// <summary>
        /// Sends a command to the device and waits for the response.
        /// </summary>
        /// <param name="parser">Command to send to the device.</param>
        /// <returns>The response of the drive.</returns>
        private MiddlewareProviderResponse SendMessageToCXServer(ICXServerCommandParserStrategy parser)
        {
            MiddlewareProviderResponse response = new MiddlewareProviderResponse();

            // A fresh unsignaled event per send keeps a late reply to an earlier send from leaving
            // a stale signal for this wait.
            this.waitForMessageReceived = new AutoResetEvent(false);
            try
            {
                byte[] address = null;
                // The address and data are both optional; the null checks pass null through to COM
                // instead of an empty array.
                if (parser.Address != null)
                {
                    address = parser.Address.ToArray();
                }

                byte[] data = null;
                if (parser.CommandData != null)
                {
                    data = parser.CommandData.ToArray();
                }

                this.lastMessageId = this.device.Send(parser.CommandOperation, parser.ProtocolType, address, parser.CommandSize, data);
            }
            catch (COMException ex)
            {
                throw new CXServerException("An error occured in CXDBLDevice COM Component", ex);
            }

            // With TMO:2000; in the config string the provider waits 4000 ms; without TMO it also
            // waits the default 4000 ms.
            // A reply to an earlier send also sets the event; it is skipped and the wait goes on.
            bool received;
            int waitStart = Environment.TickCount;
            do
            {
                int remaining = Math.Max(0, this.commandTimeout - (Environment.TickCount - waitStart));
                received = this.waitForMessageReceived.WaitOne(remaining, false);
            }
            while (received && this.lastReceivedMessageId != this.lastMessageId);

            if (!received)
            {
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Can't get response from device. Configuration string: \n{0}", this.connection.ConfigString));
            }

            // Unlike the Raw FINS path, the reply is used as it arrives, with no leading bytes
            // removed.
            CXServerResponse cxResponse = new CXServerResponse((uint)this.lastErrorCode, this.dataReceivedFromMessage);
            response.ResponseData = cxResponse;
            return response;
        }

        /// <summary>
        /// Parses the configuration string to obtain details about the device.
        /// </summary>
        private void GetDeviceDetails()
        {
            // Setting Timeout
            Regex timeoutRegex = new Regex(@"(?<=TMO:)\d+(?=;)", RegexOptions.CultureInvariant);
            CaptureCollection cc = timeoutRegex.Match(this.connection.ConfigString).Captures;
            int tmo;
            if (cc != null && cc.Count == 1 && Int32.TryParse(cc[0].Value, out tmo))
            {
                this.commandTimeout = tmo + 2000;
            }

            // Getting ip address
            string ipAddress;
            Regex ipRegex = new Regex(@"(?<First>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Second>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Third>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Fourth>2[0-4]\d|25[0-5]|[01]?\d\d?)", RegexOptions.CultureInvariant);

            cc = ipRegex.Match(this.connection.ConfigString).Captures;
            if (cc != null && cc.Count == 1)
            {
                ipAddress = cc[0].Value;
            }
            else
            {
                ipAddress = "Unknown";
            }

            // Getting SUNIT
            string sunit;
            Regex sunitRegex = new Regex(@"(?<=SUNIT:)\d+(?=;)", RegexOptions.CultureInvariant);

            cc = sunitRegex.Match(this.connection.ConfigString).Captures;
            if (cc != null && cc.Count == 1)
            {
                int intConv = System.Convert.ToInt32(cc[0].Value, CultureInfo.InvariantCulture);
                sunit = intConv.ToString("X2", CultureInfo.CurrentCulture);
            }
            else
            {
                sunit = "Unknown";
            }

            // Getting SERIE
            string serie;
            // The \w+ pattern also accepts underscores and digits, and only the first SERIE option
            // is used.
            Regex serieRegex = new Regex(@"(?<=SERIE:)\w+(?=;)", RegexOptions.CultureInvariant);
            cc = serieRegex.Match(this.connection.ConfigString).Captures;
            if (cc != null && cc.Count == 1)
            {
                serie = cc[0].Value;
            }
            else
            {
                serie = "Unknown";
            }

            this.deviceDetails = string.Format(CultureInfo.CurrentCulture, "ID: {0}.\nBOARD: {1}.\nIP ADDRESS: {2}.\nSLAVE UNIT SERIE: {3}.\nSLAVE UNIT NUMBER: 0x{4}", this.connection.Id.ToString(CultureInfo.CurrentCulture), this.connection.BoardName, ipAddress, serie, sunit);
        }
        #endregion
    }
}
