using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Creates the manager of the parameter setup wizard for a drive.
    /// </summary>
    public static class ParameterSetupManagerFactory
    {
        /// <summary>
        /// Creates the parameter setup manager of a drive: the G5 manager, whose drive model
        /// DriveModelFactory picks from the drive's model.
        /// </summary>
        /// <param name="device">The drive.</param>
        /// <param name="baseWizard">The wizard control the pages are shown in.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="zoneId">The zone identifier.</param>
        /// <returns>The manager.</returns>
        public static ParameterSetupManager Create(ICADevice device, BaseWizard.BaseWizard baseWizard, int languageId, int zoneId)
        {
            return new G5ParameterSetupManager(device, baseWizard, languageId, zoneId);
        }
    }
}
