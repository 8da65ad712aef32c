namespace Omron.Drives.Core
{
    using System;
    using Omron.Common.DataModel;

    /// <summary>
    /// Implementation of the address interface.
    /// </summary>
    [Serializable]
    public class Address : IAddress, ICAAddress
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Address"/> class.
        /// </summary>
        public Address()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is digital.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is digital; otherwise, <c>false</c>.
        /// </value>
        public bool IsDigital { get; set; }

        /// <summary>
        /// Gets or sets the hex address.
        /// </summary>
        /// <value>
        /// The hex address.
        /// </value>
        public string HexAddress { get; set; }

        /// <summary>
        /// Gets or sets the device address.
        /// </summary>
        /// <value>
        /// The device address.
        /// </value>
        public string DeviceAddress { get; set; }

        /// <summary>
        /// Gets or sets the mask address.
        /// </summary>
        /// <value>
        /// The mask address.
        /// </value>
        public string MaskAddress { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public long Value { get; internal set; }

        /// <summary>
        /// Gets or sets the mask.
        /// </summary>
        /// <value>
        /// The mask.
        /// </value>
        public int BitMask { get; internal set; }

        /// <summary>
        /// Gets or sets the shift.
        /// </summary>
        /// <value>
        /// The shift.
        /// </value>
        public int BitShift { get; internal set; }
    }
}
