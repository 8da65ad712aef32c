namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.MiddlewareProviderData;
    using Omron.Drives.Comm.Protocols;
    using Omron.Drives.Comm.Raw;

    /// <summary>
    /// Sends commands through CXServer using Raw FINS mode.
    /// </summary>
    public sealed class CXServerRawFinsProvider : IMiddlewareProvider, IDisposable, ICXDBLDeviceReceiver
    {
        /// <summary>
        /// Config strings field key to use standalone mode.
        /// </summary>
        private const string StandaloneConfigStringFieldKey = "GDEV.STANDALONE";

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
        /// Message id of the last reply received from CXServer.
        /// </summary>
        private int lastReceivedMessageId;

        /// <summary>
        /// Creates a new instance of the <see cref="CXServerRawFinsProvider"/> class.
        /// </summary>
        public CXServerRawFinsProvider()
        { 
        }

        /// <summary>
        /// Gets or sets the id of last sent message.
        /// </summary>
        public int LastMessageId { get; set; }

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
            // The connection is stored before anything else because GetDeviceDetails and
            // GetConfigString both read its ConfigString.
            this.connection = connection;
            // Runs before the COM object is created, so commandTimeout is already taken from TMO
            // when the first Send waits.
            this.GetDeviceDetails();
            try
            {
                this.device = new CXDBLRawDeviceClass();
                // CXServer in Raw FINS mode is given the config string with its SUNIT and MUNIT
                // options stripped.
                string configString = this.GetConfigString();
                // The lock is static, so Initialize calls from every instance of this class are
                // serialized against each other and against Dispose.
                lock (lockObj)
                {
                    this.device.Initialize(configString, this);
                }

                // Open runs outside the lock, so only Initialize and Dispose are serialized across
                // instances.
                this.device.Open();
            }
            catch (COMException ex)
            {
                throw new CXServerException("Error initializing CXDBLDevice COM component", ex);
            }

            // This is always true when reached, because any COM failure has already been rethrown
            // as CXServerException.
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
        /// Sends a command to CXServer using RawFins protocol.
        /// </summary>
        /// <param name="command">Command to be sent.</param>
        /// <returns>Response from CXServer.</returns>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            MiddlewareProviderResponse response = this.SendMessageToCXServer(command);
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
            // This callback may run on a CXServer thread, so both fields are written before Set
            // releases the waiting sender.
            this.dataReceivedFromMessage = data;
            this.lastErrorCode = errorCode;
            this.lastReceivedMessageId = msgId;
            // Set is only valid after a send has created the event, because the event is null
            // until then.
            this.waitForMessageReceived.Set();
        }
        #endregion

        #region Dispose Members

        /// <summary>
        /// Implements the Dispose method.
        /// </summary>
        public void Dispose()
        {
            // The event is null until the first Send, so a provider that never sent anything skips
            // this.
            if (this.waitForMessageReceived != null)
            {
                this.waitForMessageReceived.Close();
            }

            if (this.device != null)
            {
                lock (lockObj)
                {
                    // Shares the static lock with Initialize, so a dispose cannot run while
                    // another instance is initializing.
                    this.device.Dispose();
                }

                this.device = null;
            }

            GC.SuppressFinalize(this);
        }
        #endregion

        #region Internal 

        /// <summary>
        /// Sends a FINS command through CXServer.
        /// </summary>
        /// <param name="command">Command to send.</param>
        /// <returns>The response as a raw FINS message.</returns>
        private MiddlewareProviderResponse SendMessageToCXServer(IBaseCommand command)
        {
            MiddlewareProviderResponse response = new MiddlewareProviderResponse();
            FinsCommand fins = command as FinsCommand;
            // A new unsignaled event is made for every send, so only a reply to this send can end
            // the wait below.
            this.waitForMessageReceived = new AutoResetEvent(false);
            try
            {
                // The header-less command is rebuilt by appending every subcommand's bytes in
                // order.
                System.Collections.Generic.List<byte> finsCommand = new System.Collections.Generic.List<byte>(System.Linq.Enumerable.ToArray(fins.NoHeaderCommandData));
                foreach (IBaseCommand subcommand in fins.Subcommands)
                {
                    finsCommand.AddRange(subcommand.CommandData);
                }

                // The first two bytes are the FINS command code and go in separately as the
                // operation; fewer than two bytes makes GetRange throw ArgumentException.
                byte[] operation = finsCommand.GetRange(0, 2).ToArray();
                byte[] data = null;
                int commandSize = 0;
                // A two-byte command carries no payload, so data stays null and commandSize stays
                // 0.
                if ((finsCommand.Count > 2))
                {
                    data = finsCommand.GetRange(2, (finsCommand.Count - 2)).ToArray();
                    commandSize = data.Length;
                }

                this.LastMessageId = this.device.SendRawFins(operation, commandSize, data);
            }
            catch (COMException ex)
            {
                throw new CXServerException("An error occured in CXDBLDevice COM Component", ex);
            }

            // The wait is TMO plus 2000 ms, or 4000 ms if the config string has no TMO. With
            // TMO:2000; the provider gives up after 4000 ms.
            bool received;
            int waitStart = Environment.TickCount;
            do
            {
                int remaining = Math.Max(0, this.commandTimeout - (Environment.TickCount - waitStart));
                received = this.waitForMessageReceived.WaitOne(remaining, false);
            }
            while (received && this.lastReceivedMessageId != this.LastMessageId);

            if (!received)
            {
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture, "Can't get response from device. Configuration string: \n{0}", this.connection.ConfigString));
            }
            // The reply comes back with the two command-code bytes first; they are dropped so the
            // response holds the error code and payload only.
            System.Collections.Generic.List<byte> dataReceived = new System.Collections.Generic.List<byte>(this.dataReceivedFromMessage);
            // A reply shorter than two bytes makes RemoveRange throw ArgumentException.
            dataReceived.RemoveRange(0, 2);
            CXServerResponse cxResponse = new CXServerResponse((uint)this.lastErrorCode, dataReceived.ToArray());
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
            // The lookbehind and lookahead keep only the digits, so "TMO:2000;" yields "2000".
            // Captures of a successful match always has one entry.
            CaptureCollection cc = timeoutRegex.Match(this.connection.ConfigString).Captures;
            int tmo;
            if (cc != null && cc.Count == 1 && Int32.TryParse(cc[0].Value, out tmo))
            {
                // CXServer gets 2000 ms past its own timeout to report the failure before this
                // side gives up.
                this.commandTimeout = tmo + 2000;
            }

            // Getting ip address
            string ipAddress;
            Regex ipRegex = new Regex(@"(?<First>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Second>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Third>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Fourth>2[0-4]\d|25[0-5]|[01]?\d\d?)", RegexOptions.CultureInvariant);

            // Takes the first dotted quad in the whole string, which can be an address such as
            // EPADDRESS that is not the drive's.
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

            // The same lookaround trick as TMO; it finds the first SUNIT anywhere in the string.
            cc = sunitRegex.Match(this.connection.ConfigString).Captures;
            if (cc != null && cc.Count == 1)
            {
                int intConv = System.Convert.ToInt32(cc[0].Value, CultureInfo.InvariantCulture);
                // Shown in hex: SUNIT:16; gives "10", shown as 0x10.
                sunit = intConv.ToString("X2", CultureInfo.CurrentCulture);
            }
            else
            {
                sunit = "Unknown";
            }

            // Getting series (from firmware)
            string series;
            // Throws if Firmware, Model or Family is null, because only Series is checked.
            if (this.connection.Firmware.Model.Family.Series != null)
            {
                series = this.connection.Firmware.Model.Family.Series;
            }
            else
            {
                series = "Unknown";
            }

            this.deviceDetails = string.Format(CultureInfo.CurrentCulture, "ID: {0}.\nBOARD: {1}.\nIP ADDRESS: {2}.\nSLAVE UNIT SERIE: {3}.\nSLAVE UNIT NUMBER: 0x{4}", this.connection.Id.ToString(CultureInfo.CurrentCulture), this.connection.BoardName, ipAddress, series, sunit);
        }

        /// <summary>
        /// Removed the unecessary data to initialize CXServer in Raw Fins mode.
        /// </summary>
        /// <returns>A configuration string useful to connect the raw CXServer.</returns>
        private string GetConfigString()
        {
            string configString = this.connection.ConfigString;
            // Only the last SUNIT is removed. Its span runs up to and including the next ';', so
            // "SUNIT:00;" goes away whole.
            int lastIndexOfSUNIT = configString.LastIndexOf("SUNIT:");
            int lastIndexOfCOMA;
            if (lastIndexOfSUNIT != -1)
            {
                // If no ';' follows, IndexOf returns -1 and Remove gets a negative count and
                // throws.
                lastIndexOfCOMA = configString.IndexOf(";", lastIndexOfSUNIT);
                configString = configString.Remove(lastIndexOfSUNIT, lastIndexOfCOMA - lastIndexOfSUNIT + 1);
            }

            // Searched in the already shortened string, so the SUNIT removal above cannot shift
            // this index.
            int lastIndexOfMUNIT = configString.LastIndexOf("MUNIT:");
            if (lastIndexOfMUNIT != -1)
            {
                int lastIndexOfMUNITDELIMITER = configString.IndexOf(";", lastIndexOfMUNIT);
                configString = configString.Remove(lastIndexOfMUNIT, lastIndexOfMUNITDELIMITER - lastIndexOfMUNIT + 1);
            }

            return configString;
        }
        #endregion
    }
}
