using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    public class MotorSetupManagerFactory
    {
        #region Member Variables

        private static MotorSetupManagerFactory instance = new MotorSetupManagerFactory();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance of MotorSetupManagerFactory
        /// </summary>
        public static MotorSetupManagerFactory Instance { get { return instance; } }
        #endregion
        #region Methods

        /// <summary>
        /// Creates the motor setup manager for the device, or returns null if the device has none.
        /// </summary>
        public ICAMotorSetupManager Create(ICADevice device)
        {
            // The null device is reported as an ArgumentException, not as an
            // ArgumentNullException.
            if (device == null)
            {
                throw new ArgumentException("Cannot create an MotorSetupManager when the device is null", "device");
            }

            ICAMotorSetupManager motorManager = null;

            // Only linear-motor KN drives have a motor setup manager; every other family gets
            // null.
            if (device.Connection.Firmware.Model.Family.Code == "R88D-KN-L")
            {
                motorManager = new G5LinearMotorManager(device);
            }

            return motorManager;
        }
        #endregion
    }
}
