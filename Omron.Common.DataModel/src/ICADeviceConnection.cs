using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// A catalogue entry describing how to reach one device: protocol, board, vendor, firmware and
    /// node address. ConfigString and Address can be set, so a catalogue entry can be adapted to a
    /// particular link.
    /// </summary>
    public interface ICADeviceConnection
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        int Id { get; }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        /// <summary>
        /// Gets or sets the config string.
        /// </summary>
        /// <value>The config string.</value>
        string ConfigString { get; set; }
        /// <summary>
        /// Configuration used when the device is reached through a gateway, kept separate from
        /// ConfigString.
        /// </summary>
        string GatewayConfigString { get; set; }

        /// <summary>
        /// Gets the name of the vendor.
        /// </summary>
        /// <value>The name of the vendor.</value>
        string VendorName { get; }

        /// <summary>
        /// Gets the connection type.
        /// </summary>
        /// <value>The connection type.</value>
        ProtocolType Type { get; }

        /// <summary>
        /// Gets the name of the board.
        /// </summary>
        /// <value>The name of the board.</value>
        string BoardName { get; }

        /// <summary>
        /// Gets the connection mode.
        /// </summary>
        /// <value>The connection mode.</value>
        DeviceStateType ConnectionMode { get; }

        /// <summary>
        /// Gets the firmware.
        /// </summary>
        /// <value>The firmware.</value>
        ICADeviceFirmware Firmware { get; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        int Address { get; set; }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        Dictionary<string, object> Properties { get; }
    }
}
