namespace Omron.Drives.Core
{
#region Using Directives

using Omron.Common.Resources.Catalog;
using Omron.Common.Resources.I18N;

#endregion Using Directives

    /// <summary>
    /// It contains multitons for the setup groups ids related to the G5 linear motors setup.
    /// </summary>
    public static class G5LinearMotorSetupGroupsId
    {
        /// <summary>
        /// It contains the id related to the motor selection setup page.
        /// </summary>
        public const string GroupMotorSetupMotorSelection = "MotorSetup";

        /// <summary>
        /// It contains the id related to the manual settings group.
        /// </summary>
        public const string GroupMotorSetupManualSettings = "ManualSettings";
    }
}
