using System;
using System.Collections.Generic;
namespace Omron.Common.DataModel
{
    /// <summary>
    /// One firmware release of a model. Version together with CaseNumber and CaseVersion identifies
    /// it; IsStandard and FirmwareDegraded mark non-standard and degraded builds.
    /// </summary>
    public interface ICADeviceFirmware
    {
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        int Version { get; }

        /// <summary>
        /// Gets the case number.
        /// </summary>
        /// <value>The case number.</value>
        int CaseNumber { get; }

        /// <summary>
        /// Gets the case version.
        /// </summary>
        /// <value>The case version.</value>
        int CaseVersion { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is standard.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is standard; otherwise, <c>false</c>.
        /// </value>
        bool IsStandard { get; }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <value>The device model.</value>
        ICADeviceModel Model { get; }

        /// <summary>
        /// Gets the connections.
        /// </summary>
        /// <value>The connections.</value>
        ICollection<ICADeviceConnection> Connections { get; }

        /// <summary>
        /// Gets the firmware degraded flag
        /// </summary>
        /// <value>The firmware degraded flag</value>
        bool FirmwareDegraded { get; }
    }
}
