using System;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Implements the ECT parameter manager.
    /// </summary>
    public class ParameterManagerEct : ParameterManager
    {
        /// <summary>
        /// The role of the parameter used to commit the changed parameters.
        /// </summary>
        private const string CommitParameterRole = "DBL_SAVE_TO_EEPROM";

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterManagerEct"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public ParameterManagerEct(ICoreDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Commits the changed parameters.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The commit parameter cannot be found.
        /// </exception>
        public override void CommitParameters()
        {
            // The commit is a write of the parameter that carries this role, so a drive
            // description without it cannot save to non-volatile memory at all.
            ICAParameter commitParameter = this.FindParameterByRole(CommitParameterRole);
            if (commitParameter == null)
            {
                string message = string.Format(
                    "Cannot find the parameter with role '{0}' for the drive '{1} - FW {2}'. Cannot commit the cahnged parameters",
                    CommitParameterRole,
                    this.Device.CommManager.VendorModel,
                    this.Device.CommManager.VendorFirmware);
                // A missing role is a configuration problem and is thrown, unlike a failed write,
                // which is only reported below.
                throw new InvalidOperationException(message);
            }

            try
            {
                // If the found parameter is not a Parameter, the cast yields null and that null is
                // what gets written.
                this.Device.CommManager.WriteParameter(commitParameter as Parameter);
            }
            catch (Exception ex)
            {
                // Write failures are not rethrown; callers learn of them only through the
                // parameter error event.
                string message = string.Format(
                    "Error committing the changed parameters for the drive {0} - 0x{1}. {2}",
                    this.Device.Connection.Firmware.Model.Caption,
                    this.Device.Connection.Address.ToString("X2", CultureInfo.InvariantCulture),
                    ex.Message);
                // The drive model and its address in two-digit hex identify the failing drive in
                // the message.
                this.RaiseParameterError(message);
            }
        }
    }
}
