using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Timers;
using Omron.Common.DataModel;
using Omron.Drives.Comm;
using Omron.Drives.Discovery;
using Convert = System.Convert;

namespace Omron.Drives.Core
{
    /// <summary>
    /// CommManager class. Implements the ICommManager interface. 
    /// Responsible for the communication between the PC and the drive.
    /// </summary>
    /// <remarks>
    /// If the Base Driver does not answer to a legal Almelia packets then a <see cref="Omron.Common.DataModel.CommProviderException"/> is thrown.
    /// </remarks>
    public class CommManager : ICommManager
    {
        /// <summary>
        /// Timout period when trying to connect to the drive
        /// </summary>
        private const int Timeout = 3000;

        /// <summary>
        /// Timout period when trying to close the provider
        /// </summary>
        private const int CloseProviderTimeout = 10000;

        /// <summary>
        /// The Device State must not be poll more often than a frequency defined.
        /// </summary>
        private const int MinDeviceStateTypeReadFrequency = 60;

        /// <summary>
        /// Internal designation of the timer for monitoring. 
        /// </summary>
        private readonly System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// List of monitored parameters
        /// </summary>
        private readonly List<Parameter> monitorParameters = new List<Parameter>();

        /// <summary>
        /// True if the communication driver is open and communications are possible.
        /// </summary>
        private bool online;

        /// <summary>
        /// Signaled when the timer handler is not running
        /// </summary>
        private AutoResetEvent timerClosedEvent;

        /// <summary>
        /// Last alarm encountered on the drive
        /// </summary>
        private AlarmType lastAlarmTypeDetected = AlarmType.None;

        /// <summary>
        /// Current device state of the drive
        /// </summary>
        private DeviceStateType currentDeviceState;

        /// <summary>
        /// Current device connection
        /// </summary>
        private ICADeviceConnection connection;
        /// <summary>
        /// INotifyPropertyChanged.PropertyChanged event
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// INotifyPropertyChanging.PropertyChanging event
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Event raised when an alarm is detected
        /// </summary>
        public event EventHandler<AlarmDetectedEventArgs> AlarmDetected;

        /// <summary>
        /// Event raised when an monitored parameter is changed
        /// </summary>
        /// <see cref="RaiseParameterMonitorChanged"/>
        public event EventHandler<ParameterChangedEventArgs> ParameterMonitorChanged;

        /// <summary>
        /// Event raised when a communication error is detected
        /// </summary>
        public event EventHandler<CommunicationErrorEventArgs> CommunicationErrorDetected;

        /// <summary>
        /// Gets the Product Code if defined
        /// </summary>
        public string ProductCode
        {
            // The value is trimmed, and Provider must already be set.
            get { return this.Provider.ProductCode.Trim(); }
        }

        /// <summary>
        /// Gets a value indicating whether the provider is online and communication is possible.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return this.online;
            }

