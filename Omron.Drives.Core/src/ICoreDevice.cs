namespace Omron.Drives.Core
{
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using Omron.Common.DataModel;
using Omron.Drives.Scripting;

#endregion Using Directives

    /// <summary>
    /// The core device.
    /// </summary>
    public interface ICoreDevice : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the connection.
        /// </summary>
        ICADeviceConnection Connection { get; }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        IDictionary<string, ICAParameter> Parameters { get; }

        /// <summary>
        /// Gets the communication manager.
        /// </summary>
        ICommManager CommManager { get; }

        /// <summary>
        /// Gets the rules.
        /// </summary>
        DriveRules Rules { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the device is online.
        /// </summary>
        bool IsOnline { get; set; }

        /// <summary>
        /// Gets or sets the device state.
        /// </summary>
        DeviceStateType DeviceState { get; set; }

        /// <summary>
        /// Gets or sets the connection state.
        /// </summary>
        ConnectionType ConnectionState { get; set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        ICALogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the zone.
        /// </summary>
        ICAZone Zone { get; set; }
    }
}
