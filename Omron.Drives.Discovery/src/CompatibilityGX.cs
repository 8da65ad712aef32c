namespace Omron.Drives.Discovery
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Omron.Common.DataModel;
    using System.Globalization;

    /// <summary>
    /// Class to deal with device compatibility for a common I/O
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No problem.")]
    internal class CompatibilityGX : CompatibilityIO
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibilityGX"/> class.
        /// </summary>
        /// <param name="detail">The detail.</param>
        public CompatibilityGX(CompatibilityDetail detail) :
            base(detail)
        {
        }

        #endregion

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Applies the compatibility.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <param name="devFirmware">The dev firmware.</param>
        /// <param name="completeDeviceDetailsList">The complete device details list.</param>
        /// <param name="notExactModelMatchDetailsList">The not exact model match details list.</param>
        /// <param name="row">The row.</param>
        protected override void ApplyCompatibility(string devModelString, CompleteFirmware devFirmware, List<ICompleteDeviceDetails> completeDeviceDetailsList, List<ICompleteDeviceDetails> notExactModelMatchDetailsList, DataRowView row)
        {
            // Hyphens are stripped from both names, so "GX-ID1611" and "GXID1611" compare equal.
            var databaseDetailString = row["DeviceCommsName"].ToString().Replace("-", string.Empty);
            var cleanDeviceModelString = devModelString.Replace("-", string.Empty);

            // Only '+' is escaped. Any other characters in the names keep their regex meaning in
            // these patterns.
            var equalMatch = @"^" + databaseDetailString.Replace(@"+", @"\+") + @"$";
            var reverseMatch = @"^" + cleanDeviceModelString.Replace(@"+", @"\+") + @"$";

            // This pattern is unanchored, so it matches when the database name appears anywhere
            // inside the device string.
            var insideMatch = string.Format(CultureInfo.InvariantCulture, "({0})", databaseDetailString.Replace(@"+", @"\+"));

            // An exact match in either direction goes to the exact list. A containment-only match
            // goes to the non-exact list. Each candidate is scored against the device firmware
            // before it is added.
            if (Regex.Match(cleanDeviceModelString, equalMatch, RegexOptions.CultureInvariant).Success || Regex.Match(databaseDetailString, reverseMatch, RegexOptions.CultureInvariant).Success)
            {
                ICompleteDeviceDetails item = new CompleteDeviceDetails(row.Row);
                item.QuantifiedCompatibility = this.FirmwareCompatibilityQuantifier(devFirmware, item);
                completeDeviceDetailsList.Add(item);
            }
            else if (Regex.Match(cleanDeviceModelString, insideMatch, RegexOptions.CultureInvariant).Success)
            {
                ICompleteDeviceDetails item = new CompleteDeviceDetails(row.Row);
                item.QuantifiedCompatibility = this.FirmwareCompatibilityQuantifier(devFirmware, item);
                notExactModelMatchDetailsList.Add(item);
            }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Gets the device model by product code for current vendor.
        /// </summary>
        /// <param name="currentDevice">The current device.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="currentVendorName">Current name of the vendor.</param>
        /// <returns></returns>
        public override string GetDeviceModelByProductCode(ICABaseDevice currentDevice, string productCode, string currentVendorName)
        {
            // Without a product code there is nothing to compare, so the base behaviour decides.
            if (string.IsNullOrEmpty(productCode))
            {
               return base.GetDeviceModelByProductCode(currentDevice, productCode, currentVendorName) ;
            }
            
            object obj;

            //If the getPropertyCacheValue is not correctly defined in the device there are not corrected parsing. If the Connection Property "Product Code" is found, device must be current device
            if (currentDevice.Connection.Properties != null && currentDevice.Connection.Properties.Count > 0 && currentDevice.Connection.Properties.TryGetValue("ProductCode", out obj) && productCode.Equals(Convert.ToString(obj, CultureInfo.InvariantCulture)) && currentDevice.Connection.VendorName.Contains(currentVendorName))
              {
                currentVendorName = currentDevice.Connection.VendorName;
              }

            return currentVendorName;
        }
        #endregion
        #endregion
    }
}
