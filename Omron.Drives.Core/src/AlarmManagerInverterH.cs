using System;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Defines a utility class that manages Inverter alarms.
    /// </summary>
    public class AlarmManagerInverterH : AlarmManagerInverter
    {
        private const long ClearHistoryParameterValue = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerInverterH"/> class.
        /// </summary>
        /// <param name="device">
        /// Device associated whit alarm manager.
        /// </param>
        public AlarmManagerInverterH(ICoreDevice device)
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
                return this.CoreDevice.IsOnline;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm history can be cleared in the device.
        /// </summary>
        public override bool IsHistoryClearable
        {
            get
            {
                if (!this.CoreDevice.IsOnline)
                {
                    return false;
                }

                // History can only be cleared while there is no active alarm, that is, with no
                // current alarm or a current value of 0.
                if (this.CurrentAlarm != null && this.CurrentAlarm.Value != 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm trace can be cleared in the device.
        /// </summary>
        public override bool IsTraceClearable
        {
            get { return false; }
        }

        /// <summary>
        /// Clears the alarm history.
        /// </summary>
        public override void ClearAlarmHistory()
        {
            if (!this.CoreDevice.CommManager.SupportsCommand(CommProviderCommand.ClearAlarmHistory))
            {
                throw new UnsupportedCommandException(CommProviderCommand.ClearAlarmHistory);
            }

            try
            {
                ICAParameter clearHistoryParameter = this.FindParameterByRole("INITIALIZATION_MODE2");
                ICAParameter executeParameter = this.FindParameterByRole("INITIALIZATION_RUN");

                if (clearHistoryParameter == null || executeParameter == null)
                {
                    throw new CommProviderException("Error sending command " + CommProviderCommand.ClearAlarmHistory.ToString() + ". Parameter roles INITIALIZATION_MODE2 and INITIALIZATION_RUN not found.");
                }

                // The mode parameter is written first and the run parameter second; the run write
                // is what starts the clear. Errors are logged and not thrown.
                this.CoreDevice.CommManager.WriteParameter((Parameter)clearHistoryParameter, ClearHistoryParameterValue);
                this.CoreDevice.CommManager.WriteParameter((Parameter)executeParameter, ClearHistoryParameterValue);
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerInverterH", "Error clearing alarm history", e);
            }
        }

        /// <summary>
        /// Obtains the alarm read from online inverter.
        /// </summary>
        /// <returns>
        /// Alarm read from device.
        /// </returns>
        protected override ICAAlarm ReadAlarmInverter()
        {
            Alarm alarmActive = null, readAlarm = null;

            try
            {
                // Alarm sources are checked in priority order: fault 1, then fault 2, then
                // warning. A later source is only used if it has a caption.
                alarmActive = this.ReadInverterAlarmStatus("SFAULT1");

                if (alarmActive.Type == AlarmType.None)
                {
                    readAlarm = this.ReadInverterAlarmStatus("SFAULT2");
                    if (readAlarm.Caption != null)
                    {
                        alarmActive = readAlarm;
                    }
                }

                if (alarmActive.Type == AlarmType.None)
                {
                    readAlarm = this.ReadInverterAlarmStatus("SWARN");
                    if (readAlarm.Caption != null)
                    {
                        alarmActive = readAlarm;
                    }
                }

                if (alarmActive.Type != AlarmType.None)
                {
                    // When an alarm is active, the base reader's result is preferred, and the
                    // status-based alarm is only a fallback when it returns null.
                    var scriptAlarm = base.ReadAlarmInverter();

                    if (scriptAlarm != null)
                    {
                        return scriptAlarm;
                    }
                }
            }
            catch (OptionBoardException optionEx)
            {
                alarmActive = AlarmManagerBase.GenerateOnlineCommandAlarm(optionEx);
                this.ResolveAlarm(alarmActive);
            }
            catch (ConnectionErrorException cex)
            {
                // Connection and drive-not-found errors are passed to the caller, while other
                // failures are only logged.
                throw cex;
            }
            catch (DriveNotFoundException dnfe)
            {
                throw dnfe;
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerInverterH", "Error reading alarms", e);
            }

            return alarmActive;
        }

        /// <summary>
        /// Obtains the alarm index that corresponds to the particular alarm.
        /// </summary>
        /// <param name="alarm">
        /// Alarm that has to index.
        /// </param>
        protected override void GetAlarmIndex(Alarm alarm)
        {
            if (alarm == null)
            {
                throw new ArgumentException("The alarm  must be not Null and his property 'Value' must be not Null", "alarm");
            }

            // Alarm value 5 gives the index "A.5".
            alarm.Index = "A." + alarm.Value.ToString();
        }

        /// <summary>
        /// Performs the clear alarm on the object.
        /// </summary>
        protected override void PerformClearAlarm()
        {
            ICAParameter paramReset = null;
            // Throws unless the reset command is supported and the RESET_ALARMS parameter exists;
            // the assignment inside the condition keeps that parameter for the write.
            if (!this.CoreDevice.CommManager.SupportsCommand(CommProviderCommand.ResetAlarms) || (paramReset = this.FindParameterByRole("RESET_ALARMS")) == null)
            {
                throw new UnsupportedCommandException(CommProviderCommand.ResetAlarms);
            }

            try
            {
                this.CoreDevice.CommManager.WriteParameter(paramReset as Parameter, true);
                // The alarm is read again after the reset; an alarm that is still active is logged
                // as a failed reset.
                ICAAlarm readAlarm = this.ReadAlarmInverter();

                if (readAlarm != null && readAlarm.Type != AlarmType.None)
                {
                    throw new CommProviderException("Error sending command " + CommProviderCommand.ResetAlarms.ToString());
                }
            }
            catch (CommProviderException e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerInverterH", "Error clearing alarms", e);
            }
        }
    }
}
