namespace Omron.Drives.Discovery
{
   /// <summary>
   /// This class is the base class for the settings extraction strategies based on device identification by parameters.
   /// </summary>
   public abstract class SettingsProviderByParameters : DeviceSettingsProviderStrategy
   {
      #region Constructor
      /// <summary>
      /// Initializes a new instance of the SettingsProviderByParameters class.
      /// </summary>
      protected SettingsProviderByParameters()
      {
         // Parameter-based strategies fix their strategy type at construction so callers can tell
         // them apart from device-string strategies.
         this.Strategy = DeviceSettingsStrategyType.SeparateParameters;
      }
      #endregion  
   }
}
