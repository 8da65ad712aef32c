using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.ErrorManaging;

namespace Omron.Drives.Comm.BaseCommProviders
{
    /// <summary>
    /// Base class for the link-specific providers. The lifecycle is: construct with a connection,
    /// then Initialize to load the commands and parse the config string, then Open before any read,
    /// write or command.
    /// </summary>
    public abstract class BaseCommProvider : ICommProvider, IDisposable
    {
        private readonly List<CommProviderCommand> supportedCommands = new List<CommProviderCommand>();
        private ICADeviceConnection connection = null;
        private IMiddlewareProvider middlewareProvider = null;

        /// <summary>
        /// Gets or sets the <see cref="DeviceStateType"/> of the device represented by this CommProvider
        /// </summary>
        public abstract DeviceStateType DeviceState { get; set; }
        /// <summary>
        /// Initializes the communication channel. Each ICommProvider implementation will use a different ICAMiddlewareProvider implementation.
        /// The open method will call the Open method of the MiddlewareProvider which will open its communication channel.
        /// When using an EtherCAT connection the FireEngine library (wrapped by Ec_MiddlewareProvider) will be used, when using a TCP/IP
        /// connection the FINS library  (wrapped by Tcp_MiddlewareProvider) will be used, and for a serial connection the CP1L library
        /// (wrapped by Serial_MiddlewareProvider) will be used
        /// </summary>
        /// <returns><value>True</value> if the channel is open, <value>False</value> otherwise</returns>
        public abstract bool Open();
        /// <summary>
        /// Closes the communication channel. Each ICommProvider implementation will use a different ICAMiddlewareProvider implementation.
        /// The close method will call the Close method of the MiddlewareProvider which will close its communication channel.
        /// When using an EtherCAT connection the FireEngine library (wrapped by Ec_MiddlewareProvider) will be used, when using a TCP/IP
        /// connection the FINS library  (wrapped by Tcp_MiddlewareProvider) will be used, and for a serial connection the CP1L library
        /// (wrapped by Serial_MiddlewareProvider) will be used
        /// </summary>
        public abstract void Close();
        /// <summary>
        /// Reads the value of a parameter given its address and number of bytes
        /// </summary>
        /// <param name="address">The address to read from</param>
        /// <param name="count">The number of bytes to read</param>
        /// <returns>The read value</returns>
        public abstract byte[] ReadParameter(long address, int count);
        /// <summary>
        /// Writes the value or multiple values over a parameter or multiple parameters given the start address, the value/values 
        /// to write and the size of the value/values
        /// </summary>
        /// <param name="address">The address to write to</param>
        /// <param name="values">The value/s to write</param>
        public abstract void WriteParameter(long address, byte[] values);
        /// <summary>
        /// Monitors the address/es of parameter/s given one or many addresses
        /// </summary>
        /// <param name="addresses">Pointer to the array of addresses to monitor</param>
        /// <returns>Map between the addresses and the monitor values</returns>
        public abstract long[] MonitorParameters(byte[] addresses);
        /// <summary>
        /// Sends a command the the command provider
        /// </summary>
        /// <param name="command">The command to send (the list of the supported commmands can be obtained
        /// through the function "SupportCommand" implemented by all the CommProviders
        /// </param>
        /// <param name="args">The arguments of the command</param>
        public abstract byte[] SendCommmand(CommProviderCommand command, byte[] args);
        /// <summary>
        /// Does a loopback with the command provider
        /// </summary>
        /// <returns>True if the command provider answered the loopback petition, false otherwise</returns>
        public abstract bool Loopback();
        /// <summary>
        /// Workaround while EC_Connect is updated
        /// </summary>
        public abstract void Commit();
        /// <summary>
        /// Releases the object resources
        /// </summary>
        public abstract void Dispose();
        /// <summary>
        /// Initializes the list of commands supported by this command provider
        /// </summary>
        protected abstract void SetListOfCommandsSupported();
        /// <summary>
        /// Initializes all the configurable properties of the communication providers
        /// </summary>
        protected abstract void InitializeDeviceProperties();

