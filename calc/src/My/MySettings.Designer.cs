namespace calc.My {
    /// <summary>
    ///   The VB My.Settings class of this assembly; the assembly keeps no settings of its own.
    /// </summary>
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase {
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        
        public static MySettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
