using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Defines a utility class that manages Inverter alarms on MX2 device.
    /// </summary>
    public class AlarmManagerInverterHMLII : AlarmManagerInverterH
    {
       /// <summary>
       /// Initializes a new instance of the <see cref="AlarmManagerInverterHMLII"/> class.
       /// </summary>
        /// <param name="device">
       /// Device associated whit alarm manager.
       /// </param>
       public AlarmManagerInverterHMLII(ICoreDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the alarm can be cleared. If true, a call to ClearAlarm method won't throw an exception.
        /// </summary>
        public override bool IsAlarmClearable
        {
            get
            {
                // This family also requires the drive to be idle before alarms can be cleared.
                return this.CoreDevice.IsOnline && this.CoreDevice.DeviceState == DeviceStateType.Idle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm history can be cleared in the device.
        /// </summary>
        public override bool IsHistoryClearable
        {
            get
            {
                var result = this.CoreDevice.IsOnline && this.CoreDevice.DeviceState == DeviceStateType.Idle;
                // No history clear is allowed while an alarm is active.
                result &= this.CurrentAlarm == null || this.CurrentAlarm.Value == 0;
                return result;
            }
        }

        /// <summary>
        /// Obtains the alarm MX 2 read.
        /// </summary>
        /// <returns>
        /// Alarm read from the device.
        /// </returns>
        protected override ICAAlarm ReadAlarmInverter()
        {
            Alarm readAlarm = null;

            try
            {
                if (this.CoreDevice.CommManager.IsOnline)
                {
                    if (!this.CoreDevice.CommManager.SupportsCommand(CommProviderCommand.ReadAlarms))
                    {
                        throw new UnsupportedCommandException(CommProviderCommand.ReadAlarms);
                    }

                    var listAlarms = this.FindParametersByRole("SERROR1");

                    // The same ReadAlarms command is sent for each parameter, so the alarm from
                    // the last one that succeeds is returned.
                    foreach (ICAParameter paramAlarm in listAlarms)
                    {
                        byte[] response = null;
                        try
                        {
                            response = this.CoreDevice.CommManager.SendCommand(CommProviderCommand.ReadAlarms, null);
                            readAlarm = this.GetAlarm(paramAlarm, response);
                        }
                        catch (CommProviderException comEx)
                        {
                            // A failure on one parameter is logged and the loop moves on to the
                            // next.
                            this.CoreDevice.Logger.LogError("AlarmManagerInverterHMLII", "Error Reading alarm " + paramAlarm.Index, comEx);
                        }
                        catch (ConnectionErrorException cex)
                        {
                            this.CoreDevice.Logger.LogError("AlarmManagerInverterHMLII", "An error in the connection was detected. Please check the drive's cables.", cex);
                        }
                    }
                }
            }
            catch (ConnectionErrorException cex)
            {
                throw cex;
            }
            catch (DriveNotFoundException dnfe)
            {
                throw dnfe;
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerInverterHMLII", "Error Reading alarms ", e);
            }
          
            // Returns null when offline or when no read succeeded.
            return readAlarm;
        }

        /// <summary>
        /// Performs a clear alarm.
        /// </summary>
        protected override void PerformClearAlarm()
        {
            try
            {
                if (!this.CoreDevice.CommManager.SupportsCommand(CommProviderCommand.ResetAlarms))
                {
                    throw new UnsupportedCommandException(CommProviderCommand.ResetAlarms);
                }

                this.CoreDevice.CommManager.SendCommand(CommProviderCommand.ResetAlarms, null);
            }
            catch (CommProviderException ex)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServo", "Error sending command " + CommProviderCommand.ResetAlarms.ToString(), ex);
            }
        }
    }
}
