namespace Omron.Drives.Core
{
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Omron.Common.DataModel;

#endregion Using Directives

    /// <summary>
    /// Manages the communication with a device.
    /// </summary>
    public interface ICommManager : INotifyPropertyChanged, INotifyPropertyChanging, IDisposable
    {
        /// <summary>
        /// Occurs when an alarm is detected.
        /// </summary>
        event EventHandler<AlarmDetectedEventArgs> AlarmDetected;

        /// <summary>
        /// Occurs when a monitored parameter changes.
        /// </summary>
        event EventHandler<ParameterChangedEventArgs> ParameterMonitorChanged;

        /// <summary>
        /// Occurs when a communication error is detected.
        /// </summary>
        event EventHandler<CommunicationErrorEventArgs> CommunicationErrorDetected;

        /// <summary>
        /// Gets a value indicating whether the device is online.
        /// </summary>
        bool IsOnline { get; }

        /// <summary>
        /// Gets the vendor model.
        /// </summary>
        string VendorModel { get; }

        /// <summary>
        /// Gets the vendor firmware.
        /// </summary>
        string VendorFirmware { get; }

        /// <summary>
        /// Gets the motor name.
        /// </summary>
        string MotorName { get; }

        /// <summary>
        /// Gets the motor number.
        /// </summary>
        string MotorNumber { get; }

        /// <summary>
        /// Gets or sets the device state.
        /// </summary>
        DeviceStateType DeviceState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the loopback is enabled.
        /// </summary>
        bool IsLoopbackEnabled { get; set; }

        /// <summary>
        /// Opens the communication.
        /// </summary>
        /// <returns>True if the communication has been opened.</returns>
        bool Open();

        /// <summary>
        /// Closes the communication.
        /// </summary>
        void Close();

        /// <summary>
        /// Initializes the communication provider.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="logger">The logger.</param>
        void InitializeCommProvider(ICADeviceConnection connection, ICALogger logger);

        /// <summary>
        /// Checks the drive model and firmware.
        /// </summary>
        /// <param name="createdDevice">The created device.</param>
        /// <returns>True if the model and firmware match.</returns>
        bool CheckDriveModelAndFirmware(ICABaseDevice createdDevice);

        /// <summary>
        /// Writes the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void WriteParameter(Parameter parameter);

        /// <summary>
        /// Writes the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="isAlarmParameter">True if it is an alarm parameter.</param>
        void WriteParameter(Parameter parameter, bool isAlarmParameter);

        /// <summary>
        /// Writes the value to the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="value">The value.</param>
        /// <param name="isAlarmParameter">True if it is an alarm parameter.</param>
        void WriteParameter(Parameter parameter, long value, bool isAlarmParameter);

        /// <summary>
        /// Writes the value with complete access.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="value">The value.</param>
        void WriteParameterCompleteAccess(int address, byte[] value);

        /// <summary>
        /// Reads the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void ReadParameter(Parameter parameter);

        /// <summary>
        /// Reads the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="isAlarmParameter">True if it is an alarm parameter.</param>
        void ReadParameter(Parameter parameter, bool isAlarmParameter);

        /// <summary>
        /// Writes the value to the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="value">The value.</param>
        void WriteParameter(Parameter parameter, long value);

        /// <summary>
        /// Reads the alarm information.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The alarm information.</returns>
        byte[] ReadParameterAlarmInfo(int address);

        /// <summary>
        /// Reads the value with complete access.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The value read.</returns>
        byte[] ReadParameterCompleteAccess(int address);

        /// <summary>
        /// Reads the alarm history information.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The alarm history information.</returns>
        byte[] ReadAlarmHistoryInfo(int address);

        /// <summary>
        /// Reads the monitor.
        /// </summary>
        /// <param name="parameter">The monitor parameter.</param>
        void ReadMonitor(Parameter parameter);

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>The response.</returns>
        byte[] SendCommand(CommProviderCommand cmd, byte[] args);

        /// <summary>
        /// Returns if the command is supported.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <returns>True if the command is supported.</returns>
        bool SupportsCommand(CommProviderCommand cmd);

        /// <summary>
        /// Commits the changes.
        /// </summary>
        void Commit();

        /// <summary>
        /// Executes the loopback.
        /// </summary>
        /// <returns>True if the loopback succeeded.</returns>
        bool Loopback();

        /// <summary>
        /// Starts monitoring the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void MonitorParameter(Parameter parameter);

        /// <summary>
        /// Stops monitoring the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void UnmonitorParameter(Parameter parameter);

        /// <summary>
        /// Raises the alarm detected event.
        /// </summary>
        /// <param name="alarmType">The alarm type.</param>
        void RaiseAlarmDetected(AlarmType alarmType);

        /// <summary>
        /// Raises the parameter monitor changed event.
        /// </summary>
        /// <param name="pars">The changed parameters.</param>
        void RaiseParameterMonitorChanged(ICollection<ICAParameter> pars);

        /// <summary>
        /// Raises the communication error event.
        /// </summary>
        /// <param name="connectionException">The connection exception.</param>
        void RaiseCommunicationError(Exception connectionException);

        /// <summary>
        /// Converts the address to a byte array.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The address bytes.</returns>
        byte[] ConvertIntAddressToByteArray(int address);
    }
}
