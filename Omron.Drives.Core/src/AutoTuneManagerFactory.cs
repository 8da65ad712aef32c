using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Defines an Auto tune manager factory to operate with.
    /// </summary>
    public class AutoTuneManagerFactory
    {
        private static AutoTuneManagerFactory instance = new AutoTuneManagerFactory();

        /// <summary>
        /// Gets the singleton instance of the Factory.
        /// </summary>
        public static AutoTuneManagerFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Creates an instance of an Auto tune manager for the provided device.
        /// </summary>
        /// <param name="device">
        /// CoreDevice to create the auto tune manager for
        /// </param>
        /// <returns>
        /// <see cref="ICAAutoTuneManager"/>  created
        /// </returns>
        public ICAAutoTuneManager Create(ICoreDevice device)
        {
            if (device == null)
            {
                throw new System.ArgumentException("Cannot create an AutoTuneManager when the device is null", "device");
            }

            ICAAutoTuneManager autoTuneManager = null;
            // Only these four family codes get an auto tune manager; any other device gets null.
            if (device.Connection.Firmware.Model.Family.Code == "R88D-KN" || device.Connection.Firmware.Model.Family.Code == "R88D-KN-L" || device.Connection.Firmware.Model.Family.Code == "R88D-KT-L" || device.Connection.Firmware.Model.Family.Code == "R88D-KN-SK")
            {
                // Ethernet connections use the Nex variant; every other connection type uses the
                // base G5 manager.
                if (device.Connection.Type == ProtocolType.GeneralEthernet)
                {
                    autoTuneManager = new AutoTuneManagerG5Nex(device);
                }
                else
                {
                    autoTuneManager = new AutoTuneManagerG5(device);
                }
            }

            if (autoTuneManager != null)
            {
                // The device logger is set on the manager after it is built, so it is null during
                // construction.
                autoTuneManager.Logger = device.Logger;
            }

            return autoTuneManager;
        }
    }
}
