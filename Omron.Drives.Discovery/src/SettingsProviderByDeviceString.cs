namespace Omron.Drives.Discovery
{
   /// <summary>
   /// This class is the settings extraction strategy based on device identification by device string.
   /// </summary>
   public class SettingsProviderByDeviceString : DeviceSettingsProviderStrategy
   {
      #region Constructor
      /// <summary>
      /// Initializes a new instance of the SettingsProviderByDeviceString class.
      /// </summary>
      public SettingsProviderByDeviceString()
      {
         // Device-string strategies use the base firmware parser and the base GetSettings, which
         // returns null.
         this.Strategy = DeviceSettingsStrategyType.DeviceString;
      }
      #endregion  
   }
}
