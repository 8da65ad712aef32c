namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Contains the type names of pages supported by G5 Series parameter setup wizard.
    /// </summary>
    public static class G5ParameterSetupPagesId
    {
        /// <summary>
        /// Basic Settings Page
        /// </summary>
        public const string BasicSettingsPage = "BasicSettingsPage";

        /// <summary>
        /// 回転方向設定ページ
        /// </summary>
        public const string RotationSettingsPage = "RotationSettingsPage";

        /// <summary>
        /// Input Signal Settings Page
        /// </summary>
        public const string InputSignalSettingsPage = "InputSignalSettingsPage";

        /// <summary>
        /// Output Signal Settings Page
        /// </summary>
        public const string OutputSignalSettingsPage = "OutputSignalSettingsPage";

        /// <summary>
        /// パラメータ送信ページ
        /// </summary>
        public const string FinishPage = "FinishPage";
    }
}
