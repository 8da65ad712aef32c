namespace Omron.Drives.Core
{
#region Using Directives

using Omron.Common.Resources.Catalog;
using Omron.Common.Resources.I18N;

#endregion Using Directives

    /// <summary>
    /// It contains multitons for the setup pages ids related to the G5 linear motors setup.
    /// </summary>
    public static class G5LinearMotorSetupPagesId
    {
        /// <summary>
        /// It contains the id related to the motor selection setup page.
        /// </summary>
        public const string PageG5LinearMotorSetupMotorSelection = "G5MotorSelection";

        /// <summary>
        /// It contains the id related to the encoder type setup page.
        /// </summary>
        public const string PageG5LinearMotorSetupEncoder = "G5Encoder";

        /// <summary>
        /// It contains the id related to the commutation signal setup page.
        /// </summary>
        public const string PageG5LinearMotorSetupCommutationSignal = "G5CommutationSignal";

        /// <summary>
        /// It contains the id related to the summary setup page.
        /// </summary>
        public const string PageG5LinearMotorSetupSummary = "G5Summary";

        /// <summary>
        /// It contains the id related to the manual setup page.
        /// </summary>
        public const string PageG5LinearMotorSetupManualSettings = "G5ManualSettings";
    }
}
