using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.SocketManagers;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Provides capabilities to comunicate via telnet socket with CJ1 PLC commands
    /// </summary>
    public class TelnetMiddlewareProvider : IMiddlewareProvider, IDisposable
    {
        #region Private (instance) Members

        /// <summary>
        /// The port is fixed. Only the address comes from the connection string.
        /// </summary>
        private const int DefaultTelnetPort = 23;
        private TJ1TelnetSocketManager telnetManager;
        /// <summary>
        /// Only GetIPAddress sets this, and only when it finds a match. Until then it stays null.
        /// </summary>
        private string address;

        #endregion

        #region Public Members

        /// <summary>
        /// Indicates weather or not the driver is connected to the Main CPU
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (telnetManager == null)
                {
                    return false;
                }
                // Reads false before Initialize has created a manager.
                return telnetManager.IsConnected;
            }
        }

        #endregion

        #region IMiddlewareProvider Members

        /// <summary>
        /// Initializes a TelnetMiddleware with the specified connection string
        /// </summary>
        /// <param name="connection">Connection to use</param>
        /// <returns>True if initialization was performed, otherwise false</returns>
        public bool Initialize(ICADeviceConnection connection)
        {
            //Gets the IP address
            GetIPAddress(connection);

            //Now that the connection information is valid, open the middleware
            ConnectTelnetManager();
            // Always true. A failed connect surfaces as a MiddlewareProviderException from
            // ConnectTelnetManager, not as false.
            return true;
        }

        /// <summary>
        /// Closes the internal socket
        /// </summary>
        public void Close()
        {
            //Disconect from the telnet secket
            if (telnetManager != null)
            {
                telnetManager.Disconnect();
            }
        }

        /// <summary>
        /// Sends a command
        /// </summary>
        /// <param name="command">Command to send</param>
        /// <returns>Response from the CPU</returns>
        /// <exception cref="System.ArgumentNullException">If the command is null</exception>
        /// <exception cref="System.ArgumentException">If the command is not a TelnetCommand</exception>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            try
            {
                // Runs before every send, so a dropped socket is replaced without the caller
                // calling Initialize again. A failed reconnect throws MiddlewareProviderException,
                // which the SocketManagerException handler below does not wrap.
                CheckIfConnected();

                TelnetCommand telnetCommand;
                try
                {
                    telnetCommand = command as TelnetCommand;
                }
                catch (Exception e)
                {
                    throw new ArgumentException("The command must be a Telnet command", "command", e);
                }
                // A null command and a command of another type both end here with the same
                // ArgumentException.
                if (telnetCommand == null)
                {
                    throw new ArgumentException("The command must be a Telnet command", "command");
                }

                SocketMessage response;
                SocketMessage telnetMessage = new SocketMessage();
                telnetMessage.SetMessage(telnetCommand.CommandText);
                //Send the message to the PLC
                response = telnetManager.SendMessageAndReceive(telnetMessage);
                MiddlewareProviderResponse providerResponse = new MiddlewareProviderResponse();
                string responseMessage = response.GetMessage<string>();
                // Order matters. The whole "Control char : 0xA\r\n>>" sequence must go before
                // "\r", "\n" and ">>" are stripped one by one, or only its text part would remain.
                // The echoed command is also removed wherever it appears in the reply. For
                // example, command "PRINT 5" with reply "PRINT 5\r\n5\r\n>>" gives "5".
                if (!string.IsNullOrEmpty(responseMessage))
                {
                    //Control chars return when they are not supposed to be printed, remove them                
                    responseMessage = responseMessage
                        .Replace("Control char : 0xA\r\n>>", string.Empty)
                        .Replace(telnetCommand.CommandText, string.Empty)
                        .Replace("\r", string.Empty)
                        .Replace("\n", string.Empty)
                        .Replace(">>", string.Empty)
                        .Trim();
                }
                // A null or empty reply is passed on unchanged.
                providerResponse.ResponseData = responseMessage;
                return providerResponse;
            }
            catch (SocketManagers.SocketManagerException e)
            {
                // Only socket manager failures are wrapped. The command is shown through its
                // ToString.
                throw new MiddlewareProviderException(
                    string.Format(CultureInfo.CurrentCulture, "Error in command {0}: {1}", command, e.Message), e);
            }
        #endregion
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes off the TelentMiddlewareProvider
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose pattern
        /// </summary>
        /// <param name="disposing">If we are calling Dispose explicitly</param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposing flag is not checked, so both paths disconnect and then dispose the
            // manager.
            Close();
            if (telnetManager != null)
            {
                telnetManager.Dispose();
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Checks the connections and closes and opens it again if it's neccessary
        /// </summary>
        private void CheckIfConnected()
        {
            if (telnetManager == null || !telnetManager.IsConnected)
            {
                if (telnetManager != null)
                {
                    // The old manager is disconnected and disposed before the field is replaced,
                    // so its socket is not left open.
                    telnetManager.Disconnect();

                    //Release the subordinate manager
                    telnetManager.Dispose();
                }

                //Open the connection again
                ConnectTelnetManager();
            }
        }

        /// <summary>
        /// Establishes a connection with the Telnet Manager
        /// </summary>
        private void ConnectTelnetManager()
        {
            // The field is replaced before Connect. If Connect fails, it holds an unconnected
            // manager, so IsConnected reads false and the next Send tries again.
            telnetManager = new TJ1TelnetSocketManager(address, DefaultTelnetPort);
            if (!telnetManager.Connect())
            {
                throw new MiddlewareProviderException(
                    string.Format(CultureInfo.CurrentCulture, "Cannot open a telnet connection to address {0}:{1}", address, DefaultTelnetPort));
            }
        }

        /// <summary>
        /// Gets the IP Address from a ConfigString
        /// </summary>
        /// <param name="connection">Connection string</param>
        private void GetIPAddress(ICADeviceConnection connection)
        {
            //IP address
            System.Text.RegularExpressions.Regex ipRegex = new System.Text.RegularExpressions.Regex(@"(?<First>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Second>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Third>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Fourth>2[0-4]\d|25[0-5]|[01]?\d\d?)", RegexOptions.CultureInvariant);
            // For a successful Match, Captures holds exactly one capture, the whole match, and is
            // empty otherwise. Only the first address-like text in ConfigString is used.
            CaptureCollection captures = ipRegex.Match(connection.ConfigString).Captures;
            // With no match, address keeps its previous value, which is null on the first call.
            if (captures != null && captures.Count == 1)
            {
                this.address = captures[0].Value.ToString();
            }
        }
        #endregion
    }
}
