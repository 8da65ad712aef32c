using System;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Implements the base address manager
    /// </summary>
    [Serializable]
    public abstract class AddressManagerBase : ICoreAddressManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressManagerBase" /> class.
        /// </summary>
        /// <param name="deviceAddress">The device.</param>
        /// <param name="hexAddress">The hexAddress.</param>
        /// <param name="mask">The mask.</param>
        /// <exception cref="ArgumentNullException">
        /// deviceAddress
        /// or
        /// hexAddress
        /// or
        /// mask
        /// </exception>
        protected AddressManagerBase(string deviceAddress, string hexAddress, string mask)
        {
            // All three strings are required because Create in derived classes parses or switches
            // on them without null checks.
            if (deviceAddress == null)
            {
                throw new ArgumentNullException("deviceAddress", "deviceAddress cannot be null.");
            }

            if (hexAddress == null)
            {
                throw new ArgumentNullException("hexAddress", "hexAddress cannot be null.");
            }

            if (mask == null)
            {
                throw new ArgumentNullException("mask", "mask cannot be null.");
            }

            this.HexAddress = hexAddress;
            this.DeviceAddress = deviceAddress;
            this.Mask = mask;
        }

        /// <summary>
        /// Gets or sets the hex address.
        /// </summary>
        /// <value>
        /// The hex address.
        /// </value>
        protected string HexAddress { get; set; }

        /// <summary>
        /// Gets or sets the device address.
        /// </summary>
        /// <value>
        /// The device address.
        /// </value>
        protected string DeviceAddress { get; set; }

        /// <summary>
        /// Gets or sets the mask address.
        /// </summary>
        /// <value>
        /// The mask address.
        /// </value>
        protected string Mask { get; set; }

        /// <summary>
        /// Creates the address.
        /// </summary>
        /// <returns>IAddress</returns>
        public abstract IAddress Create();

        /// <summary>
        /// Gets the mask.
        /// </summary>
        /// <returns>System.String</returns>
        internal virtual string GetMask()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the is digital.
        /// </summary>
        /// <param name="mask">The mask.</param>
        /// <returns>Bool</returns>
        /// <exception cref="ArgumentNullException">
        /// mask cannot be null.
        /// </exception>
        protected bool GetIsDigital(string mask)
        {
            if (mask == null)
            {
                throw new ArgumentNullException("mask", "mask cannot be null.");
            }

            bool isDigital = false;
            // The mask is parsed as hex; an invalid hex string throws FormatException.
            ulong imask1 = Convert.ToUInt64(mask, 16);
            // Only the low 32 bits are scanned, from bit 31 down to bit 0, so bits above 32 are
            // ignored.
            ulong loc = 0x80000000U;

            int cont = 0;
            for (; loc != 0; loc >>= 1)
            {
                if (Convert.ToBoolean(imask1 & loc))
                {
                    cont++;
                }
            }

            // Digital means exactly one bit is set in those 32 bits; for example "0010" is digital
            // and "0030" or "FFFF" are not.
            if (cont == 1)
            {
                isDigital = true;
            }

            return isDigital;
        }
    }
}
