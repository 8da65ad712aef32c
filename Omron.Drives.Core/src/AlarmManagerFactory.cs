/*
 * Picks the alarm manager class for a device by walking its connection's firmware model family
 * and, for some families, the connection protocol and firmware caption. One shared instance is
 * built by the static constructor and exposed through Instance. Create keeps nothing between
 * calls, so each call builds a new manager around the given device. The checks run in a fixed
 * order: family type id zero first, then the KN/KT family codes, then the complex-servo codes.
 * Anything left falls to the plain servo manager.
 */
using System;
using Omron.Drives.Discovery;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// This class manages the instances of AlarmManager
    /// </summary>
    public class AlarmManagerFactory
    {
        //Singleton instance
        private static AlarmManagerFactory instance;

        /// <summary>
        /// Runs once, before the first use of the class, so Instance is never null when read.
        /// </summary>
        static AlarmManagerFactory()
        {
            instance = new AlarmManagerFactory();
        }

        /// <summary>
        /// Private, so callers can only reach the one instance held in the static field.
        /// </summary>
        private AlarmManagerFactory()
        {
        }

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static AlarmManagerFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Creates an alarm manager instance providing a device.
        /// </summary>
        /// <param name="device">The device</param>
        /// <returns>The alarm manager instance.</returns>
        public ICAAlarmManager Create(ICoreDevice device)
        {
            // Only the device itself is tested here; Connection, Firmware, Model and Family are
            // dereferenced further down without checks, so a null anywhere in that chain throws
            // NullReferenceException.
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            ICAAlarmManager manager = null;



            // A family type id of zero routes to the inverter managers whatever the family code
            // is. Inside this branch codes are compared by exact, case-sensitive equality, so an
            // unlisted code falls to the generic inverter manager.
            if (device.Connection.Firmware.Model.Family.Type.Id == 0)
            {
                if ((device.Connection.Firmware.Model.Family.Code == "V1000") || (device.Connection.Firmware.Model.Family.Code == "A1000"))
                {
                    manager = new AlarmManagerInverter9th(device);
                }
                else if (device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESV7)
                {
                    manager = new AlarmManagerInverterV7(device); 
                }

                else if ((device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMES3G3MX2) ||
                       (device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMES3G3RX))
                {
                    // For these two inverter families the protocol decides: the two Umac protocols
                    // get the HMLII variant, and every other protocol gets the H variant.
                    if ((device.Connection.Type == ProtocolType.Umac_UsbSerial) ||
                         (device.Connection.Type == ProtocolType.Umac_Inverter_Tcp_MPI))
                    {
                        manager = new AlarmManagerInverterHMLII(device);
                    }
                    else
                    {
                        manager = new AlarmManagerInverterH(device);
                    }
                }

                else
                {
                    manager = new AlarmManagerInverter(device);
                }
            }

            else if ((device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESR88DKN) ||
                      (device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESR88DKNL) ||
                      (device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESR88DKT) ||
                      (device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESR88DKNSK))
            {
                // For the KN and KT families, a connection type with no matching branch leaves
                // manager null, and Create returns null.
                // EtherCat goes through the same FINS tunnel as EtherCat_Tcp_MPI, so it gets the same manager.
                if (device.Connection.Type == ProtocolType.EtherCat_Tcp_MPI || device.Connection.Type == ProtocolType.EtherCat)
                {
                    // NGJ KN or 3d code
                    if (IsAG53dOrLinear(device))
                    {
                        manager = new AlarmManagerServoTj2Kn3d(device);
                    }
                    else
                    {
                        // Other EtherCAT KN e.g.  NGJ005013 etc.
                        // same behavior as NGE in Server
                        manager = new AlarmManagerServoEtc(device);
                    }
                }
                else if ((device.Connection.Type == ProtocolType.Umac_Tcp_MPI) ||
                          (device.Connection.Type == ProtocolType.Servo_Ethernet_MPI))
                {
                    manager = new AlarmManagerServoKNMLII(device);
                }
                else if (device.Connection.Type == ProtocolType.EtherCat_Tcp_Singlecast)
                {
                    // Mirrors the TCP branch above, using the same firmware test but the NEX
                    // manager variants.
                    if (IsAG53dOrLinear(device))
                    {
                        manager = new AlarmManagerServoNEXKn3d(device);
                    }
                    else
                    {
                        // Other EtherCAT KN e.g.  NGJ005013 etc.
                        manager = new AlarmManagerServoNEXEtc(device);
                    }
                }
                else if (device.Connection.Type == ProtocolType.EtherCat_G5ControlDevice_Direct)
                {
                    manager = new AlarmManagerServoG5Direct(device);
                }
                else if (device.Connection.Type == ProtocolType.Servo_FINS_SPI)
                {
                    manager = new AlarmManagerServoSPI(device);
                }
            }

            else if (device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESSGDS 
                  || device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESSGDV 
                  || device.Connection.Firmware.Model.Family.Code == CoreConstants.DEVICENAMESSJDE 
                  || device.Connection.Firmware.Model.Family.Code.Contains(CoreConstants.DEVICENAMESR7D))
            {
                // The R7D test uses Contains rather than equality, so any code holding that
                // substring, such as the R7D-AP or R7D-BP constants, lands here. It is reached
                // only when the KN/KT test did not match.
                manager = new AlarmManagerServoComplex(device);
            }

            else
            {
                // Fallback for every family code not matched above, whatever its protocol.
                manager = new AlarmManagerServo(device);
            }

            return manager;
        }

        /// <summary>
        /// Returns true when the firmware caption is 2.1x for any family, or 1.0x or 1.1x for the
        /// KN-L family code, or 1.0x for the KN-SK family code. Captions and codes are exact string
        /// matches, so KN-L with caption 1.2x returns false.
        /// </summary>
        private bool IsAG53dOrLinear(ICoreDevice device)
        {
            if (device.Connection.Firmware.Caption == "2.1x")
            {
                // NGJ130103051711 
                return true;
            }
            else if ((device.Connection.Firmware.Model.Family.Code == "R88D-KN-L") &&
                     ((device.Connection.Firmware.Caption == "1.0x") ||
                      (device.Connection.Firmware.Caption == "1.1x")))
            {
                // NGJ220014051820
                // NGJ220016051820
                return true;
            }
            else if ((device.Connection.Firmware.Model.Family.Code == "R88D-KN-SK") &&
                       (device.Connection.Firmware.Caption == "1.0x"))
            {
                // NGJ190011051813
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
