namespace Omron.Drives.Discovery
{
    using System.Diagnostics.CodeAnalysis;
    using Omron.Common.DataModel;

    /// <summary>
    /// Class to deal with Ixbeza devices
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No problem.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "No problem.")]
    internal class CompatibilityIxbeza : CompatibilityDefault
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibilityIxbeza" /> class.
        /// </summary>
        /// <param name="detail">The detail.</param>
        public CompatibilityIxbeza(CompatibilityDetail detail)
            :
            base(detail)
        {
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Gets the name of the device model.
        /// </summary>
        /// <param name="devModelString">The dev model string.</param>
        /// <param name="identificatorSetup">The identificator setup.</param>
        /// <returns></returns>
        public override string GetDeviceModelName(string devModelString, MISetupStruct identificatorSetup)
        {
            // Lookup uses an empty firmware, so only the model string drives the match.
            string modelName = string.Empty;
            var devSettings = this.GetDeviceSettings(devModelString, new CompleteFirmware(), identificatorSetup);
            // If no settings are found, the result is an empty string.
            if (devSettings != null)
            {
            	if (string.IsNullOrEmpty(devSettings.Devices_SpecialSpecifications))
                {
                    modelName = devSettings.Devices_ModelName;
                }
                else
                {
                    // Special specifications are appended with a hyphen, e.g. model "ABC" with
                    // specification "X" gives "ABC-X".
                    modelName = string.Format("{0}-{1}", devSettings.Devices_ModelName, devSettings.Devices_SpecialSpecifications);
                }
            }

            return modelName;
        }

        #endregion
        #endregion
    }
}
