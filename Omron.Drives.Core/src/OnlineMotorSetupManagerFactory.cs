/*
 * Picks an online motor setup manager for a device through one lazily created shared factory
 * instance. Create returns the linear-drive manager only when the firmware model family code
 * matches the constant and the firmware caption equals "1.1x"; any other device yields null.
 */
using Omron.Common.DataModel;
using Omron.Drives.Core.OnlineMotorSetupManagers;

namespace Omron.Drives.Core {
    public class OnlineMotorSetupManagerFactory {
        private const string DEVICENAMESR88DKNL = "R88D-KN-L";

        private static OnlineMotorSetupManagerFactory instance;

        private OnlineMotorSetupManagerFactory() {
        }

        public static OnlineMotorSetupManagerFactory Instance {
            get {
                // Built on first access and reused by every later call.
                if (instance == null) {
                    instance = new OnlineMotorSetupManagerFactory();
                }

                return instance;
            }
        }

        public ICAOnlineMotorSetupManager Create(Device device) {

            if (device == null) {
                throw new System.ArgumentException("Cannot create an MotorSetupManager when the device is null", "device");
            }

            ICAOnlineMotorSetupManager setupManager = null;
            // Both checks must hold, and the caption is read only once the family code matches.
            if (device.Connection.Firmware.Model.Family.Code == DEVICENAMESR88DKNL && IsKNECTLinear11X(device)) {
                setupManager = new Drives.Core.OnlineMotorSetupManagers.G5LOnlineMotorSetupManager(device);
            }

            // Null means no manager fits this device, so callers must check for it.
            return setupManager;
        }

        private static bool IsKNECTLinear11X(Device device) {
            // String equality here is exact and case-sensitive, so "1.1X" would not match.
            return device.Connection.Firmware.Caption.Equals("1.1x");
        }
    }
}
