using System;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Operations to create the communication manager of a device.
    /// </summary>
    public class CommManagerFactory
    {
        /// <summary>
        /// Created once by the static constructor, so every caller shares the same factory.
        /// </summary>
        private static CommManagerFactory instance;

        static CommManagerFactory()
        {
            instance = new CommManagerFactory();
        }

        /// <summary>
        /// Gets the current communication protocol factory
        /// </summary>
        public static CommManagerFactory Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Creates the communication manager for a device.
        /// </summary>
        /// <param name="device">Driver to be used.</param>
        /// <returns>Communication manager.</returns>
        public CommManager Create(ICoreDevice device)
        {
            // The device is only checked here; the manager is created without it.
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }
    
            CommManager commManager = new CommManager();

            return commManager;
        }
    }
}
