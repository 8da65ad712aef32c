/*
 * Reads the servo drive's current alarm, alarm history and concurrency values through the device's
 * comm manager, and clears alarms or history by sending comm-provider commands. The base class's
 * polling timer and alarm-detected handler read CurrentAlarm, which calls ReadAlarmServo to send
 * ReadAlarm once per parameter with role SFAULT1 and decode the reply with the base GetAlarm.
 * UpdateAlarmHistoryTrace empties the four collections the base class owns, then refills
 * AlarmHistory from the ReadAlarmHistory reply and AlarmConcurrency from the concurrency
 * parameters' current values, formatted by AddAlarmInfoParameter. ClearAlarmData sends both
 * clearing commands and logs any failure instead of passing it on.
 */
namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Omron.Common.DataModel;

    /// <summary>
    /// IAlarmManager Servo object.
    /// </summary>
    public class AlarmManagerServo : AlarmManagerBase
    {
        /// <summary>
        /// Role prefix of alarms concurrece of the servo driver.
        /// </summary>
        protected const string AlarmConcurrencyRole = "CONCURRENTALM";

        /// <summary>
        /// Role prefix of warnings concurrence of the servo driver.
        /// </summary>
        protected const string WarningConcurrencyRole = "CONCURRENTWARN";

        /// <summary>
        /// Prefix of alarm concurrency.
        /// </summary>
        protected const string AlarmConcurrencePrefix = "ALM_CONCURRENT_";

        /// <summary>
        /// Prefix of warnings concurrency.
        /// </summary>
        protected const string WarningConcurrencePrefix = "WARN_CONCURRENT_";

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServo"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServo(ICoreDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Gets the current alarm of the servo driver.
        /// </summary>
        public override ICAAlarm CurrentAlarm
        {
            get
            {
                // ReadAlarmServo rethrows only connection and drive-not-found errors; they are
                // reported here and null is returned, which the base OnAlarmDetected treats as
                // nothing to announce.
                ICAAlarm alarm = null;
                try
                {
                    alarm = this.ReadAlarmServo();
                }
                catch (ConnectionErrorException e)
                {
                    this.CoreDevice.CommManager.RaiseCommunicationError(e);
                }
                catch (DriveNotFoundException e)
                {
                    this.CoreDevice.CommManager.RaiseCommunicationError(e);
                }

                return alarm;
            }
        }

        /// <summary>
        /// Updates the Alarm History and Alarm Trace.
        /// </summary>
        public override void UpdateAlarmHistoryTrace()
        {
            // When offline, the lists are left as they were rather than emptied.
            if (!this.CoreDevice.CommManager.IsOnline)
            {
                return;
            }

            // All four lists are emptied first, but only AlarmHistory and AlarmConcurrency are
            // refilled below, so AlarmTrace and AlarmLifeInfo stay empty after this call.
            this.AlarmConcurrency.Clear();
            this.AlarmLifeInfo.Clear();
            this.AlarmTrace.Clear();
            this.AlarmHistory.Clear();

            try
            {
                this.ReadAlarmHistory();

                // True when any device parameter carries the CONCURRENTALM or CONCURRENTWARN role.
                if (this.HasConcurrencyInfo)
                {
                    this.ReadConcurrencyInfo();
                }
            }
            catch (Exception ex)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServo", "Error Updating alarm history and trace data", ex);
            }
        }

        /// <summary>
        /// Clears the alarm history.
        /// </summary>
        public override void ClearAlarmHistory()
        {
            this.ClearAlarmData(CommProviderCommand.DeleteAlarmHistory);
        }

        /// <summary>
        /// Clears the alarm trace.
        /// </summary>
        public override void ClearAlarmTrace()
        {
            // Trace and history share one clearing path, so this also sends DeleteAlarmHistory.
            this.ClearAlarmHistory();
        }

        /// <summary>
        /// Clears the alarm.
        /// </summary>
        protected override void PerformClearAlarm()
        {
            this.ClearAlarmData(CommProviderCommand.ClearAlarm);
        }

        /// <summary>
        /// Adds an ICAAlarm item to the given list. The ICAAlarm must contain informations gathered from the ICAParameter passed to the function.
        /// </summary>
        /// <param name="par">ICAParameter containing informatioons to Index, Description, Unit of the ICAAlarm.</param>
        /// <param name="value">Value of the Alarm to add.</param>
        /// <param name="listToAdd">ICAAlarm list to add the ICAAlarm item to.</param>
        /// <param name="occurrenceTime">Occurrence time of the alarm (milliseconds).</param>
        internal virtual void AddAlarmInfoParameter(Parameter par, int value, ICollection<ICAAlarm> listToAdd, int occurrenceTime)
        {
            // The caption is built in two steps: first any option whose value matches, then a
            // formatted value that replaces or prefixes it.
            Alarm alarm = new Alarm();
            alarm.Value = value;
            alarm.Index = par.Index.ToString();
            alarm.Description = par.ShortDescription;
            foreach (ICAOption option in par.Options)
            {
                if (option.Value == alarm.Value)
                {
                    alarm.Caption = option.Caption;
                    break;
                }
            }

            alarm.Unit = par.Unit;
            alarm.Occurrence = occurrenceTime;

            // Bit parameters drop the option caption, giving "OFF" for 0 and "ON" for anything
            // else.
            if (par.Format == ParameterFormat.Bit)
            {
                alarm.Caption = value == 0 ? "OFF" : "ON";
            }
            else if (alarm.Unit == "Hex")
            {
                // Hex units print four hex digits, e.g. value 26 with option caption "Overload"
                // gives "001A: Overload", or just "001A" with no matching option.
                alarm.Caption = string.IsNullOrEmpty(alarm.Caption) ? alarm.Value.ToString("X4", CultureInfo.CurrentCulture) : alarm.Value.ToString("X4", CultureInfo.CurrentCulture) + ": " + alarm.Caption;
            }
            else
            {
                // Other formats print fixed-point with the parameter's precision in the current
                // culture, e.g. value 5 with precision 2 gives "5.00".
                alarm.Caption = string.IsNullOrEmpty(alarm.Caption) ? alarm.Value.ToString("F" + par.Precision, CultureInfo.CurrentCulture) : alarm.Value.ToString("F" + par.Precision, CultureInfo.CurrentCulture) + ": " + alarm.Caption;
            }

            listToAdd.Add(alarm);
        }

        /// <summary>
        /// Gets the alarms history.
        /// </summary>
        protected virtual void ReadAlarmHistory()
        {
            // One ReadAlarmHistory command is sent per SFAULT1 parameter, and each reply's entries
            // are appended, so several such parameters add the history more than once.
            ICollection<ICAParameter> faultHistories = this.FindParametersByRole("SFAULT1");
            foreach (ICAParameter parameter in faultHistories)
            {
                byte[] historyArray = null;
                try
                {
                    // A failed read is logged and leaves historyArray null, so this parameter adds
                    // nothing and the loop goes on.
                    historyArray = this.CoreDevice.CommManager.SendCommand(CommProviderCommand.ReadAlarmHistory, null);
                }
                catch (Exception ex)
                {
                    this.CoreDevice.Logger.LogError("AlarmManagerServo", "Error reading alarm history", ex);
                }

                if (historyArray != null)
                {
                    for (int i = 0; i < historyArray.Length; i++)
                    {
                        Alarm tmpAlarm = new Alarm();
                        // Each reply byte is one history entry, so values range from 0 to 255.
                        tmpAlarm.Value = historyArray[i];
                        // The index is the byte's position in two hex digits, e.g. position 10
                        // gives "Fn000.0A".
                        tmpAlarm.Index = "Fn000." + i.ToString("X2", CultureInfo.InvariantCulture);
                        tmpAlarm.Description = parameter.ShortDescription;

                        // Caption stays null when no option value matches the byte.
                        foreach (ICAOption option in parameter.Options)
                        {
                            if (option.Value == tmpAlarm.Value)
                            {
                                tmpAlarm.Caption = option.Caption;
                                break;
                            }
                        }

                        this.AlarmHistory.Add(tmpAlarm);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the ClassAlarmServo instance's Concurrency collection.
        /// </summary>
        protected virtual void ReadConcurrencyInfo()
        {
            /* ALARMs */
            List<ICAParameter> parameters = new List<ICAParameter>();
            // Alarm parameters are added before warning parameters, which fixes their order in
            // AlarmConcurrency.
            parameters.AddRange(this.FindParametersByRole(AlarmConcurrencyRole));

            /* WARNINGs */
            parameters.AddRange(this.FindParametersByRole(WarningConcurrencyRole));

            foreach (ICAParameter parameter in parameters)
            {
                // Concurrency entries come from each parameter's current value with no fresh read
                // here, and their occurrence time is 0.
                this.AddAlarmInfoParameter(parameter as Parameter, (int)parameter.CurrentValue, this.AlarmConcurrency, 0);
            }
        }

        /// <summary>
        /// Executes a command via the protocol classes in the middleware.
        /// </summary>
        /// <param name="cmd">A ClassProtocol command.</param>
        private void ClearAlarmData(CommProviderCommand cmd)
        {
            // Only the two clearing commands are accepted; any other throws ArgumentException
            // outside the try, so that error does reach the caller.
            switch (cmd)
            {
                case CommProviderCommand.ClearAlarm:
                case CommProviderCommand.DeleteAlarmHistory:
                    try
                    {
                        // An unsupported command throws inside the try, so it is only logged like
                        // a send failure.
                        if (!this.CoreDevice.CommManager.SupportsCommand(cmd))
                        {
                            throw new UnsupportedCommandException(cmd);
                        }

                        this.CoreDevice.CommManager.SendCommand(cmd, null);
                    }
                    catch (Exception ex)
                    {
                        this.CoreDevice.Logger.LogError("AlarmManagerServo", "Error sending command " + cmd.ToString(), ex);
                    }

                    break;

                default:
                    throw new System.ArgumentException("Only ClearAlarm and ClearAlarmHistory are supported as parameters.", "cmd");
            }
        }

        /// <summary>
        /// Gets the Current alarm.
        /// </summary>
        /// <returns>An ICAAlarm object.</returns>
        private ICAAlarm ReadAlarmServo()
        {
            Alarm alarm = null;

            try
            {
                if (this.CoreDevice.CommManager.IsOnline)
                {
                    // This exception is handled by the catches below, where it ends in the general
                    // log-and-return path.
                    if (!this.CoreDevice.CommManager.SupportsCommand(CommProviderCommand.ReadAlarm))
                    {
                        throw new UnsupportedCommandException(CommProviderCommand.ReadAlarm);
                    }

                    ICollection<ICAParameter> faultHistories = this.FindParametersByRole("SFAULT1");
                    // Every SFAULT1 parameter sends its own ReadAlarm, and the last one that
                    // decodes wins; with no such parameter the result is null.
                    foreach (ICAParameter parameter in faultHistories)
                    {
                        byte[] alarmArray = null;

                        try
                        {
                            alarmArray = this.CoreDevice.CommManager.SendCommand(CommProviderCommand.ReadAlarm, null);
                            // GetAlarm takes the first reply byte as the value, indexes it as "A."
                            // plus hex (0x41 gives "A.41"), and marks it NoAlarm when the value
                            // equals the parameter's default value.
                            alarm = this.GetAlarm(parameter, alarmArray);
                        }
                        catch (CommProviderException e)
                        {
                            // A comm error for one parameter is logged and the loop continues,
                            // keeping any alarm decoded earlier.
                            this.CoreDevice.Logger.LogError("AlarmManagerServo", "An error in the connection was detected. Please check the drive's cables.", e);
                        }
                    }
                }
            }
            catch (OptionBoardException ex)
            {
                // An option-board error becomes an UndefinedAlarm whose value is the board's error
                // code.
                alarm = AlarmManagerBase.GenerateOnlineCommandAlarm(ex);
                this.CoreDevice.Logger.LogError("AlarmManagerServo", string.Format("Option Board error detected: {0}", alarm.Caption), ex);
                // ResolveAlarm looks for a caption in the options of the fault, error and warning
                // role parameters, falling back to "Alarm [unknown]".
                this.ResolveAlarm(alarm);
            }
            catch (ConnectionErrorException e)
            {
                // These two are rethrown so the CurrentAlarm getter can raise a communication
                // error for them.
                throw e;
            }
            catch (DriveNotFoundException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and the method returns whatever alarm had been
                // decoded so far, possibly null.
                this.CoreDevice.Logger.LogError("AlarmManagerServo", "Error Reading alarms ", ex);
            }

            return alarm;
        }
    }
}
