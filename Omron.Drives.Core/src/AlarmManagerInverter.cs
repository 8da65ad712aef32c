using System;
using System.Collections.Generic;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Inverter Alarm Manager.
    /// </summary>
    public class AlarmManagerInverter : AlarmManagerBase
    {
        /// <summary>
        /// Initializes a new instance of the AlarmManagerInverter class.
        /// </summary>
        /// <param name="device">To specify the device.</param>
        public AlarmManagerInverter(ICoreDevice device) : base(device)
        {
        }

        /// <summary>
        /// Gets current alarm, if any.
        /// </summary>
        /// <value><see cref="ICAAlarm" /> if there is an alarm, null otherwise.</value>
        public override ICAAlarm CurrentAlarm
        {
            // Errors other than connection or drive-not-found are logged inside ReadAlarmInverter,
            // so only those two reach here; if RaiseCommunicationError returns, the property
            // yields null.
            get
            {
                ICAAlarm ret = null;

                try
                {
                    ret = this.ReadAlarmInverter();
                }
                catch (ConnectionErrorException connectionError)
                {
                    // the Raise method will throw an exception if the device is offline
                    this.CoreDevice.CommManager.RaiseCommunicationError(connectionError);
                }
                catch (DriveNotFoundException driveError)
                {
                    // the Raise method will throw an exception if the device is offline
                    this.CoreDevice.CommManager.RaiseCommunicationError(driveError);
                }

                return ret;
            }
        }

        /// <summary>
        /// Updates the list of alarms in the trace.
        /// </summary>
        /// <exception cref="CAException">
        /// Thrown if the family type of the connected model is not inverter.
        /// </exception>
        public override void UpdateAlarmHistoryTrace()
        {
            // Family type Id 0 is taken as inverter; any other family is refused before the
            // collections are cleared, so their old contents stay in place.
            if (this.CoreDevice.Connection.Firmware.Model.Family.Type.Id != 0)
            {
                throw new CAException("This AlarmManager only supports inverters.");
            }

            // All four collections are emptied before reading, so a failed read leaves them empty
            // or partly filled rather than stale.
            this.AlarmConcurrency.Clear();
            this.AlarmLifeInfo.Clear();
            this.AlarmTrace.Clear();
            this.AlarmHistory.Clear();

            try
            {
                // This repeats the guard above and is always true at this point.
                if (this.CoreDevice.Connection.Firmware.Model.Family.Type.Id == 0)
                {
                    this.ReadAlarmData("ALARMHISTORY", this.AlarmHistory);
                    this.ReadAlarmData("ALARMTRACE", this.AlarmTrace);
                    // Concurrent warnings and concurrent alarms go into the same collection,
                    // warnings first.
                    this.ReadAlarmData("CONCURRENTWARN", this.AlarmConcurrency);
                    this.ReadAlarmData("CONCURRENTALM", this.AlarmConcurrency);
                    this.ReadAlarmData("ALARMLIFE", this.AlarmLifeInfo);
                }
            }
            catch (Exception ex)
            {
                // Any read failure stops the remaining reads; collections already filled keep
                // their entries and the error is only logged.
                this.CoreDevice.Logger.LogError(
                    "AlarmManagerInverter",
                    "Error Updating alarm history and trace data",
                    ex);
            }
        }

        /// <summary>
        /// Clear the alarm history.
        /// </summary>
        public override void ClearAlarmHistory()
        {
            this.ClearAlarmData("RESET_HISTORY");
        }

        /// <summary>
        /// Clear the alarm trace.
        /// </summary>
        public override void ClearAlarmTrace()
        {
            // Trace and history are cleared by the same reset, so clearing the trace also clears
            // the history.
            this.ClearAlarmHistory();
        }

        /// <summary>
        /// Executes the clear alarm command.
        /// </summary>
        protected override void PerformClearAlarm()
        {
            // A missing ResetAlarm command is logged, not thrown, so callers never see the
            // failure.
            const CommProviderCommand Command = CommProviderCommand.ResetAlarm;
            try
            {
                if (!this.CoreDevice.CommManager.SupportsCommand(Command))
                {
                    throw new UnsupportedCommandException(Command);
                }

                this.CoreDevice.CommManager.SendCommand(Command, null);
            }
            catch (Exception ex)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerInverter", "Error sending command " + Command, ex);
            }
        }

        /// <summary>
        /// Reads the Inverter alarm state variables, and identify the state.
        /// </summary>
        /// <returns><see cref="ICAAlarm" /> if there is an alarm, null otherwise.</returns>
        protected virtual ICAAlarm ReadAlarmInverter()
        {
            Alarm ret = null;

            const CommProviderCommand Command = CommProviderCommand.ResetAlarm;
            try
            {
                // When offline, nothing is read and null is returned.
                if (this.CoreDevice.IsOnline)
                {
                    // read state variables
                    Alarm alarm;

                    // Status variables are checked in priority order: SERROR1 to SERROR3, then
                    // SWARNINFO1 to SWARNINFO3; the first active one wins.
                    ret = this.ReadInverterAlarmStatus("SERROR1");

                    // ReadInverterAlarmStatus never returns null, so Type can be read without a
                    // null check.
                    if (ret.Type == AlarmType.None)
                    {
                        alarm = this.ReadInverterAlarmStatus("SERROR2");

                        // the rank and caption are loaded only when there's an error
                        // check the caption
                        if (alarm.Caption != null)
                        {
                            ret = alarm;
                        }
                    }

                    if (ret.Type == AlarmType.None)
                    {
                        alarm = this.ReadInverterAlarmStatus("SERROR3");

                        // the rank and caption are loaded only when there's an error
                        // check the caption
                        if (alarm.Caption != null)
                        {
                            ret = alarm;
                        }
                    }

                    if (ret.Type == AlarmType.None)
                    {
                        alarm = this.ReadInverterAlarmStatus("SWARNINFO1");

                        // the rank and caption are loaded only when there's an error
                        // check the caption
                        if (alarm.Caption != null)
                        {
                            ret = alarm;
                        }
                    }

                    if (ret.Type == AlarmType.None)
                    {
                        alarm = this.ReadInverterAlarmStatus("SWARNINFO2");

                        // the rank and caption are loaded only when there's an error
                        // check the caption
                        if (alarm.Caption != null)
                        {
                            ret = alarm;
                        }
                    }

                    if (ret.Type == AlarmType.None)
                    {
                        alarm = this.ReadInverterAlarmStatus("SWARNINFO3");

                        // the rank and caption are loaded only when there's an error
                        // check the caption
                        if (alarm.Caption != null)
                        {
                            ret = alarm;
                        }
                    }
                }
            }
            catch (OptionBoardException ex)
            {
                // An option board failure is reported as an alarm in its own right instead of
                // being logged.
                ret = GenerateOnlineCommandAlarm(ex);

                this.ResolveAlarm(ret);
            }
            catch (ConnectionErrorException conn)
            {
                // Connection and drive-not-found errors are rethrown so that CurrentAlarm can
                // raise them as communication errors; "throw conn" resets the stack trace.
                throw conn;
            }
            catch (DriveNotFoundException drvError)
            {
                throw drvError;
            }
            catch (Exception e)
            {
                // Any other error is logged and the latest result is returned, which may be null
                // if SERROR1 failed.
                this.CoreDevice.Logger.LogError("AlarmManagerInverter", "Error sending command " + Command, e);
            }

            return ret;
        }

        /// <summary>
        /// Checks the common alarm state variables, SERROR1, SERROR2, SERROR3 and if needed,
        /// reads the extensions.
        /// </summary>
        /// <param name="role">To specify the role.</param>
        /// <returns> <see cref="Alarm" /> object containing the result of reading the command.</returns>
        protected virtual Alarm ReadInverterAlarmStatus(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "role cannot be null.");
            }

            // variables
            Alarm res = new Alarm();

            // If the role has no parameter, an empty Alarm is returned and counts as "no alarm" to
            // the caller.
            ICAParameter param = this.FindParameterByRole(role);
            if (param != null)
            {
                try
                {
                    // calls network for read parameter
                    this.CoreDevice.CommManager.ReadParameter(param as Parameter, true);

                    // pass the stateVariable value to the result
                    res.Value = (long)param.DriveValue;

                    // find the index in the stateVariable inverter strings
                    this.GetAlarmIndex(res);

                    // Any value that differs from the parameter default counts as an alarm; the
                    // caption is cleared so that ResolveAlarm fills it in. The default is no alarm.
                    if (param.DefaultValue != param.DriveValue)
                    {
                        res.Type = AlarmType.Alarm;
                        res.Caption = null;
                    }
                    else
                    {
                        res.Type = AlarmType.NoAlarm;
                    }

                    // analyze and resolve the alarm
                    this.ResolveAlarm(res);
                }
                catch (ConnectionErrorException conn)
                {
                    throw conn;
                }
                catch (DriveNotFoundException drvError)
                {
                    throw drvError;
                }
                catch (OptionBoardException oe)
                {
                    // if any connectivity exception gets thrown, we leave.
                    this.CoreDevice.Logger.LogError(
                        "AlarmManagerInverter",
                        "Error reading parameter " + param.Index,
                        oe);
                }
                catch (Exception e)
                {
                    this.CoreDevice.Logger.LogError(
                        "AlarmManagerInverter",
                        "Error sending command " + CommProviderCommand.ResetAlarm,
                        e);
                }
            }

            // On logged errors the partly filled Alarm is still returned.
            return res;
        }

        /// <summary>
        /// Reads the specific role group data.
        /// </summary>
        /// <param name="role">Role whose get data to be clear.</param>
        private void ClearAlarmData(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "role cannot be null.");
            }

            // Only inverter families (type Id 0) may be cleared; others throw before any write.
            if (this.CoreDevice.Connection.Firmware.Model.Family.Type.Id != 0)
            {
                throw new CAException("This AlarmManager only supports inverters.");
            }

            ICAParameter param = this.FindParameterByRole(role);
            if (param == null)
            {
                // A missing reset parameter is a database configuration error and is thrown, not
                // logged.
                throw new InvalidOperationException(
                    "Could not find parameter with role " + role + ". Please contact the DB Administrator.");
            }

            var parameter = param as Parameter;

            try
            {
                // So that specific groups can initialize the correct value.
                double value = param.DefaultValue;
                param.CurrentValue = value;
                param.DriveValue = value;

                // The second argument of WriteParameter is passed as true here and in the write of
                // 0 below.
                this.CoreDevice.CommManager.WriteParameter(parameter, true);

                // Some parameters may have automatically set his value to 0,
                // (like Alarm History or Alarm list), if so, need to do nothing.
                // Otherwise, if it has never been modified, will be set to 0.
                param.CurrentValue = 0;
                // Both CurrentValue and DriveValue are set to 0 so the local model matches the
                // drive after the write.
                param.DriveValue = 0;

                // sync with drive
                this.CoreDevice.CommManager.WriteParameter(parameter, true);
            }
            catch (Exception ex)
            {
                // Write failures are logged only; the parameter may be left at its default rather
                // than 0.
                this.CoreDevice.Logger.LogError(
                    "AlarmManagerInverter",
                    "Error writing parameter " + parameter.Index,
                    ex);
            }
        }

        /// <summary>
        /// Reads the specific role group data.
        /// </summary>
        /// <param name="role">To specify the role.</param>
        /// <param name="result">To specify the result.</param>
        private void ReadAlarmData(string role, ICollection<ICAAlarm> result)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "role cannot be null.");
            }

            if (result == null)
            {
                throw new ArgumentNullException("result", "result cannot be null.");
            }

            // All parameters are read from the drive before any alarm is built, so values are
            // taken together; a read failure throws to the caller with nothing added.
            ICollection<ICAParameter> parameters = this.FindParametersByRole(role);
            foreach (var p in parameters)
            {
                this.CoreDevice.CommManager.ReadParameter(p as Parameter, true);
            }

            foreach (var p in parameters)
            {
                Alarm alm = new Alarm();
                alm.Index = p.Index;
                // DriveValue is truncated to long; the fractional part is dropped for the option
                // match and the hex caption.
                alm.Value = (long)p.DriveValue;

                alm.Unit = p.Unit;

                if (alm.Unit == "Hex")
                {
                    // Hex units are shown as at least four hex digits, e.g. 26 gives "001A".
                    alm.Caption = alm.Value.ToString("X4", CultureInfo.CurrentCulture);
                }
                else
                {
                    // Other units use the parameter precision, e.g. 12.345 with Precision 1 gives
                    // "12.3" in the current culture.
                    alm.Caption = p.DriveValue.ToString("F" + p.Precision, CultureInfo.CurrentCulture);
                }

                alm.Description = p.ShortDescription;

                foreach (var o in p.Options)
                {
                    // Only the first option that matches the value is appended to the caption.
                    if (alm.Value == o.Value)
                    {
                        alm.Caption += ": " + o.Caption;
                        break;
                    }
                }

                // if tested with OK and we didn't get the alarm information,
                // e.g. CANOPEN bus alarm, we supply the information generically
                if (alm.Caption == null)
                {
                    this.ResolveAlarm(alm);
                }

                result.Add(alm);
            }
        }
    }
}
