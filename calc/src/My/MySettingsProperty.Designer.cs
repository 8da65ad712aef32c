namespace calc.My {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MySettingsProperty {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::calc.My.MySettings Settings {
            get {
                return global::calc.My.MySettings.Default;
            }
        }
    }
}