        /// <summary>
        /// Constructor of the base class. To be used only when creating a derived class.
        /// </summary>
        /// <param name="connection">The connection used to initialize the CommProvider</param>
        protected BaseCommProvider(ICADeviceConnection connection)
        {
            // Rejected here because Initialize, CheckErrors and GetDeviceDetails all use the
            // connection without checking it again.
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "ICADevicecConnection cannot be null when constructing a CommProvider");
            }
            this.connection = connection;
            // Options must exist before anything calls GetOption. Constructing without this call
            // would make every option lookup throw.
            SetDefaultOptions();
            ProductCode = string.Empty;
        }

        /// <summary>
        /// The options of the Communication Provider
        /// </summary>
        public Dictionary<CommProviderOptions, object> Options { get; private set; }
        /// <summary>
        /// Gets or sets the logger 
        /// </summary>
        public ICALogger Logger { get; set; }
        /// <summary>
        /// Gets or sets the vendor's model of the device
        /// </summary>
        public string VendorModel { get; set; }
        /// <summary>
        /// Gets or sets the product code of the device
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// Gets or sets the vendor's firmware version of the device
        /// </summary>
        public string VendorFirmware { get; set; }
        /// <summary>
        /// Gets or sets unit's name
        /// </summary>
        public string MotorName { get; protected set; }
        /// <summary>
        /// Gets or sets motor number
        /// </summary>
        public string MotorNumber { get; protected set; }
        /// <summary>
        /// Gets or sets the middleware provider
        /// </summary>
        public IMiddlewareProvider MiddlewareProvider 
        {
            get
            {
                return middlewareProvider;
            }
            set
            {
                middlewareProvider = value;
            }
        }
        /// <summary>
        /// Gets the connection used
        /// </summary>
        public ICADeviceConnection Connection
        {
            get
            {
                return connection;
            }
        }
        /// <summary>
        /// Gets or sets the number of the slave to communicate with. For serial communications use the default value
        /// </summary>
        public virtual int SlaveNumber { get; set; }
        /// <summary>
        /// Gets or sets the number of the master to communicate with. For serial communications use the default value
        /// </summary>
        public int MasterNumber { get; set; }
        /// <summary>
        /// Gets or sets the number of the TCP slave
        /// </summary>
        public int DA2Number { get; set; }
        /// <summary>
        /// Gets or sets the TCP slave address on the network
        /// </summary>
        protected string Address { get; set; }
        /// <summary>
        /// The number of motor
        /// </summary>
        protected int Rotatory { get; set; }

        /// <summary>
        /// Validates is and MiddlewareProviderResponseObject is valid or not. This function must be called by all the CommProviders
        /// after every command sent to the middleware provider
        /// </summary>
        /// <param name="response">The response to be validated</param>
        public static void ValidateResponse(MiddlewareProviderResponse response)
        {
            // A response object with a null ResponseData is treated the same as no response. An
            // empty array is accepted.
            if (response == null || response.ResponseData == null)
            {
                throw new CommProviderException("Unexpected empty response from the middleware provider");
            }
        }

        /// <summary>
        /// Determines if a command provider supports a specific command
        /// </summary>
        /// <param name="command">The command to be tested if it is supported</param>
        /// <returns>True if the command is supported, false otherwise</returns>
        public bool SupportCommand(CommProviderCommand command)
        {
            return supportedCommands.Contains(command);
        }
        /// <summary>
        /// Opens the communication channel using the middleware provider configured.
        /// Initializes the list of supported commands too.
        /// </summary>
        public virtual void Initialize()
        {
            // The constructor already rejects a null connection and the field is never reassigned
            // here, so this check only matters if a derived class changes that.
            if (connection == null)
            {
                throw new ArgumentException("ICADeviceConnection parameter cannot be null");
            }
            // The supported command list is rebuilt by the derived class before the connection
            // details are parsed. Each call appends through AddSupportedCommand and nothing clears
            // the list, so calling Initialize twice can leave duplicates. SupportCommand still
            // gives the same answer.
            SetListOfCommandsSupported();
            GetDeviceDetails();
        }
        /// <summary>
        /// Checks the response against errors, depending on the particular error manager implementation
        /// </summary>
        /// <param name="response">Response to check errors against</param>
        /// <param name="typeOfCommand">The type of the command that generated the response</param>
        /// <param name="typeOfMiddleware">The type of the command that the error should check for this response. You
        /// should pass this parameter even if you do not want to use the DA2/FINS CheckError implementation
        /// </param>
        public void CheckErrors(object response, Type typeOfCommand, Type typeOfMiddleware)
        {
            // A new error manager is built on every call from the middleware type and command
            // type. The packet-sequence and EtherCAT-only flags are read from Options at call
            // time, so changes made to Options after construction take effect here.
            IErrorManager errorManager = ErrorManagerFactory.Create(typeOfMiddleware, typeOfCommand, connection, Logger);
            bool writeSequenceNumber = GetOption<bool>(CommProviderOptions.UsePacketSequence, false);
            bool errorCheckMsgEcOnly = GetOption<bool>(CommProviderOptions.ErrorCheckMessageEcOnly, false);
            errorManager.CheckError(response, writeSequenceNumber, errorCheckMsgEcOnly);
        }

        /// <summary>
        /// The number of motor depends of DA2. The impementation for each CommProvider is:
        /// - EcCommProvider: The Rotatory parameter depends of the slave number. If the slave number is lower than 16, the rotatory
        /// value is 0. If the slave number is higher than 16, the rotatory value is 32. This implentation is applicable
        /// to Servopack with cicada
        /// - SerialCommProvider and TcpCommProvider = 0
        /// </summary>
        /// <returns>The rotary number</returns>
        protected virtual int CalculateRotatoryNumber()
        {
            // Serial and TCP providers keep this value. Providers whose rotatory number depends on
            // SlaveNumber override it, and the override runs only after a SUNIT value has been
            // parsed.
            return 0;
        }

        /// <summary>
        /// Adds a supported command to the list of supported commands
        /// </summary>
        /// <param name="command">The comand to be added to the list of supported commands</param>
        protected void AddSupportedCommand(CommProviderCommand command)
        {
            supportedCommands.Add(command);
        }
        /// <summary>
        /// Checks if the CommProvider isd open before using it
        /// </summary>
        protected void CheckCommProviderIsOpen()
        {
            // A null middleware provider is taken to mean the provider is not open. Open
            // implementations are expected to assign MiddlewareProvider, and Close implementations
            // to clear it.
            if (MiddlewareProvider == null)
            {
                throw new InvalidOperationException("CommProvider is not opened. Cannot perform any operation. Call Open() method");
            }
        }

        /// <summary>
        /// Returns a copy of buffer starting at index. For example, a 10-byte buffer with index 4
        /// gives 6 bytes. An index equal to the length gives an empty array, and an index greater
        /// than the length throws OverflowException when the array is created.
        /// </summary>
        protected byte[] Normalize(byte[] buffer, int index)
        {
            byte[] normalized = new byte[buffer.Length - index];

            Array.Copy(buffer, index, normalized, 0, normalized.Length);

            return normalized;
        }

        /// <summary>
        /// Returns the stored option cast to T, or defaultValue if the key is absent. A stored
        /// value of the wrong type does not throw. It is logged at debug level and the default is
        /// returned.
        /// </summary>
        protected T GetOption<T>(CommProviderOptions commProviderOptions, T defaultValue)
        {
            T optionValue = defaultValue;

            try
            {
                if (this.Options.ContainsKey(commProviderOptions))
                {
                    optionValue = (T)this.Options[commProviderOptions];
                }
            }
            catch (Exception ex)
            {
                string reason = string.Format(CultureInfo.CurrentCulture, "An exception of type {0} whas thrown when trying to get the value of the option {1}: {2}",
                    ex.GetType().ToString(), commProviderOptions.ToString(),  ex.Message);
                // Logger may be null because nothing sets it in this class. In that case the
                // failed cast shows up here as a NullReferenceException and not as the default
                // value.
                this.Logger.LogDebug("BaseCommProvider", reason);
            }

            return optionValue;
        }

        private void GetDeviceDetails()
        {
            // Each key is matched by a lookbehind and requires a trailing semicolon, so "SUNIT:5;"
            // yields 5 while "SUNIT:5" at the end of the string yields nothing. Only the first
            // match is read; a repeated key is ignored after its first occurrence.
            Regex regex = new Regex(@"(?<=SUNIT:)\d+(?=;)", RegexOptions.CultureInvariant);
            CaptureCollection captures = regex.Match(connection.ConfigString).Captures;

            // These defaults are written on every call, so values from an earlier Initialize never
            // survive. A missing MUNIT or DA2 gives 0, while a missing SUNIT gives -1 so that it
            // can be told apart from slave 0.
            this.MasterNumber = 0;
            this.DA2Number = 0;
            this.SlaveNumber = -1;
            this.Rotatory = -1;
            this.Address = string.Empty;

            // A Match has exactly one capture when it succeeds and none when it fails, so this
            // test is the success check. Without a unit number the slave stays at -1 and the
            // rotatory number at -1.
            if (captures != null && captures.Count == 1)
            {
                // The pattern allows only digits, but a long run such as twelve digits still makes
                // Convert.ToInt32 throw an OverflowException, and Initialize is left part done.
                this.SlaveNumber = Convert.ToInt32(captures[0].Value, CultureInfo.InvariantCulture);
                // The rotatory number is computed only after SlaveNumber is set, because derived
                // classes may base it on the slave number. Moving this above line 307 would hand
                // them the -1 default.
                this.Rotatory = CalculateRotatoryNumber();
            }

            regex = new Regex(@"(?<=DA2:)\d+(?=;)", RegexOptions.CultureInvariant);
            captures = regex.Match(connection.ConfigString).Captures;

            if (captures != null && captures.Count == 1)
            {
                this.DA2Number = Convert.ToInt32(captures[0].Value, CultureInfo.InvariantCulture);
            }

            regex = new Regex(@"(?<=MUNIT:)\d+(?=;)", RegexOptions.CultureInvariant);
            captures = regex.Match(connection.ConfigString).Captures;

            if (captures != null && captures.Count == 1)
            {
                this.MasterNumber = Convert.ToInt32(captures[0].Value, CultureInfo.InvariantCulture);
            }

            regex = new Regex(@"(?<First>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Second>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Third>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Fourth>2[0-4]\d|25[0-5]|[01]?\d\d?)",
                RegexOptions.CultureInvariant);
            captures = regex.Match(connection.ConfigString).Captures;

            if (captures != null && captures.Count == 1)
            {
                this.Address = captures[0].Value;
            }
        }

        /// <summary>
        /// This runs from the constructor, when Options is always null, so each option is added as
        /// false. The else branches apply only if this method is called again, and they reset
        /// existing entries to false.
        /// </summary>
        private void SetDefaultOptions()
        {
            if (Options == null)
            {
                Options = new Dictionary<CommProviderOptions, object>();
            }

            // CommProviderOptions.UsePacketSequence
            if (!Options.ContainsKey(CommProviderOptions.UsePacketSequence))
            {
                Options.Add(CommProviderOptions.UsePacketSequence, (bool)false);
            }
            else
            {
                Options[CommProviderOptions.UsePacketSequence] = false;
            }

            // CommProviderOptions.ErrorCheckMessageEcOnly
            if (!Options.ContainsKey(CommProviderOptions.ErrorCheckMessageEcOnly))
            {
                Options.Add(CommProviderOptions.ErrorCheckMessageEcOnly, false);
            }
            else
            {
                Options[CommProviderOptions.ErrorCheckMessageEcOnly] = false;
            }

            // CommProviderOptions.OptimizedCommunication
            if (!Options.ContainsKey(CommProviderOptions.OptimizedCommunication))
            {
                Options.Add(CommProviderOptions.OptimizedCommunication, (bool)false);
            }
            else
            {
                Options[CommProviderOptions.OptimizedCommunication] = false;
            }
        }
    }
}
