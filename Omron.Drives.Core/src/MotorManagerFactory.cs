/*
 * Picks the motor manager for a device from its firmware model family and connection protocol,
 * through one shared instance. Families R88D-KN and R88D-KT (by caption) and R88D-KN-L and
 * R88D-KN-SK (by code) get MotorManagerG5Nex over EtherCAT and MotorManagerG5 otherwise. Any other
 * family gets null, and callers must handle that.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Factory creating the motor manager matching a device
    /// </summary>
    public class MotorManagerFactory
    {
        public static MotorManagerFactory Instance
        {
            get
            {
                return instance;
            }
        }

        public ICAMotorManager Create(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentException("Cannot create an AutoTuneManager when the device is null", "device");
            }

            ICAMotorManager motorManager = null;
            if((device.Connection.Firmware.Model.Family.Caption == "R88D-KN") || (device.Connection.Firmware.Model.Family.Caption == "R88D-KT")
                || device.Connection.Firmware.Model.Family.Code == "R88D-KN-L"
                || device.Connection.Firmware.Model.Family.Code == "R88D-KN-SK")
            {
                if(device.Connection.Type == ProtocolType.EtherCAT)
                {
                    motorManager = new MotorManagerG5Nex (device);
                }else{
                    	motorManager = new MotorManagerG5 (device);
                }              
            }
            // The device logger is copied only when a manager was created, since there is nothing
            // to set on null.
            if (motorManager != null)
            {
                motorManager.Logger = device.Logger;
            }

            return motorManager;
        }
        /// <summary>
        /// Created when the class is first used, so Instance always returns this same object.
        /// </summary>
        private static MotorManagerFactory  instance = new MotorManagerFactory();
    }
}
