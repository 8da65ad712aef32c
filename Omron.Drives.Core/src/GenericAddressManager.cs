using System;
using System.Collections;
using System.Globalization;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Implements the address
    /// </summary>
    [Serializable]
    public class GenericAddressManager : AddressManagerBase
    {
         /// <summary>
        /// The mask DWORD
        /// </summary>
        private string maskDWORD = "FFFFFFFF";

        /// <summary>
        /// The mask WORD
        /// </summary>
        private string maskWORD = "FFFF";

        /// <summary>
        /// The mask BYTE
        /// </summary>
        private string maskBYTE = "00FF";

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAddressManager" /> class.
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
        public GenericAddressManager(string deviceAddress, string hexAddress, string mask)
            : base(deviceAddress, hexAddress, mask)
        {
        }

        /// <summary>
        /// Gets or sets the mask DWORD.
        /// </summary>
        /// <value>
        /// The mask DWORD.
        /// </value>
        protected string MaskDWORD
        {
            get
            {
                return this.maskDWORD;
            }

            set
            {
                this.maskDWORD = value;
            }
        }

        /// <summary>
        /// Gets or sets the mask WORD.
        /// </summary>
        /// <value>
        /// The mask WORD.
        /// </value>
        protected string MaskWORD
        {
            get
            {
                return this.maskWORD;
            }

            set
            {
                this.maskWORD = value;
            }
        }

        /// <summary>
        /// Gets or sets the mask BYTE.
        /// </summary>
        /// <value>
        /// The mask BYTE.
        /// </value>
        protected string MaskBYTE
        {
            get
            {
                return this.maskBYTE;
            }

            set
            {
                this.maskBYTE = value;
            }
        }

        /// <summary>
        /// Creates the address.
        /// </summary>
        /// <returns>ICAAddress</returns>
        public override IAddress Create()
        {
            Address address = new Address();

            long paramAddress = 0;

            string mask = this.GetMask();
            // For addresses longer than four hex digits the mask is padded on the left with F
            // until it is as long as the address, e.g. address "12345678" with mask "00FF" gives
            // "FFFF00FF".
            if (this.HexAddress.Length > 4)
            {
                string maskFF = string.Empty;
                // When the mask is already as long as the address the loop does not run.
                for (int i = 0; i < this.HexAddress.Length - mask.Length; i++)
                {
                    maskFF = maskFF + "F";
                }

                mask = maskFF + mask;    
            }

            // If the address is not valid hex, Value, BitMask and BitShift keep their defaults,
            // but the string fields below are still set.
            if (long.TryParse(this.HexAddress, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out paramAddress))
            {
                address.Value = paramAddress;
                // int.Parse of a mask longer than eight hex digits throws OverflowException;
                // "FFFFFFFF" parses to -1.
                address.BitMask = int.Parse(mask, NumberStyles.HexNumber, CultureInfo.InstalledUICulture);

                int bitShift = 0;
                // The shift is the number of zero bits below the lowest set bit, e.g. mask 00F0
                // gives 4; a zero mask gives 32.
                var ba = new BitArray(BitConverter.GetBytes(address.BitMask));
                for (int i = 0; i < ba.Length; i++)
                {
                    if (ba[i])
                    {
                        break;
                    }

                    bitShift++;
                }

                address.BitShift = bitShift;
            }

            // MaskAddress holds the mask without the F padding, so IsDigital is judged on the
            // unpadded mask.
            address.MaskAddress = this.GetMask();
            address.HexAddress = this.GetHexAddress();
            address.DeviceAddress = this.DeviceAddress;
            address.IsDigital = this.GetIsDigital(address.MaskAddress);

            return address;
        }

        /// <summary>
        /// Gets the mask.
        /// </summary>
        /// <returns>System.String</returns>
        internal override string GetMask()
        {
            string mask = string.Empty;

            switch (this.Mask)
            {
                // The names DWORD, WORD and BYTE match exactly and are case-sensitive; anything
                // else is taken as a literal hex mask.
                case "DWORD":
                    mask = this.MaskDWORD;
                    break;
                case "WORD":
                    mask = this.MaskWORD;
                    break;
                case "BYTE":
                    mask = this.MaskBYTE;
                    break;
                default:
                    // Short literal masks are padded with leading zeros to four digits, e.g. "F"
                    // becomes "000F"; longer masks are kept as given.
                    if (this.Mask.Length < 4)
                    {
                        mask = this.Mask;
                        for (int i = 0; i < 4 - this.Mask.Length; i++)
                        {
                            mask = "0" + mask;
                        }
                    }
                    else
                    {
                        mask = this.Mask;
                    }

                    break;
            }

            return mask;
        }

        /// <summary>
        /// Gets the hex address.
        /// </summary>
        /// <returns>
        /// The hex address
        /// </returns>
        protected virtual string GetHexAddress()
        {
            return this.HexAddress;
        }
    }
}
