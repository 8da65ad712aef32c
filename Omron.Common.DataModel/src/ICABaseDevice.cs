using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Common contract for a connected drive: connection and online state, parameters and message
    /// box. Property changes are reported through INotifyPropertyChanged, and communication
    /// failures are reported through CommunicationErrorDetected rather than thrown.
    /// </summary>
    public interface ICABaseDevice : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when the device fails to communicate.
        /// </summary>
        event EventHandler<CommunicationErrorEventArgs> CommunicationErrorDetected;

        /// <summary>
        /// Gets the connection state.
        /// </summary>
        /// <value>The connection state.</value>
        ConnectionType ConnectionState { get; }

        /// <summary>
        /// Gets the device connection.
        /// </summary>
        /// <value>The device connection.</value>
        ICADeviceConnection Connection { get; }

        /// <summary>
        /// Gets or sets the message box.
        /// </summary>
        /// <value>The message box.</value>
        ICAMessageBox Messages { get; set; }

        /// <summary>
        /// Gets or sets the device options.
        /// </summary>
        /// <value>The device options.</value>
        ICADeviceOptions Options { get; set; }

        /// <summary>
        /// Gets or sets the online.
        /// </summary>
        /// <value>The online.</value>
        bool IsOnline { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance can go online.
        /// </summary>
        /// <value><c>true</c> if this instance can go online; otherwise, <c>false</c>.</value>
        bool CanGoOnline { get; set; }

        /// <summary>
        /// Gets the device zone.
        /// </summary>
        /// <value>The device zone.</value>
        ICAZone Zone { get; }

        /// <summary>
        /// Gets the device parameter collection.
        /// </summary>
        /// <value>The device parameter collection.</value>
        IDictionary<string, ICAParameter> Parameters { get; }

        /// <summary>
        /// Gets the device parameter manager.
        /// </summary>
        /// <value>The device parameter manager.</value>
        ICAParameterManager ParameterManager { get; }
    }
}