            protected set
            {
                if (this.online != value)
                {
                    // PropertyChanging is raised before the field changes and PropertyChanged
                    // after it, and both only when the value actually differs.
                    this.RaisePropertyChanging("IsOnline");

                    this.online = value;

                    this.RaisePropertyChanged("IsOnline");
                }
            }
        }

        /// <summary>
        /// Gets and assigns the drive's vendor model.
        /// </summary>
        public string VendorModel
        {
            get { return this.Provider.VendorModel.Trim(); }
            private set { this.Provider.VendorModel = value; }
        }

        /// <summary>
        /// Gets the vendor firmware of the drive.
        /// </summary>
        public string VendorFirmware
        {
            get { return this.Provider.VendorFirmware.Trim(); }
        }

        /// <summary>
        /// Gets the motor name of the drive
        /// </summary>
        public string MotorName
        {
            get { return this.Provider.MotorName.Trim(); }
        }

        /// <summary>
        /// Gets the motor number of the drive
        /// </summary>
        public string MotorNumber
        {
            get { return this.Provider.MotorNumber.Trim(); }
        }

        /// <summary>
        /// Gets or sets the current <see cref="DeviceStateType"/>
        /// </summary>
        public DeviceStateType DeviceState
        {
            get
            {
                if (this.Provider == null)
                {
                    throw new InvalidOperationException("Provider cannot be null.");
                }

                try
                {
                    // On an alarm, the previously cached state is returned. When offline, the
                    // cached state becomes Invalid. Connection errors are reported and rethrown.
                    this.currentDeviceState = this.ReadDeviceState();
                }
                catch (AlarmDetectedException exc)
                {
                    this.RaiseAlarmDetected(exc.AlarmType);
                }
                catch (ConnectionErrorException exc)
                {
                    this.RaiseCommunicationError(exc);
                    throw;
                }

                return this.currentDeviceState;
            }

            set
            {
                if (this.Provider == null)
                {
                    throw new InvalidOperationException("Provider cannot be null.");
                }

                try
                {
                    // All provider access is serialized by locking the provider object itself.
                    lock (this.Provider)
                    {
                        this.Provider.DeviceState = value;
                    }
                }
                catch (AlarmDetectedException exc)
                {
                    this.RaiseAlarmDetected(exc.AlarmType);
                }
                catch (ConnectionErrorException exc)
                {
                    this.RaiseCommunicationError(exc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a loopback request is sent periodically to verify if the drive is connected.
        /// </summary>
        public bool IsLoopbackEnabled { get; set; }

        /// <summary>
        /// Gets or sets the Communication Provider 
        /// </summary>
        protected ICommProvider Provider { get; set; }

        /// <summary>
        /// Constructor. Internal access.
        /// </summary>
        internal CommManager()
        {
            // The same 3000 ms constant is used as the poll period.
            this.timer.Interval = Timeout;
            this.timer.Elapsed += this.OnTimerElapsed;
            this.IsLoopbackEnabled = true;
        }

        /// <summary>
        /// Disposes of the CommManager.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Opens the communication driver.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool Open()
        {
            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            if (this.timer == null)
            {
                throw new InvalidOperationException("timer cannot be null.");
            }

            this.IsOnline = this.Provider.Open();

            if (this.IsOnline)
            {
                // The timer runs only when there is something to poll. MonitorParameter starts it
                // later if a parameter is added.
                if (this.IsLoopbackEnabled || this.monitorParameters.Count > 0)
                {
                    this.timer.Start();
                }
            }

            // A signaled event means no poll is running, and Close waits on it. The handler
            // returns at once until this event exists.
            if (this.timerClosedEvent == null)
            {
                this.timerClosedEvent = new AutoResetEvent(true);
            }
            else
            {
                this.timerClosedEvent.Set();
            }

            return this.IsOnline;
        }

        /// <summary>
        /// Closes the communication driver.
        /// </summary>
        public void Close()
        {
            if (this.timer == null)
            {
                throw new InvalidOperationException("timer cannot be null.");
            }

            if (this.Provider != null)
            {
                // The order matters. The timer is stopped first so that no new poll starts.
                // The wait then lets a poll already running finish before the provider is
                // closed under it.
                if (this.timer.Enabled)
                {
                    this.timer.Enabled = false;
                }

                if (this.timerClosedEvent != null && !this.timerClosedEvent.SafeWaitHandle.IsClosed)
                {
                    if (this.IsOnline)
                    {
                        // The poll handler resets this event when it starts and sets it in its
                        // finally. This wait therefore returns once no poll is running, or
                        // after at most 10 s. It is skipped when already offline.
                        this.timerClosedEvent.WaitOne(CloseProviderTimeout);
                    }
                }

                lock (this.Provider)
                {
                    // IsOnline goes false before the provider closes, so calls that take the lock
                    // afterwards see offline and skip the provider.
                    this.IsOnline = false;

                    this.Provider.Close();
                }
            }
        }

        /// <summary>
        /// Instanciation of Comm provider. Does not open a communication channel.
        /// </summary>
        /// <param name="connection">Communication settings</param>
        /// <param name="logger">Logger where to log communication</param>
        public void InitializeCommProvider(ICADeviceConnection connection, ICALogger logger)
        {
            this.connection = connection;
            this.Provider = CommProviderFactory.Instance.Create(connection, logger);
        }

        /// <summary>
        /// Reads the drive informations and checks if the PC model matches the connected drive's model
        /// </summary>
        /// <param name="createdDevice">Created device</param>
        /// <returns>True if connected and created device match.</returns>
        public bool CheckDriveModelAndFirmware(ICABaseDevice createdDevice)
        {
            if (createdDevice == null)
            {
                throw new ArgumentNullException("createdDevice", "the device cannot be null.");
            }

            bool retval = false;

            // Create Model identificator
            var mi = new ModelIdentificator(
                DeviceFactory.Instance.CurrentApplication,
                DeviceFactory.Instance.CurrentZone,
                this.connection.Type,
                DeviceFirmwareFormat.Numeric);

            ICompleteDeviceDetails connectedDeviceDetails = null;

            // Communication provider implements IDriveCommParameters, get drive info by parameters
            if (((object)this.Provider).GetType().GetInterfaces().Contains(typeof(IDriveCommParameters)))
            {
                connectedDeviceDetails = this.GetConnectedDriveDetailsByParameters(mi);
            }
            else
            {
                // communication provider do not implement IDriveCommParameters, get drive info by vendor model
                if (string.IsNullOrEmpty(this.VendorModel))
                {
                    throw new CommProviderException("Unknown connected drive. VendorModel not retrieved correctly");
                }

                // adjust the Vendor model
                this.VendorModel = mi.GetCompatibleModelByProductCode(createdDevice, this.ProductCode, this.VendorModel);
                this.VendorModel = mi.ApplyDeviceModelChanges(this.VendorModel, this.VendorFirmware);

                connectedDeviceDetails = this.GetConnectedDriveDetailsByVendorModel(mi);
            }

            // Check the compatibilty of the created divice and the connected one
            retval = this.CheckCreatedDriveWithConnectedOne(connectedDeviceDetails, createdDevice, mi);

            // A mismatch always throws, so this method never returns false.
            if (!retval)
            {
                // Builds the firmware text for the exception. A firmware object that can caption
                // the number is used in preference to the plain number.
                string firmwareCaption = this.connection.Firmware is IDeviceFirmware
                                             ? (this.connection.Firmware as IDeviceFirmware).GetFirmwareCaption(
                                                 connectedDeviceDetails.DeviceVariations_FirmwareNumber)
                                             : connectedDeviceDetails.DeviceVariations_FirmwareNumber.ToString(
                                                 CultureInfo.InvariantCulture);
                throw new WrongDeviceModelException(connectedDeviceDetails.Devices_ModelNameCaption, firmwareCaption, null, null);
            }

            return retval;
        }

        /// <summary>
        /// Write a value to a Parameter
        /// </summary>
        /// <param name="parameter">The Parameter to be written</param>
        /// <remarks>
        /// Declared virtual for mocking the communication.
        /// </remarks>
        public virtual void WriteParameter(Parameter parameter)
        {
            this.WriteParameter(parameter, false);
        }

        /// <summary>
        /// Write a value to a Parameter
        /// </summary>
        /// <param name="parameter">The Parameter to be written</param>
        /// <param name="isAlarmParameter">Is alarm parameter?</param>
        public void WriteParameter(Parameter parameter, bool isAlarmParameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "Parameter is null.");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            // CurrentValue is scaled to a raw integer by Precision, for example 12.34 at precision
            // 2 gives 1234.
            long value = ConvertDoubleToLong(parameter.CurrentValue, parameter.Precision);
            this.WriteParameter(parameter, value, isAlarmParameter);
        }

        /// <summary>
        /// Write to complete access
        /// </summary>
        /// <param name="address">long Address to be written.</param>
        /// <param name="value">Values to be written.</param>
        public void WriteParameterCompleteAccess(int address, byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "The value byte array must contain the value to write");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            try
            {
                // Each address byte is inserted at index 0, low byte first, which leaves the four
                // bytes big-endian in front of the data. Example: address 0x00012345 with data {
                // 0xAA } sends 00 01 23 45 AA.
                List<byte> buffArray = new List<byte>(value);

                // Insert direct access address
                buffArray.Insert(0, (byte)((address >> 0) & 0xFF));
                buffArray.Insert(0, (byte)((address >> 8) & 0xFF));
                buffArray.Insert(0, (byte)((address >> 16) & 0xFF));
                buffArray.Insert(0, (byte)((address >> 24) & 0xFF));

                // When offline, nothing is sent and no exception is thrown.
                if (this.IsOnline)
                {
                    lock (this.Provider)
                    {
                        this.Provider.SendCommmand(CommProviderCommand.WriteCompleteAccess, buffArray.ToArray());
                    }
                }
            }
            catch (ConnectionErrorException exc)
            {
                this.RaiseCommunicationError(exc);
                throw;
            }
        }

        /// <summary>
        /// Reads a parameter using its Address member
        /// </summary>
        /// <param name="parameter">The Parameter to be read and updated.</param>
        /// <remarks>
        /// Declared virtual for mocking the communication.
        /// </remarks>
        public virtual void ReadParameter(Parameter parameter)
        {
            this.ReadParameter(parameter, false);
        }

        /// <summary>
        /// Reads a parameter using its Address member
        /// </summary>
        /// <param name="parameter">The Parameter to be read and updated.</param>
        /// <param name="isAlarmParameter">Is alarm parameter?</param>
        public void ReadParameter(Parameter parameter, bool isAlarmParameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "Parameter is null.");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            if (this.IsOnline)
            {
                lock (this.Provider)
                {
                    var addr = parameter.Address as Address;

                    // Provider options are shared state that the next provider call reads, so they
                    // are set inside the lock just before the read.
                    this.Provider.Options[CommProviderOptions.UsePresetRzValues] = true;
                    this.Provider.Options[CommProviderOptions.AlarmParameter] = isAlarmParameter;

                    var splitParameter = parameter.Roles.Contains("COMPOP");
                    var raw = this.ReadParameter(addr, splitParameter, this.GetParameterType(parameter));
                    var isUnsigned = parameter.Minimum >= 0;
                    // A parameter with Minimum >= 0 is treated as unsigned, and its field is cut
                    // out with BitMask and shifted down by BitShift. The signed branch uses the
                    // raw value with no mask or shift. Example: raw 0x1234, BitMask 0xFF00 and
                    // BitShift 8 give 0x12, which is then scaled by Precision.
                    if (isUnsigned)
                    {
                        var result = ((ulong)raw & (ulong)addr.BitMask) >> addr.BitShift;
                        parameter.DriveValue = ConvertULongToDouble(result, parameter.Precision);
                    }
                    else
                    {
                        var result = raw;
                        parameter.DriveValue = ConvertLongToDouble(result, parameter.Precision);
                    }
                }
            }
        }

        /// <summary>
        /// Reads parameter alarm info
        /// </summary>
        /// <param name="address">long Address to be read.</param>
        /// <returns>Array of bytes containing alarm info.</returns>
        public byte[] ReadParameterAlarmInfo(int address)
        {
            // Address 0 is rejected only for alarm info.
            if (address == 0)
            {
                throw new ArgumentException("Invalid adress value.", "address");
            }

            return this.SendCommand(CommProviderCommand.ReadAlarmInfo, this.ConvertIntAddressToByteArray(address));
        }

        /// <summary>
        /// Read complete access.
        /// </summary>
        /// <param name="address">long Address to be read.</param>
        /// <returns>Array of bytes containing the value of the complete access address long.</returns>
        public byte[] ReadParameterCompleteAccess(int address)
        {
            return this.ReadCompleteAccess(address, CommProviderCommand.ReadCompleteAccess);
        }

        /// <summary>
        /// Gets the alarm history information
        /// </summary>
        /// <param name="address">The address of the item for which to retrieve the information</param>
        /// <returns>The byte array contaning the alarm histoy information</returns>
        public byte[] ReadAlarmHistoryInfo(int address)
        {
            return this.ReadCompleteAccess(address, CommProviderCommand.ReadAlarmHistoryInfo);
        }

        /// <summary>
        /// Reads the specified monitor parameter
        /// </summary>
        /// <param name="parameter">The parameter to read.</param>
        public void ReadMonitor(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "Parameter is null.");
            }

            if (parameter.Type != ParameterType.Monitor)
            {
                throw new ArgumentException("This method can only read edit parameters.", "parameter");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            if (this.IsOnline)
            {
                lock (this.Provider)
                {
                    try
                    {
                        var addr = parameter.Address as Address;
                        // Only the low byte of the address is sent, and only the first returned
                        // value is used.
                        var value = this.Provider.MonitorParameters(new byte[] { (byte)addr.Value });
                        parameter.DriveValue = ConvertLongToDouble(value[0], parameter.Precision);
                    }
                    catch (AlarmDetectedException exc)
                    {
                        this.RaiseAlarmDetected(exc.AlarmType);
                    }
                    catch (ConnectionErrorException exc)
                    {
                        this.RaiseCommunicationError(exc);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Send a command to drive
        /// </summary>
        /// <param name="cmd">Type of command</param>
        /// <param name="args">Array of bytes used by the command</param>
        /// <returns>Command result, if any</returns>
        public byte[] SendCommand(CommProviderCommand cmd, byte[] args)
        {
            if (this.Provider == null)
            {
                throw new InvalidOperationException("Provider cannot be null.");
            }

            // Null is returned when offline, or when an alarm was raised instead of a reply.
            byte[] retval = null;

            try
            {
                lock (this.Provider)
                {
                    if (this.IsOnline)
                    {
                        retval = this.Provider.SendCommmand(cmd, args);
                    }
                }
            }
            catch (AlarmDetectedException exc)
            {
                this.RaiseAlarmDetected(exc.AlarmType);
            }
            catch (ConnectionErrorException exc)
            {
                this.RaiseCommunicationError(exc);
                throw;
            }

            return retval;
        }

        /// <summary>
        /// Check if the Base Driver supports the command
        /// </summary>
        /// <param name="cmd">The command</param>
        /// <returns>A boolean value about the required command compatibility</returns>
        public bool SupportsCommand(CommProviderCommand cmd)
        {
            return this.Provider.SupportCommand(cmd);
        }

        /// <summary>
        /// Commit written parameters
        /// </summary>
        public void Commit()
        {
            if (this.Provider == null)
            {
                throw new InvalidOperationException("Provider cannot be null.");
            }

            lock (this.Provider)
            {
                try
                {
                    if (this.IsOnline)
                    {
                        this.Provider.Commit();
                    }
                }
                catch (AlarmDetectedException exc)
                {
                    this.RaiseAlarmDetected(exc.AlarmType);
                }
                catch (ConnectionErrorException exc)
                {
                    this.RaiseCommunicationError(exc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Checks the drive connection.
        /// </summary>
        /// <returns>True if the drive is connected.</returns>
        public bool Loopback()
        {
            if (this.Provider == null)
            {
                throw new InvalidOperationException("Provider cannot be null.");
            }

            bool result = false;

            // Drive not connected
            if (!this.IsOnline)
            {
                return false;
            }

            try
            {
                lock (this.Provider)
                {
                    result = this.Provider.Loopback();
                }

                // Drive is connected
                if (this.lastAlarmTypeDetected != AlarmType.None)
                {
                    this.RaiseAlarmDetected(AlarmType.None);
                }
            }
            catch (AlarmDetectedException exc)
            {
                this.RaiseAlarmDetected(exc.AlarmType);

                // Drive is connect even if the rzLink command fails
                result = true;
            }
            catch (OptionBoardException)
            {
                this.RaiseAlarmDetected(AlarmType.X6);

                // Drive is connect even if the rzLink command fails
                result = true;
            }
            catch (ConnectionErrorException exc)
            {
                // Communication failures are reported and leave result false, which makes the poll
                // close the connection.
                this.RaiseCommunicationError(exc);
            }
            catch (CommProviderException exc)
            {
                this.RaiseCommunicationError(exc);
            }

            return result;
        }

        /// <summary>
        /// Continuously monitors the specified parameter.
        /// This is done by reading the parameter periodically.
        /// </summary>
        /// <param name="parameter">The parameter to monitor.</param>
        public void MonitorParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "parameter cannot be null.");
            }

            if (this.monitorParameters == null)
            {
                throw new InvalidOperationException("monitorParameters cannot be null.");
            }

            lock (this.monitorParameters)
            {
                // The timer starts even when offline. Polls do nothing until the connection is
                // online.
                this.monitorParameters.Add(parameter);

                if (!this.timer.Enabled)
                {
                    this.timer.Start();
                }
            }
        }

        /// <summary>
        /// Removes the specified parameter from the list of parameters monitored.
        /// </summary>
        /// <param name="parameter">The parameter to remove.</param>
        public void UnmonitorParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "parameter cannot be null.");
            }

            if (this.monitorParameters == null)
            {
                throw new InvalidOperationException("monitorParameters cannot be null.");
            }

            lock (this.monitorParameters)
            {
                // List.Remove drops only the first occurrence, and MonitorParameter accepts
                // duplicates. The timer keeps running when the list becomes empty.
                this.monitorParameters.Remove(parameter);
            }
        }

        /// <summary>
        /// Raises an AlarmDetect event.
        /// </summary>
        /// <param name="alarmType">The detected alarm.</param>
        public void RaiseAlarmDetected(AlarmType alarmType)
        {
            // The alarm is recorded before handlers run, so Loopback can tell whether there is a
            // pending alarm to clear.
            this.lastAlarmTypeDetected = alarmType;

            // The local copy means an unsubscription between the null check and the call cannot
            // lead to calling null.
            EventHandler<AlarmDetectedEventArgs> handler = this.AlarmDetected;
            if (handler != null)
            {
                handler(this, new AlarmDetectedEventArgs(alarmType));
            }
        }

        /// <summary>
        /// Raises a ParameterMonitorChanged event.
        /// </summary>
        /// <param name="pars">The list of changed parameters</param>
        public void RaiseParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            if (pars == null)
            {
                throw new ArgumentNullException("pars", "pars cannot be null.");
            }

            EventHandler<ParameterChangedEventArgs> handler = this.ParameterMonitorChanged;
            if (handler != null)
            {
                handler(this, new ParameterChangedEventArgs(pars));
            }
        }

        /// <summary>
        /// Raises an ConnectionFailedDetected event.
        /// </summary>
        /// <param name="connectionException">The connection error exception.</param>
        public void RaiseCommunicationError(Exception connectionException)
        {
            EventHandler<CommunicationErrorEventArgs> handler = this.CommunicationErrorDetected;
            if (handler != null)
            {
                handler(this, new CommunicationErrorEventArgs(connectionException));
            }
        }

        /// <summary>
        /// Converts an int address to byte array. 
        /// </summary>
        /// <param name="address">Address to be converted.</param>
        /// <returns>Byte array containing the address.</returns>
        public byte[] ConvertIntAddressToByteArray(int address)
        {
            // The address is laid out big-endian, most significant byte first. Example: 0x00012345
            // gives 00 01 23 45.
            byte[] argumentData = new byte[] 
            { 
                (byte)((address >> 24) & 0xFF), 
                (byte)((address >> 16) & 0xFF), 
                (byte)((address >> 8) & 0xFF), 
                (byte)((address >> 00) & 0xFF) 
            };

            return argumentData;
        }

        /// <summary>
        /// Converts a Base Driver raw value in a double value using Precision
        /// </summary>
        /// <param name="rawValue">Raw value to be converted</param>
        /// <param name="precision">Precision of the value</param>
        /// <returns>Converted double precision value</returns>
        internal static double ConvertLongToDouble(long rawValue, int precision)
        {
            // The raw integer is scaled down by 10^precision and then rounded to precision
            // decimals, which drops binary floating-point residue. Example: 1234 at precision 2
            // gives 12.34.
            return Math.Round(rawValue * Math.Pow(10, -precision), precision);
        }

        /// <summary>
        /// Converts a Base Driver raw value in a double value using Precision
        /// </summary>
        /// <param name="rawValue">Raw value to be converted</param>
        /// <param name="precision">Precision of the value</param>
        /// <returns>Converted double precision value</returns>
        internal static double ConvertULongToDouble(ulong rawValue, int precision)
        {
            return Math.Round(rawValue * Math.Pow(10, -precision), precision);
        }

        /// <summary>
        /// The drier behind the Write method, supporting assigned type.
        /// </summary>
        /// <param name="parameter">The Parameter to be written.</param>
        /// <param name="value">The new value to be written.</param>
        /// <param name="isAlarmParameter">Is alarm parameter?</param>
        internal void WriteParameter(Parameter parameter, long value, bool isAlarmParameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", "Parameter is null.");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            lock (this.Provider)
            {
                if (this.IsOnline)
                {
                    var splitParameter = parameter.Roles.Contains("COMPOP");
                    var addr = parameter.Address as Address;

                    int addrType = addr.MaskAddress.Length;

                    // If the mask has any "0" digit, the parameter shares its word with other
                    // bits. The current word is read first and only the masked bits are replaced.
                    // This pre-read runs with both provider options set to true.
                    if (addr.MaskAddress.Contains("0"))
                    {
                        this.Provider.Options[CommProviderOptions.UsePresetRzValues] = true;
                        this.Provider.Options[CommProviderOptions.AlarmParameter] = true;

                        var readValue = this.ReadParameter(addr, splitParameter, this.GetParameterType(parameter));

                        this.Provider.Options[CommProviderOptions.UsePresetRzValues] = isAlarmParameter;
                        this.Provider.Options[CommProviderOptions.AlarmParameter] = isAlarmParameter;

                        // Example: mask "FF00", BitShift 8, new value 0x12 and word read 0xAB34.
                        // 0xAB34 & ~0xFF00 is 0x0034, and OR-ing 0x1200 gives 0x1234, which is
                        // written as 16 bits.
                        var shiftedValue = value << addr.BitShift;

                        // The hex mask is parsed into an int, so an 8-digit mask with its top bit
                        // set comes back negative and sign-extends into the long. The complement
                        // still clears the same bits in the low 32.
                        long mask = int.Parse(addr.MaskAddress, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                        var newValue = readValue & ~mask;
                        value = newValue | shiftedValue;
                    }

                    try
                    {
                        this.Provider.Options[CommProviderOptions.UsePresetRzValues] = true;
                        this.Provider.Options[CommProviderOptions.AlarmParameter] = isAlarmParameter;

                        // The write width comes from the mask length, matching the read path.
                        if (addrType == 8)
                        {
                            if (splitParameter)
                            {
                                // valueMSB holds the low 16 bits and goes to addr.Value, and
                                // valueLSB holds the high 16 bits and goes to addr.Value + 1. This
                                // is the same word order the split read expects. Example:
                                // 0x00011234 writes 0x1234 and then 0x0001.
                                var valueMSB = (short)(value & 0xFFFF);
                                var valueLSB = (short)((value >> 16) & 0xFFFF);

                                this.WriteParameter16Bit(addr.Value, valueMSB);
                                this.WriteParameter16Bit(addr.Value + 1, valueLSB);
                            }
                            else
                            {
                                // The casts keep only the low 32, 16 or 8 bits of the value.
                                this.WriteParameter32Bit(addr.Value, (int)value);
                            }
                        }
                        else if (addrType == 4)
                        {
                            this.WriteParameter16Bit(addr.Value, (short)value);
                        }
                        else if (addrType == 2)
                        {
                            this.WriteParameter8Bit(addr.Value, (byte)value);
                        }
                        else
                        {
                            throw new CAException("Wrong parameter mask " + addr.MaskAddress + " for parameter " +
                                                  parameter.Index + " (" + parameter.Id + ").");
                        }

                        // DriveValue takes CurrentValue only after a write that completed. An
                        // alarm skips this line, because the catch below reports it and does not
                        // rethrow.
                        parameter.DriveValue = parameter.CurrentValue;
                    }
                    catch (AlarmDetectedException exc)
                    {
                        this.RaiseAlarmDetected(exc.AlarmType);
                    }
                    catch (ConnectionErrorException exc)
                    {
                        this.RaiseCommunicationError(exc);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Write a value to a Parameter
        /// </summary>
        /// <param name="parameter">The Parameter to be written.</param>
        /// <param name="value">The new value to be written.</param>
        /// <param name="isAlarmParameter">Is alarm parameter?</param>
        void ICommManager.WriteParameter(Parameter parameter, long value, bool isAlarmParameter)
        {
            this.WriteParameter(parameter, value, isAlarmParameter);
        }

        /// <summary>
        /// The drier behind the Write method, assuming that the type of the Parameter is long.
        /// </summary>
        /// <param name="parameter">The Parameter to be written.</param>
        /// <param name="value">The new value to be written.</param>
        internal void WriteParameter(Parameter parameter, long value)
        {
            this.WriteParameter(parameter, value, false);
        }

        /// <summary>
        /// The drier behind the Write method, assuming that the type of the Parameter is long.
        /// </summary>
        /// <param name="parameter">The Parameter to be written.</param>
        /// <param name="value">The new value to be written.</param>
        void ICommManager.WriteParameter(Parameter parameter, long value)
        {
            this.WriteParameter(parameter, value);
        }

        /// <summary>
        /// Converts a double value in a Base Driver raw value
        /// </summary>
        /// <param name="newValue">Double value to be converted</param>
        /// <param name="precision">Precision of the parameter</param>
        /// <returns>Converted raw value</returns>
        protected static long ConvertDoubleToLong(double newValue, int precision)
        {
            // This is the inverse of ConvertLongToDouble: 12.34 at precision 2 gives 1234.
            // Math.Round rounds to precision decimals rather than to a whole number, and the cast
            // to long then drops any remaining fraction toward zero.
            return (long)Math.Round(newValue * Math.Pow(10, precision), Convert.ToInt32(precision, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Disposes the communication managers.
        /// </summary>
        /// <param name="disposing">This object is disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.timer != null)
                {
                    // The timer is disposed first so that no new poll starts. The provider is then
                    // closed and disposed, and the event is closed last. A poll still running
                    // ignores the failed Set.
                    this.timer.Dispose();
                }

                if (this.Provider != null)
                {
                    this.Provider.Close();
                    this.Provider.Dispose();
                }

                if (this.timerClosedEvent != null)
                {
                    this.timerClosedEvent.Close();
                }
            }
        }

        /// <summary>
        /// Returns the type of the given parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>A type that corresponds to the type of the given parameter.</returns>
        protected Type GetParameterType(Parameter parameter)
        {
            // Mask length counts hex digits, so 8 means 32 bits, 4 means 16 and 2 means 8. Minimum
            // >= 0 selects the unsigned type, which matches the branch in the parameter read.
            int addrType = parameter.Address.MaskAddress.Length;
            bool isUnsigned = parameter.Minimum >= 0;
            if (isUnsigned)
            {
                if (addrType == 8)
                {
                    return typeof(uint);
                }
                if (addrType == 4)
                {
                    return typeof(ushort);
                }
                if (addrType == 2)
                {
                    return typeof(byte);
                }
            }
            else
            {
                if (addrType == 8)
                {
                    return typeof(int);
                }
                if (addrType == 4)
                {
                    return typeof(short);
                }
                if (addrType == 2)
                {
                    return typeof(sbyte);
                }
            }

            // Null is returned for any mask length other than 2, 4 or 8.
            return null;
        }

        /// <summary>
        /// On timer elapsed. Periodically check connection and monitor the parameters.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Polls that fire before the first Open stop here, because the event that Close relies
            // on does not exist yet.
            if (this.timerClosedEvent == null)
            {
                // For exception safe execution
                return;
            }

            if (this.monitorParameters == null)
            {
                throw new InvalidOperationException("monitorParameters cannot be null.");
            }

            try
            {
                if (this.timerClosedEvent != null)
                {
                    // The event stays cleared for the whole poll so that Close can wait for the
                    // poll to end.
                    this.timerClosedEvent.Reset();
                }

                if (this.IsOnline)
                {
                    // A failed loopback closes the connection and ends this poll. With loopback
                    // disabled, only the monitored parameters are read.
                    if (this.IsLoopbackEnabled && !this.Loopback())
                    {
                        // This poll is ending, so Close need not wait for it.
                        this.timerClosedEvent.Set();
                        this.Close();
                        return;
                    }

                    var changed = false;
                    // The list stays locked across every read, so MonitorParameter and
                    // UnmonitorParameter block until the poll ends.
                    lock (this.monitorParameters)
                    {
                        foreach (var v in this.monitorParameters)
                        {
                            var prevVal = v.DriveValue;
                            // The read goes through the virtual ReadParameter(Parameter), so
                            // overrides also apply to polling. These reads are never alarm reads.
                            this.ReadParameter(v);
                            if (v.DriveValue != prevVal)
                            {
                                changed = true;
                            }
                        }
                    }

                    if (changed)
                    {
                        // One event is raised per poll, and it carries every monitored parameter,
                        // not only the ones that changed.
                        this.RaiseParameterMonitorChanged(this.monitorParameters.ToArray());
                    }
                }
            }
            catch (AlarmDetectedException exc)
            {
                this.RaiseAlarmDetected(exc.AlarmType);
            }
            catch (OptionBoardException)
            {
                this.RaiseAlarmDetected(AlarmType.X6);
            }
            catch (ConnectionErrorException exc)
            {
                this.RaiseCommunicationError(exc);
                return;
            }
            catch (Exception exc)
            {
                // Any other exception is only traced. The poll ends and the timer keeps firing.
                Trace.TraceError("ERROR - ComManager - " + exc.Message);
                return;
            }
            finally
            {
                if (this.timerClosedEvent != null)
                {
                    // Set can throw once Dispose has closed the event. Ignoring that here keeps
                    // the finally block from throwing.
                    try
                    {
                        this.timerClosedEvent.Set();
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }
            }
        }

        /// <summary>
        /// Writes the 8-bit value to the given parameter.
        /// </summary>
        /// <param name="addr">The address of the parameter to write.</param>
        /// <param name="value">The value to write.</param>
        protected void WriteParameter8Bit(long addr, byte value)
        {
            this.Provider.WriteParameter(addr, new byte[] { value });
        }

        /// <summary>
        /// Writes the 16-bit value to the given parameter.
        /// </summary>
        /// <param name="addr">The address of the 16-bit parameter to write.</param>
        /// <param name="value">The value to write.</param>
        protected void WriteParameter16Bit(long addr, short value)
        {
            byte[] data = new byte[2];

            // The high byte is sent first. The short is widened to int and each mask keeps a
            // single byte, so negative values encode correctly: -2 gives FF FE.
            data[0] = (byte)((0xFF00 & value) >> 8);
            data[1] = (byte)(0xFF & value);

            this.Provider.WriteParameter(addr, data);
        }

        /// <summary>
        /// Writes the 32-bit value to the given parameter.
        /// </summary>
        /// <param name="addr">The address of the 32-bit parameter to write.</param>
        /// <param name="value">The value to write.</param>
        protected void WriteParameter32Bit(long addr, int value)
        {
            byte[] data = new byte[4];

            // 0xFF000000 is a uint, so each & widens both sides to long. The value sign-extends,
            // but each mask keeps exactly one byte. Example: 0x12345678 gives 12 34 56 78.
            data[0] = (byte)((0xFF000000 & value) >> 24);
            data[1] = (byte)((0x00FF0000 & value) >> 16);
            data[2] = (byte)((0x0000FF00 & value) >> 8);
            data[3] = (byte)(0x000000FF & value);

            this.Provider.WriteParameter(addr, data);
        }

        /// <summary>
        /// Reads a Parameter using its Address propery
        /// </summary>
        /// <param name="addr">The address.</param>
        /// <param name="split">If set to true, read using split.</param>
        /// <param name="parameterType">Parameter type.</param>
        /// <returns>Return the value of the read address based on the address defined.</returns>
        private long ReadParameter(Address addr, bool split, Type parameterType)
        {
            if (addr == null)
            {
                throw new ArgumentNullException("addr", "addr cannot be null.");
            }

            long retVal = 0;
            int addrType = addr.MaskAddress.Length;
            try
            {
                if (addrType == 8)
                {
                    if (split)
                    {
                        // Each half of a split value is read as a 16-bit word with the signedness
                        // of the full value.
                        if (parameterType == typeof(uint))
                        {
                            parameterType = typeof(ushort);
                        }
                        else if (parameterType == typeof(int))
                        {
                            parameterType = typeof(short);
                        }

                        var lowerPart = this.ReadParameter(addr.Value, parameterType);
                        var upperPart = this.ReadParameter(addr.Value + 1, parameterType);
                        // Joins the two 16-bit halves. The word at addr.Value is the low half and
                        // addr.Value + 1 is the high half. The low half is masked to 16 bits so
                        // that a negative short does not sign-extend over the high half. Example:
                        // low 0x1234 and high 0x0001 give 0x00011234, and a low word read as -2
                        // still contributes 0xFFFE.
                        retVal = (upperPart << 16) | (lowerPart & 0xFFFF);
                    }
                    else
                    {
                        retVal = this.ReadParameter(addr.Value, parameterType); 
                    }
                }
                else if (addrType == 4 || addrType == 2)
                {
                    retVal = this.ReadParameter(addr.Value, parameterType);
                }
                else
                {
                    // Only mask lengths 8, 4 and 2 are accepted. Any other length throws here
                    // before parameterType is used, which covers the null that GetParameterType
                    // returns for those lengths.
                    throw new CAException("Wrong parameter mask " + addr.MaskAddress + " for parameter at address "
                                          + addr.HexAddress + ".");
                }
            }
            catch (AlarmDetectedException exc)
            {
                // On an alarm the event is raised and 0 is returned instead of throwing, so the
                // caller stores 0 as the value read. Connection errors are reported and then
                // rethrown.
                this.RaiseAlarmDetected(exc.AlarmType);
            }
            catch (ConnectionErrorException exc)
            {
                this.RaiseCommunicationError(exc);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the device state.
        /// </summary>
        /// <returns>Current device state of the drive.</returns>
        private DeviceStateType ReadDeviceState()
        {
            DeviceStateType retval = DeviceStateType.Invalid;

            // Offline returns Invalid without touching the provider. DriveNotFoundException is
            // reported but not rethrown, so Invalid is returned in that case too.
            if (this.IsOnline)
            {
                try
                {
                    lock (this.Provider)
                    {
                        retval = this.Provider.DeviceState;
                    }
                }
                catch (AlarmDetectedException exc)
                {
                    this.RaiseAlarmDetected(exc.AlarmType);
                }
                catch (ConnectionErrorException exc)
                {
                    this.RaiseCommunicationError(exc);
                    throw;
                }
                catch (DriveNotFoundException exc)
                {
                    // Used to set IsOnline in Monitor window
                    this.RaiseCommunicationError(exc);
                }
            }

            return retval;
        }

        /// <summary>
        /// Reads the specified parameter.
        /// </summary>
        /// <param name="addr">The address property of the Parameter</param>
        /// <param name="parameterType">The type of the variable</param>
        /// <returns>The address read. Base Driver returns the current value.</returns>
        protected long ReadParameter(long addr, Type parameterType)
        {
            // This method takes no lock itself, and neither do the 8, 16 and 32-bit write helpers.
            // Every caller shown already holds lock(Provider) when it calls them.
            if (ByteConversionHelper.GetTypeSize(parameterType) == 1)
            {
                // A single byte is returned from 0 to 255, or from -128 to 127 when parameterType
                // is sbyte. Wider types go through ByteConversionHelper.ByteConverter using
                // GetTypeSize bytes.
                byte singleByte = this.Provider.ReadParameter(addr, 1)[0];
                return parameterType == typeof(sbyte) ? (long)(sbyte)singleByte : singleByte;
            }

            return ByteConversionHelper.ByteConverter(this.Provider.ReadParameter(addr, ByteConversionHelper.GetTypeSize(parameterType)), parameterType);
        }

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">propertyName cannot be null</param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName", "propertyName cannot be null.");
            }

            System.ComponentModel.PropertyChangedEventHandler ev = this.PropertyChanged;
            if (ev != null)
            {
                ev(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the PropertyChanging event
        /// </summary>
        /// <param name="propertyName">propertyName cannot be null</param>
        private void RaisePropertyChanging(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName", "propertyName cannot be null.");
            }

            System.ComponentModel.PropertyChangingEventHandler ev = this.PropertyChanging;
            if (ev != null)
            {
                ev(this, new System.ComponentModel.PropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Compares the created device with the drive connected.
        /// </summary>
        /// <param name="connectedDeviceDetails">Device read from the drive</param>
        /// <param name="createdDevice">Device created from code</param>
        /// <param name="mi">Model identificator</param>
        /// <returns>True if OK. False if not.</returns>       
        private bool CheckCreatedDriveWithConnectedOne(ICompleteDeviceDetails connectedDeviceDetails, ICABaseDevice createdDevice, ModelIdentificator mi)
        {
            bool retval = false;

            if (connectedDeviceDetails != null && createdDevice != null)
            {
                var cmpDeviceMinRun = (createdDevice.Connection.Firmware.Model as Catalog.DeviceModel);
                // Model names must be equal under string.CompareTo, which is culture-sensitive and
                // case-sensitive.
                retval = cmpDeviceMinRun.Name.CompareTo(connectedDeviceDetails.Devices_ModelName) == 0;
            }

            if (retval)
            {
                // ApplySpecialFirmwareCompatibility relaxes the firmware comparison from Exact to
                // Subset. The same flag chooses the lookup mode for the connected device.
                CompatibilityDetail IsOld = ((DeviceFactory.Instance as DeviceFactory).ApplySpecialFirmwareCompatibility) ? CompatibilityDetail.Subset : CompatibilityDetail.Exact;
                FirmwareCompatibility drivesCompatibility = mi.CompareFirmwares(createdDevice, connectedDeviceDetails, IsOld);

                // Only SameFirmware passes. Compatibles, NoCompatibles and any other result all
                // fail.
                switch (drivesCompatibility)
                {
                    case FirmwareCompatibility.NoCompatibles:
                    case FirmwareCompatibility.Compatibles:
                        retval = false;
                        break;

                    case FirmwareCompatibility.SameFirmware:
                        retval = true;
                        break;

                    default:
                        retval = false;
                        break;
                }
            }

            return retval;
        }
        
        /// <summary>
        /// Gets the connected drive information by the drive parameters.
        /// </summary>
        /// <param name="mi">Model identificator</param>
        /// <returns>Connected drive information</returns>
        private ICompleteDeviceDetails GetConnectedDriveDetailsByParameters(ModelIdentificator mi)
        {
            ICompleteDeviceDetails connectedDeviceDetails = null;

            if (this.Provider is IDriveCommParameters)
            {
                var driveInfo = this.Provider as IDriveCommParameters;

                if (!string.IsNullOrEmpty(driveInfo.SeriesName) && DriveConstants.DevicesInfoDataSet != null)
                {
                    var voltage = ConversionHelper.GetVoltageFromCode(driveInfo.SeriesName, driveInfo.VoltageDisplay, driveInfo.VoltageCode.ToString(CultureInfo.InvariantCulture));
                    // The motor code is formatted as 4-digit upper-case hex with leading zeros
                    // dropped: 0x00A5 gives "A5". Zero is handled separately because trimming
                    // "0000" would leave an empty string.
                    string motorCodeString = driveInfo.MotorCode != 0 ? driveInfo.MotorCode.ToString("X4", CultureInfo.InvariantCulture).TrimStart('0') : "0";
                    int capacity = ConversionHelper.GetMotorCapacityFromCode(driveInfo.SeriesName, driveInfo.MotorDisplay, motorCodeString);

                    // The raw VendorFirmware must parse as a decimal integer here, otherwise
                    // Convert.ToInt32 throws.
                    var deviceSettings = new CoreDeviceSettings(driveInfo.SeriesName, driveInfo.TypeOption, voltage, capacity, driveInfo.Specifications, driveInfo.SpecialSpecifications, Convert.ToInt32(this.Provider.VendorFirmware, CultureInfo.InvariantCulture));

                    // Use the information read to set the device name caption
                    connectedDeviceDetails = mi.GetDeviceDetails(deviceSettings);

                    if (connectedDeviceDetails != null)
                    {
                        // Writing the caption back to the provider means VendorModel reports that
                        // caption from now on.
                        this.Provider.VendorModel = connectedDeviceDetails.Devices_ModelNameCaption;
                    }
                    else
                    {
                        // An unknown combination always throws. The firmware number is parsed only
                        // to build the message.
                        int firmwareNumber = int.Parse(VendorFirmware, NumberStyles.Integer, CultureInfo.InvariantCulture);
                        var caption = ((connection.Firmware is IDeviceFirmware) ?
                            (connection.Firmware as IDeviceFirmware).GetFirmwareCaption(firmwareNumber) : firmwareNumber.ToString(CultureInfo.InvariantCulture));
                        throw new WrongDeviceModelException(driveInfo.SeriesName, caption, MotorName, MotorNumber);
                    }
                }
            }

            return connectedDeviceDetails;
        }

        /// <summary>
        /// Gets the connected drive information by vendor model.
        /// </summary>
        /// <param name="mi">Model identificator</param>
        /// <returns>Connected drive information</returns>
        private ICompleteDeviceDetails GetConnectedDriveDetailsByVendorModel(ModelIdentificator mi)
        {
            ICompleteDeviceDetails connectedDeviceDetails = null;

            // Use the information read to set the device name caption
            if ((DeviceFactory.Instance as DeviceFactory).ApplySpecialFirmwareCompatibility)
            {
                connectedDeviceDetails = mi.GetCompatibleDeviceDetails(this.VendorModel, this.VendorFirmware, CompatibilityDetail.Subset);
            }
            else
            {
                connectedDeviceDetails = mi.GetCompatibleDeviceDetails(this.VendorModel, this.VendorFirmware, CompatibilityDetail.Exact);
            }

            // A failed lookup throws, so this method never returns null.
            if (connectedDeviceDetails == null)
            {
                int firmwareNumber = int.Parse(VendorFirmware, NumberStyles.Integer, CultureInfo.InvariantCulture);
                var caption = ((connection.Firmware is IDeviceFirmware) ?
                    (connection.Firmware as IDeviceFirmware).GetFirmwareCaption(firmwareNumber) : firmwareNumber.ToString(CultureInfo.InvariantCulture));
                throw new WrongDeviceModelException(VendorModel, caption, MotorName, MotorNumber);
            }

            return connectedDeviceDetails;
        }

        /// <summary>
        /// Reads the complete access.
        /// </summary>
        /// <param name="address">The address</param>
        /// <param name="cmd">Command for providing the read operation</param>
        /// <returns>The byte array containing the complete access</returns>
        private byte[] ReadCompleteAccess(int address, CommProviderCommand cmd)
        {
            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            byte[] retVal = null;

            // Unlike SendCommand, this method does not catch AlarmDetectedException, so it reaches
            // the caller. When offline, null is returned.
            try
            {
                var parameterBytes = this.ConvertIntAddressToByteArray(address);

                lock (this.Provider)
                {
                    if (this.IsOnline)
                    {
                        retVal = this.Provider.SendCommmand(cmd, parameterBytes);
                    }
                }
            }
            catch (ConnectionErrorException exc)
            {
                this.RaiseCommunicationError(exc);
                throw;
            }

            return retVal;
        }
    }
}
