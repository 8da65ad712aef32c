namespace Omron.Drives.Discovery
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Omron.Common.DataModel;

    /// <summary>
    /// Class to deal with MVA1000
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "No problem.")]
    internal class CompatibilityMVA1000 : CompatibilityIxbeza
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibilityMVA1000"/> class.
        /// </summary>
        /// <param name="detail">The detail.</param>
        public CompatibilityMVA1000(CompatibilityDetail detail) :
            base(detail)
        {
        }

        #endregion

        #region Methods

        #region Protected Methods
        /// <summary>
        /// Firmwares the compatibility quantifier.
        /// </summary>
        /// <param name="connectedDeviceFirmware">The connected device firmware.</param>
        /// <param name="databaseDeviceFirmware">The database device firmware.</param>
        /// <returns></returns>
        protected override int FirmwareCompatibilityQuantifier(long connectedDeviceFirmware, long databaseDeviceFirmware)
        {
            long cDF = connectedDeviceFirmware;
            long dbDf = databaseDeviceFirmware;

            // When the low 16 bits are zero, the version sits in the upper half, e.g. 0x01020000
            // becomes 0x0102. Both values are normalised the same way so that they compare alike.
            if ((cDF & 0xFFFF) == 0)
            {
                cDF >>= 16;
            }

            if ((dbDf & 0xFFFF) == 0)
            {
                dbDf >>= 16;
            }

            // Convert.ToInt32 throws OverflowException if a value is still beyond the int range
            // after the shift.
            return base.FirmwareCompatibilityQuantifier(System.Convert.ToInt32(cDF), System.Convert.ToInt32(dbDf));
        }
        #endregion
        #endregion
    }
}
