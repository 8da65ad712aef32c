using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.SocketManagers;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// IMiddlewareProvider implementation to send Fins commands through UDP sockets.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class FinsSocketProvider : IMiddlewareProvider
    {
        #region Attributes

        /// <summary>
        /// Connection of the device (its configString contains all the needed info).
        /// </summary>
        private ICADeviceConnection connection;

        /// <summary>
        /// FinsSocketManager to connect to the device and to send messages.
        /// </summary>
        private FinsSocketManager finsManager;
        
        /// <summary>
        /// Target address.
        /// </summary>
        private String address;

        /// <summary>
        /// Target port.
        /// </summary>
        private Int32 port;

        /// <summary>
        /// Target Slave Unit Number.
        /// </summary>
        private String slaveUnitNumber;

        /// <summary>
        /// Device details.
        /// </summary>
        private String deviceDetails = "No details.";

        /// <summary>
        /// TMO field of the config string. Default value 4000 micro.
        /// </summary>
        private Int32 commandTimeout = 4000;
        #endregion


        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public FinsSocketProvider()
        { }
        #endregion
        #region Methods

        #region IMiddlewareProvider methods

        /// <summary>
        /// Initializes the IMiddlewareProvider.
        /// </summary>
        /// <param name="connection">Connection to the device.</param>
        /// <returns> true if successful, false else.</returns>
        /// <exception cref="ConnectionErrorException">When unable to open the UDP connection.</exception>
        /// <exception cref="ArgumentException">When the ConfigString has an invalid format</exception>
        public Boolean Initialize(ICADeviceConnection connection)
        {
            // The connection must be stored before GetDeviceDetails runs, because every field is
            // parsed from its ConfigString.
            this.connection = connection;

            // Sets address, port and commandTimeout, so it must come before the socket manager is
            // built. It throws ArgumentException when no IP address or SUNIT is found.
            GetDeviceDetails();

            this.finsManager = new FinsSocketManager(address, port);
            // The timeout is the TMO value plus 2000, or 4000 when TMO is missing or not a whole
            // number.
            this.finsManager.Timeout = commandTimeout;
            bool connected = this.finsManager.Connect();
            if (!connected)
            {
                // A failed connect throws rather than returning false, so callers only ever see
                // true from this method.
                throw new ConnectionErrorException(
                    String.Format(CultureInfo.CurrentCulture, "Cannot open an UDP connection to address {0}:{1}",
                                  this.address, this.port));   
            }

            return true;
        }

        /// <summary>
        /// Closes the connection to the device.
        /// </summary>
        public void Close()
        {
            // Close may run before Initialize or after a failed Initialize, when the manager can
            // still be null.
            if (this.finsManager != null)
            {
                this.finsManager.Disconnect();
                this.finsManager.Dispose();
            }
            
        }

        /// <summary>
        /// Sends a command and waits for the drive's response.
        /// </summary>
        /// <param name="command">command to send.</param>
        /// <returns>The drive's response.</returns>
        /// <exception cref="InvalidOperationException">If <paramref name="command"/> is not a FinsCommand .</exception>
        /// <exception cref="ConnectionErrorException">When unable to send the message.</exception>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            FinsCommand currentCommand;
            try
            {
                // A direct cast, so a null command passes here and only fails later in
                // SendUDPCommand.
                currentCommand = (FinsCommand)command;
            }
            catch(Exception e)
            {
                throw new InvalidOperationException("The FinsSocketProvider can only send Fins command", e);
            }

            MiddlewareProviderResponse cxResponse;
            try
            {
                cxResponse = new MiddlewareProviderResponse();
                cxResponse.ResponseData = this.SendUDPCommand(currentCommand);

            }
            catch (SocketManagerException e)
            {
                // Only socket manager failures are wrapped. Other exceptions from SendUDPCommand
                // reach the caller unchanged.
                throw new ConnectionErrorException(
                    String.Format(CultureInfo.CurrentCulture, "Error sending Fins command to {0}", this.deviceDetails), e);
            }

            return cxResponse;
           
        }
        
        /// <summary>
        /// Releases all managed resources.
        /// </summary>
        public void Dispose()
        {
            if(this.finsManager != null)
            {
                // Disconnect is only called while connected, unlike in Close, so Dispose can
                // follow Close.
                if (this.finsManager.IsConnected)
                {
                    this.finsManager.Disconnect();
                }
                
                this.finsManager.Dispose();
            }
            
            GC.SuppressFinalize(this);
        }

        #endregion


        #region Tools

        /// <summary>
        /// Extracts the details of the device from the config string.
        /// </summary>
        /// <exception cref="ArgumentException">When a field is invalid.</exception>
        private void GetDeviceDetails()
        {
            /* Get the TMO field. It's value will be the time that the Fins Socket Manager will wait for a response
               from the external device. The commandTimeout will be 2 s longer than that. */
            Regex tmoregex = new Regex("(?<=TMO:)\\d+(?=;)", RegexOptions.CultureInvariant);
            // The lookbehind and lookahead only match digits written as "TMO:<digits>;". Without
            // the closing semicolon the default stays. For example, "TMO:3000;" gives 5000.
            CaptureCollection captures = tmoregex.Match(this.connection.ConfigString).Captures;
            int timeout;
            if (captures != null && captures.Count == 1 && Int32.TryParse(captures[0].Value, out timeout))
            {
                this.commandTimeout = timeout + 2000;
            }

            /* Get IP Address. */
            Regex inetregex = new Regex("(?<First>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)\\.(?<Second>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)\\.(?<Third>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)\\.(?<Fourth>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)", RegexOptions.CultureInvariant);

            captures = inetregex.Match(this.connection.ConfigString).Captures;
            if (captures != null && captures.Count == 1)
            {
                this.address = captures[0].Value;
            }
            else
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentCulture, "ConfigString must contain an IPAddress to initialize a FinsSocketProvider.\nConfigstring: {0}",
                    this.connection.ConfigString));
            }

            /* Get Unit Number*/
            Regex unregex = new Regex("(?<=SUNIT:)\\d+(?=;)", RegexOptions.CultureInvariant);
            captures = unregex.Match(this.connection.ConfigString).Captures;
            if (captures != null && captures.Count == 1)
            {
                // The unit number is stored as two uppercase hex digits. For example, "SUNIT:16;"
                // becomes "10". It is used only in the details text.
                this.slaveUnitNumber = Convert.ToInt32(captures[0].Value, CultureInfo.InvariantCulture).ToString("X2", CultureInfo.CurrentCulture);

            }
            else
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentCulture, "ConfigString must contain a SUNIT to initialize a FinsSocketProvider.\nConfigstring: {0}",
                    this.connection.ConfigString));
            }

            /* Get serie. */
            Regex serregex = new Regex("(?<=SERIE:)\\w+(?=;)", RegexOptions.CultureInvariant);
            captures = serregex.Match(this.connection.ConfigString).Captures;
            String serie;
            if (captures != null && captures.Count == 1)
            {
                // The series is only used in the details text, so a missing value falls back to
                // "Unknown" instead of throwing.
                serie = captures[0].Value;
            }
            else
            {
                serie = "Unknown";
            }

            /* Get port. */
            Regex portregex = new Regex("(?<=PORT:)\\w+(?=;)", RegexOptions.CultureInvariant);
            captures = portregex.Match(this.connection.ConfigString).Captures;
            if (captures != null && captures.Count == 1)
            {
                // \w+ also accepts letters, so a value like "PORT:abc;" makes Convert.ToInt32
                // throw FormatException instead of ArgumentException.
                this.port = Convert.ToInt32(captures[0].Value, CultureInfo.InvariantCulture);
            }
            else
            {
                // A missing PORT leaves the port at 0 and passes it to the socket manager.
                this.port = 0;
            }

            
            deviceDetails = String.Format(
                    CultureInfo.CurrentCulture,
                    "ID: {0}.\nBOARD: {1}.\nIP ADDRESS: {2}.\nSLAVE UNIT SERIE: {3}.\nSLAVE UNIT NUMBER: 0x{4}",
                    connection.Id.ToString(CultureInfo.CurrentCulture), connection.BoardName, address, serie,
                    slaveUnitNumber);


        }


        /// <summary>
        /// Sends an UDP command.
        /// </summary>
        /// <param name="currentCommand">Command to send.</param>
        /// <returns>The drive's response.</returns>
        private byte[] SendUDPCommand(FinsCommand currentCommand)
        {
            //Create command

            List<byte> commandDataList = new List<byte>();
            // The frame is the main command's bytes followed by each subcommand's bytes, in list
            // order.
            commandDataList.AddRange(currentCommand.CommandData);
            foreach (IBaseCommand subcommand in currentCommand.Subcommands)
            {
                commandDataList.AddRange(subcommand.CommandData);
            }

            SocketMessage messageToSend = new SocketMessage();
            messageToSend.SetMessage(commandDataList.ToArray());

            SocketMessage responseMessage = this.finsManager.SendMessageAndReceive(messageToSend);

            byte[] fullResponse = responseMessage.GetMessage<byte[]>();

            return fullResponse;
        }


        
    }
    #endregion
    #endregion
}
