using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// A model in the catalogue; it links back to its family and lists the firmware releases it
    /// supports.
    /// </summary>
    public interface ICADeviceModel
    {
        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the family.
        /// </summary>
        /// <value>The family.</value>
        ICADeviceFamily Family { get; }

        /// <summary>
        /// Gets the firmwares.
        /// </summary>
        /// <value>The firmwares.</value>
        ICollection<ICADeviceFirmware> Firmwares { get; }
    }
}
