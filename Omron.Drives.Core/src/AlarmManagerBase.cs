namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Threading;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// Abstract base class for AlarmManager classes.
    /// </summary>
    public abstract class AlarmManagerBase : IAlarmManager, ICAAlarmManager, IDisposable
    {
        /// <summary>
        /// Timeout for the check alarm clear.
        /// </summary>
        private const int MonitorTimeOut = 3000;

        /// <summary>
        /// The last alarm received.
        /// </summary>
        private ICAAlarm lastAlarmReceived;

        /// <summary>
        /// Timer.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Alarm changed handler.
        /// </summary>
        private EventHandler alarmChanged;

        /// <summary>
        /// Device property.
        /// </summary>
        private ICoreDevice device;

        /// <summary>
        /// Instance of an List of protected type ICAAlarm named 'alarmHistory'.
        /// </summary>
        private List<ICAAlarm> alarmHistory = new List<ICAAlarm>();

        /// <summary>
        /// Instance of an List of protected type ICAAlarm named 'alarmTrace'.
        /// </summary>
        private List<ICAAlarm> alarmTrace = new List<ICAAlarm>();

        /// <summary>
        /// Instance of an List of protected type ICAAlarm named 'alarmConcurrency'.
        /// </summary>
        private List<ICAAlarm> alarmConcurrency = new List<ICAAlarm>();

        /// <summary>
        /// Instance of an List of protected type ICAAlarm named 'alarmLifeInfo'.
        /// </summary>
        private List<ICAAlarm> alarmLifeInfo = new List<ICAAlarm>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerBase" /> class.
        /// </summary>
        /// <param name="device">Device.</param>
        protected AlarmManagerBase(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            this.ShowAlarmTraceWithUnits = false;
            this.device = device;

            // Monitoring starts disabled for the EtherNet/IP connection types listed here and
            // enabled for every other type. When it is disabled, going online never starts the
            // polling timer.
            if (this.device.Connection.Type == ProtocolType.EIP || this.device.Connection.Type == ProtocolType.EIPClass1 || this.device.Connection.Type == ProtocolType.EIPUsbNative || this.device.Connection.Type == ProtocolType.EIPUsbRJ)
            {
                this.IsMonitoringEnabled = false;
            }
            else
            {
                this.IsMonitoringEnabled = true;
            }

            // The timer is created here but not started. It is only switched on by the IsOnline
            // change handler, so no poll runs before the device reports being online.
            this.timer = new Timer();
            // The poll period reuses MonitorTimeOut (3000 ms), the same value ClearAlarm waits
            // after sending the clear command.
            this.timer.Interval = MonitorTimeOut;
            this.timer.Elapsed += this.OnTimerElapsed;

            // Both the comm manager's AlarmDetected event and the timer end up in OnAlarmDetected.
            // Either source can therefore raise AlarmChanged.
            this.device.CommManager.AlarmDetected += this.OnAlarmDetected;

            // if DeviceState is changed to offline, timer must be shut off before plug-in close device
            this.device.CommManager.PropertyChanged += this.OnCommManagerPropertyChanged;
            // PropertyChanging stops the timer before IsOnline changes, and PropertyChanged starts
            // it again once IsOnline is true. Without this, a poll could hit a device that is in
            // the middle of going offline.
            this.device.CommManager.PropertyChanging += this.OnCommManagerPropertyChanging;
        }

        /// <summary>
        /// Occurs when the alarm changes.
        /// </summary>
        public event EventHandler AlarmChanged
        {
            add
            {
                // This is a lock-free add. The handler is combined into the current delegate, and
                // the swap is retried if another thread replaced alarmChanged between the read and
                // the CompareExchange.
                EventHandler handler = this.alarmChanged;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.alarmChanged, handler3, handler2);
                }
                while (handler != handler2);
            }

            remove
            {
                // This is the lock-free remove, with the same retry rule as add. Removing a
                // handler that was never added leaves the delegate unchanged.
                EventHandler handler = this.alarmChanged;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.alarmChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Gets the current alarm.
        /// </summary>
        public abstract ICAAlarm CurrentAlarm { get; }

        /// <summary>
        /// Gets or sets a value indicating whether alarm trace must show the ICAParameter Unit.
        /// </summary>
        /// <value>
        /// A value indicating whether alarm trace must show the ICAParameter Unit.
        /// </value>
        public virtual bool ShowAlarmTraceWithUnits { get; set; }

        /// <summary>
        /// Gets a collection of 'ICAAlarm' objects in the device history of alarms.
        /// </summary>
        public ICollection<ICAAlarm> AlarmHistory
        {
            get { return this.alarmHistory; }
        }

        /// <summary>
        /// Gets a collection of <see cref="ICAAlarm"/> objects in the device trace of alarms.
        /// </summary>
        public ICollection<ICAAlarm> AlarmTrace
        {
            get { return this.alarmTrace; }
        }

        /// <summary>
        /// Gets a collection of 'ICAAlarm' concurrency information from the device.
        /// </summary>
        public ICollection<ICAAlarm> AlarmConcurrency
        {
            get { return this.alarmConcurrency; }
        }

        /// <summary>
        /// Gets a collection of <see cref="ICAAlarm"/> alarm life information objects.
        /// </summary>
        public ICollection<ICAAlarm> AlarmLifeInfo
        {
            get { return this.alarmLifeInfo; }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm can be cleared in the device's current online state.
        /// </summary>
        /// <value>
        /// A value indicating whether Alarm can be cleared in the device's current online state.
        /// </value>
        public virtual bool IsAlarmClearable
        {
            // Clearing is allowed only while the device is online and idle. The same rule is
            // applied to history and trace below.
            get { return this.device.IsOnline && (this.device.DeviceState == DeviceStateType.Idle); }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm history can be cleared in device's current online state.
        /// </summary>
        /// <value>
        /// A value indicating whether Alarm history can be cleared in device's current online state.
        /// </value>
        public virtual bool IsHistoryClearable
        {
            get { return this.device.IsOnline && (this.device.DeviceState == DeviceStateType.Idle); }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm trace can be cleared in the device's current online state.
        /// </summary>
        /// <value>
        /// A value indicating whether Alarm trace can be cleared in the device's current online state.
        /// </value>
        public virtual bool IsTraceClearable
        {
            get { return this.device.IsOnline && (this.device.DeviceState == DeviceStateType.Idle); }
        }

        /// <summary>
        /// Gets a value indicating whether this drive supports alarm concurrency information.
        /// </summary>
        /// <value>
        /// A value indicating whether this drive supports alarm concurrency information.
        /// </value>
        public virtual bool HasConcurrencyInfo
        {
            // Concurrency support is detected only by whether some device parameter carries one of
            // these roles. Nothing is read from the drive to decide it.
            get { return this.HasRole("CONCURRENTALM") || this.HasRole("CONCURRENTWARN"); }
        }

        /// <summary>
        /// Gets a value indicating whether this drive supports alarm occurrence information.
        /// </summary>
        /// <value>
        /// A value indicating whether this drive supports alarm occurrence information.
        /// </value>
        public virtual bool HasOccurrenceInfo
        {
            get { return this.HasRole("ALARMOCCURRENCY"); }
        }

        /// <summary>
        /// Gets a value indicating whether this drive supports alarm life information.
        /// </summary>
        /// <value>
        /// A value indicating whether this drive supports alarm life information.
        /// </value>
        public virtual bool HasLifeInfo
        {
            get { return this.HasRole("ALARMLIFE"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Alarm Monitoring is Enabled.
        /// </summary>
        /// <value>
        /// A value indicating whether Alarm Monitoring is Enabled.
        /// </value>
        public virtual bool IsMonitoringEnabled { get; set; }

        /// <summary>
        /// Gets the core device.
        /// </summary>
        internal ICoreDevice CoreDevice
        {
            get
            {
                return this.device;
            }
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        private ICALanguage Language { get; set; }

        /// <summary>
        /// Generates an Alarm from an OptionException.
        /// </summary>
        /// <param name="ex">The middleware exception.</param>
        /// <returns>An alarm.</returns>
        public static Alarm GenerateOnlineCommandAlarm(OptionBoardException ex)
        {
            // This uses the exception's ErrorCode as the alarm value and sets no Index or Caption.
            // Callers must resolve the caption themselves; ReadAlarmServo does so with
            // ResolveAlarm.
            return new Alarm { Value = ex.ErrorCode, Type = AlarmType.UndefinedAlarm };
        }

        /// <summary>
        /// Clears the alarm trace.
        /// </summary>
        public abstract void ClearAlarmTrace();

        /// <summary>
        /// Clears the alarm history.
        /// </summary>
        public abstract void ClearAlarmHistory();

        /// <summary>
        /// Updates the alarm history and alarm trace.
        /// </summary>
        public abstract void UpdateAlarmHistoryTrace();

        /// <summary>
        /// Disposes the alarm manager.
        /// </summary>
        public void Dispose()
        {
            // Dispose stops polling by disposing the timer, but it leaves the event subscriptions
            // on the comm manager attached.
            if (this.timer != null)
            {
                this.timer.Dispose();
            }

            if (this.alarmConcurrency != null)
            {
                // Each collection is disposed only if its runtime type implements IDisposable. A
                // subclass could swap in such a type.
                List<System.Type> interfaces = new List<System.Type>(this.alarmConcurrency.GetType().GetInterfaces());
                if (interfaces.Contains(typeof(IDisposable)))
                {
                    ((IDisposable)this.alarmConcurrency).Dispose();
                }
            }

            if (this.alarmHistory != null)
            {
                List<System.Type> interfaces = new List<System.Type>(this.alarmHistory.GetType().GetInterfaces());
                if (interfaces.Contains(typeof(IDisposable)))
                {
                    ((IDisposable)this.alarmHistory).Dispose();
                }
            }

            if (this.alarmTrace != null)
            {
                List<System.Type> interfaces = new List<System.Type>(this.alarmTrace.GetType().GetInterfaces());
                if (interfaces.Contains(typeof(IDisposable)))
                {
                    ((IDisposable)this.alarmTrace).Dispose();
                }
            }

            if (this.alarmLifeInfo != null)
            {
                List<System.Type> interfaces = new List<System.Type>(this.alarmLifeInfo.GetType().GetInterfaces());
                if (interfaces.Contains(typeof(IDisposable)))
                {
                    ((IDisposable)this.alarmLifeInfo).Dispose();
                }
            }
        }

        /// <summary>
        /// Generates an alarm from an OptionBoardException alarm using the DataReceivedFromMiddleware property.
        /// </summary>
        /// <param name="ex">The middleware exception.</param>
        /// <returns>An alarm.</returns>
        public virtual Alarm GenerateOptionBoardAlarm(OptionBoardException ex)
        {
            Alarm alarm = new Alarm();
            // The alarm value is taken from element 1 of the middleware data, not element 0. The
            // array must hold at least two entries, or an IndexOutOfRangeException is thrown.
            alarm.Value = ex.DataReceivedFromMiddleware[1]; // WORD
            this.GetAlarmIndex(alarm);
            alarm.Type = AlarmType.UndefinedAlarm;

            return alarm;
        }

        /// <summary>
        /// Clears the alarm.
        /// </summary>
        public virtual void ClearAlarm()
        {
            try
            {
                // CurrentAlarm is read from the device on every access. A null result means the
                // read failed, and in that case no prompt is shown.
                if (this.CurrentAlarm == null)
                {
                    return;
                }

                CADialogResult result;
                string alarmMessage;

                if (this.CurrentAlarm.Type == AlarmType.NoAlarm)
                {
                    alarmMessage = Omron.Common.Resources.Resources.Core_TextBoxNoAlarm;
                }
                else
                {
                    alarmMessage = string.Format(CultureInfo.CurrentCulture, Omron.Common.Resources.Resources.Core_TextBoxAlarm, this.CurrentAlarm.Caption);
                }

                // The confirmation prompt defaults to No, so the clear is sent only on an explicit
                // Yes.
                result = (this.device as ICADevice).Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), alarmMessage, CAMessageBoxButtons.YesNo, CAMessageBoxIcon.Question, CADialogResult.No);

                if (result == CADialogResult.Yes)
                {
                    this.PerformClearAlarm();
                    // This blocks the calling thread for 3000 ms so the drive can apply the clear
                    // before the alarm is read again. The re-read below issues a fresh device
                    // read.
                    Thread.Sleep(MonitorTimeOut);

                    // This re-read of CurrentAlarm can return null. If it does, the
                    // NullReferenceException lands in the generic catch and is only traced, so the
                    // user gets no result message.
                    if (this.CurrentAlarm.Type != AlarmType.NoAlarm)
                    {
                        result = (this.device as ICADevice).Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), Omron.Common.Resources.Resources.Core_TextBoxnotClearAlarm, CAMessageBoxButtons.OK, CAMessageBoxIcon.Warning);
                    }
                    else
                    {
                        result = (this.device as ICADevice).Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), Omron.Common.Resources.Resources.Core_TextBoxAlarmReset, CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);
                    }
                }
            }
            catch (ConnectionErrorException e)
            {
                this.CoreDevice.CommManager.RaiseCommunicationError(e);
            }
            catch (DeviceStateException e)
            {
                this.CoreDevice.CommManager.RaiseCommunicationError(e);
            }
            catch (Exception e)
            {
                Trace.TraceError("Unknow exception clearing alarm: " + e.Message);
            }
        }

        /// <summary>
        /// Fires the 'AlarmChanged' Event.
        /// </summary>
        public void SetAlarmChanged()
        {
            if (this.alarmChanged != null)
            {
                // The device, not this manager, is passed as the sender to AlarmChanged
                // subscribers.
                this.alarmChanged(this.device, new EventArgs());
            }
        }

        /// <summary>
        /// Performs the clearing of the alarm in the device.
        /// </summary>
        protected abstract void PerformClearAlarm();

        /// <summary>
        /// Checks the device has a parameter with the specified role.
        /// </summary>
        /// <param name="role">Role.</param>
        /// <returns>A value indicating whether the device has a parameter with the specified role.</returns>
        protected bool HasRole(string role)
        {
            return this.FindParameterByRole(role) != null;
        }

        /// <summary>
        /// Resolves the description of the alarm.
        /// </summary>
        /// <param name="alarm">Alarm.</param>
        protected void ResolveAlarm(Alarm alarm)
        {
            string[] roles = new string[] { "SFAULT1", "SERROR1", "SERROR2", "SERROR3", "SWARNINFO1", "SWARNINFO2", "SWARNINFO3" };

            foreach (string role in roles)
            {
                // The private ResolveAlarm always returns false, so this loop never breaks early.
                // Every role is tried, and the last matching option caption wins.
                if (this.ResolveAlarm(role, alarm) == true)
                {
                    break;
                }
            }

            // A fallback caption is applied only when no option matched. NoAlarm and
            // UndefinedAlarm get different texts.
            if (alarm.Caption == null && alarm.Type == AlarmType.UndefinedAlarm)
            {
                alarm.Caption = "Alarm [unknown]";
            }
            else if (alarm.Caption == null && alarm.Type == AlarmType.NoAlarm)
            {
                alarm.Caption = "No alarm";
            }
        }

        /// <summary>
        /// Finds the parameters by the specified role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>The parameters with the specified role.</returns>
        protected ICollection<ICAParameter> FindParametersByRole(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");
            }

            List<ICAParameter> ret = new List<ICAParameter>();
            foreach (KeyValuePair<string, ICAParameter> param in this.device.Parameters)
            {
                // All parameters with the role are collected, in the iteration order of
                // device.Parameters. The result is an empty list when none match.
                if (param.Value.Roles.Contains(role))
                {
                    ret.Add(param.Value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Finds the parameter by the specified role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>The ICAParameter or null if none with the specified role exists.</returns>
        internal ICAParameter FindParameterByRole(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");
            }

            foreach (KeyValuePair<string, ICAParameter> param in this.device.Parameters)
            {
                // The first parameter found wins. If several share a role, which one is returned
                // depends on the iteration order of device.Parameters.
                if (param.Value.Roles.Contains(role))
                {
                    return param.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads all parameters.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        /// <param name="areAlarmParameters">The are alarm parameters.</param>
        protected void ReadParameter(ICollection<ICAParameter> parameters, bool areAlarmParameters)
        {
            foreach (ICAParameter p in parameters)
            {
                try
                {
                    // A parameter that is not a Parameter is passed as null. Any failure is logged
                    // per parameter, so one bad read does not stop the rest.
                    this.device.CommManager.ReadParameter(p as Parameter, areAlarmParameters);
                }
                catch (Exception ex)
                {
                    this.CoreDevice.Logger.LogError("AlarmManagerBase", "Error reading alarm parameter " + p, ex);
                }
            }
        }

        /// <summary>
        /// Gets an ICAAlarm object from a parameter and an array of bytes.
        /// </summary>
        /// <param name="parameter">A parameter from the selected device.</param>
        /// <param name="alarmBytes">An array of bytes [4].</param>
        /// <returns>An ICAAlarm object if the parameter is correct.</returns>
        protected Alarm GetAlarm(ICAParameter parameter, byte[] alarmBytes)
        {
            Alarm alarm = new Alarm();
            alarm.Value = this.GetAlarmValue(alarmBytes);
            this.GetAlarmIndex(alarm);
            alarm.Unit = parameter.Unit;
            // An alarm is NoAlarm exactly when the read value equals the parameter's default
            // value. Any other value is treated as an undefined alarm until an option gives it a
            // caption.
            alarm.Type = alarm.Value == parameter.DefaultValue ? AlarmType.NoAlarm : AlarmType.UndefinedAlarm;
            alarm.Description = parameter.ShortDescription;
            this.ResolveAlarmDescription(parameter, alarm);

            return alarm;
        }

        /// <summary>
        /// Gets the Alarm index in the correct format.
        /// </summary>
        /// <param name="alarm">The alarm to be processed.</param>
        protected virtual void GetAlarmIndex(Alarm alarm)
        {
            if (alarm == null)
            {
                throw new System.ArgumentException("The alarm  must be not Null and his property 'Value' must be not Null", "alarm");
            }

            // The index is "A." plus the upper-case hex value with no padding. For example, a
            // value of 0x1A gives "A.1A", and 0 gives "A.0".
            alarm.Index = "A." + alarm.Value.ToString("X", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the alarm value.
        /// </summary>
        /// <param name="alarmBytes">An Array of byte containing alarm data.</param>
        /// <returns>The Alarm value.</returns>
        protected virtual long GetAlarmValue(byte[] alarmBytes)
        {
            if (alarmBytes == null || alarmBytes.Length < 1)
            {
                throw new System.ArgumentException("The alarmByte array must be not Null and must contain at least an element", "alarmBytes");
            }

            // Only the first byte is used, so the base value is always between 0 and 255.
            // Subclasses can override this to combine more bytes.
            return alarmBytes[0];
        }

        /// <summary>
        /// Resolves the description of the alarm parameter based on parameter options.
        /// </summary>
        /// <param name="parameter">ICAParameter.</param>
        /// <param name="alarm">ICAAlarm.</param>
        private void ResolveAlarmDescription(ICAParameter parameter, Alarm alarm)
        {
            foreach (ICAOption option in parameter.Options)
            {
                if (option.Value == alarm.Value)
                {
                    alarm.Caption = option.Caption;

                    // A NoAlarm caption is kept plain. Real alarms are prefixed with the index,
                    // for example "A.1A: <caption>".
                    if (alarm.Type == AlarmType.NoAlarm)
                    {
                        break;
                    }

                    alarm.Caption = alarm.Index + ": " + alarm.Caption;
                    break;
                }
            }
        }

        /// <summary>
        /// Called when the alarm is detected.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Args.</param>
        private void OnAlarmDetected(object sender, AlarmDetectedEventArgs args)
        {
            // Polls are ignored while offline. This covers a timer tick that is already queued
            // when the timer is being disabled.
            if (!this.CoreDevice.CommManager.IsOnline)
            {
                return;
            }

            ICAAlarm tmpAlarm;
            try
            {
                // CurrentAlarm performs a device read on the timer thread. A connection fault is
                // reported through the comm manager instead of being thrown back into the timer.
                tmpAlarm = this.CurrentAlarm;
            }
            catch (ConnectionErrorException e)
            {
                this.CoreDevice.CommManager.RaiseCommunicationError(e);
                return;
            }
            catch (DriveNotFoundException e)
            {
                this.CoreDevice.CommManager.RaiseCommunicationError(e);
                return;
            }
            catch (Exception e)
            {
                Trace.TraceError("ERROR " + e.Message);
                return;
            }

            if (tmpAlarm == null)
            {
                return;
            }

            // Subscribers are notified only when the alarm value changes. The first successful
            // read always notifies, because lastAlarmReceived starts as null.
            if (this.lastAlarmReceived == null || this.lastAlarmReceived.Value != tmpAlarm.Value)
            {
                this.lastAlarmReceived = tmpAlarm;
                this.SetAlarmChanged();
                (this.device as Device).RaiseDeviceStateChangedEvent();
            }
        }

        /// <summary>
        /// Resolves the alarm decription.
        /// </summary>
        /// <param name="role">Role.</param>
        /// <param name="alarm">Alarm.</param>
        /// <returns>Always false.</returns>
        private bool ResolveAlarm(string role, Alarm alarm)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "role cannot be null.");
            }

            if (alarm == null)
            {
                throw new ArgumentNullException("alarm", "alarm cannot be null.");
            }

            ICAParameter parameter = this.FindParameterByRole(role);

            if (parameter != null)
            {
                this.ResolveAlarmDescription(parameter, alarm);
            }

            return false;
        }

        /// <summary>
        /// Called when the timer is elapsed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A timer tick is handled like a detected alarm, with null args. OnAlarmDetected does
            // not use its args.
            this.OnAlarmDetected(this, null);
        }

        /// <summary>
        /// Enables the AlarmMonitorTimer when the device goes online.
        /// </summary>
        /// <param name="sender">CACommManager.</param>
        /// <param name="e">CACommManager.PropertyChanged event args.</param>
        private void OnCommManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsOnline")
            {
                return;
            }

            if (this.IsMonitoringEnabled && this.device.CommManager.IsOnline)
            {
                this.EnableAlarmMonitorTimer();
            }
        }

        /// <summary>
        /// Disables the AlarmMonitorTimer before the online state changes.
        /// </summary>
        /// <param name="sender">Core device.</param>
        /// <param name="e">CACommManager.PropertyChanging event args.</param>
        private void OnCommManagerPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e.PropertyName != "IsOnline")
            {
                return;
            }

            if (this.IsMonitoringEnabled)
            {
                this.DisableAlarmMonitorTimer();
            }
        }

        /// <summary>
        /// Disables the AlarmMonitorTimer.
        /// </summary>
        private void DisableAlarmMonitorTimer()
        {
            this.EnableDisableAlarmMonitorTimer(false);
        }

        /// <summary>
        /// Enables the AlarmMonitorTimer.
        /// </summary>
        private void EnableAlarmMonitorTimer()
        {
            this.EnableDisableAlarmMonitorTimer(true);
        }

        /// <summary>
        /// Enables or Disables the AlarmMonitorTimer.
        /// </summary>
        /// <param name="enable">True/False depending on if the 'AlarmMonitorTimer' will be enabled/disabled.</param>
        private void EnableDisableAlarmMonitorTimer(bool enable)
        {
            bool enabled = enable;
            // The timer is touched only on a real state change, so repeated enables do not restart
            // its interval.
            if (this.timer.Enabled != enabled)
            {
                this.timer.Enabled = enabled;
            }

            /* If the 'AlarmMonitorTimer' is enabled we need to set the LoopbackMode to false */
            if (enabled)
            {
                // Loopback is switched off whenever monitoring starts, so polls go to the real
                // drive.
                this.device.CommManager.IsLoopbackEnabled = false;
            }
        }
    }
}
