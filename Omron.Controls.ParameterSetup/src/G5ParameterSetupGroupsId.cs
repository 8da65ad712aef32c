using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Group IDs supported by G5 Series parameter setup wizard.
    /// </summary>
    public static class G5ParameterSetupGroupsId
    {
        /// <summary>
        /// The string resource of group caption "ParameterSetup".
        /// </summary>
        public static string GroupParameterSetup = StringResources.ParameterSetup_Text_WizardPageGroup_ParameterSetup;
    }
}
