/*
 * Keeps a motor's state and notifies subscribers when it changes, and loads the device's currents
 * together with the motors of each current from the device's data provider. The abstract members
 * (servo on/off, run, stop, start, search origin) are left to derived classes. Those classes set
 * MotorStatus, and a real change fires MotorStateChanged. They pass monitored parameters to
 * RaiseMonitorParametersChanged, which fires MonitorParametersChanged. Handlers are added and
 * removed without locks, by a compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Base class of MotorManager which provides all base functionalities of CA and CAQ
    /// </summary>
    public abstract class MotorManagerBase : ICAMotorManager
    {
        /// <summary>
        /// Backing value of MotorStatus; set it only through that setter, or MotorStateChanged is
        /// not raised.
        /// </summary>
        private MotorState state;
        /// <summary>
        /// Delegate chains for the two events; add and remove replace them as a whole by
        /// compare-and-swap and never change them in place.
        /// </summary>
        private EventHandler<MotorStateChangedEventArgs> motorStateChanged;
        private EventHandler<ParameterChangedEventArgs> monitorParametersChanged;
        private ICAOnlineMotorSetupManager onlineMotorSetupManager;

        /// <summary>
        /// Only a null device is rejected here.
        /// </summary>
        protected MotorManagerBase(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            // The 'as' cast leaves Device null when the argument does not implement ICADevice, and
            // no error is thrown at this point.
            this.Device = device as ICADevice;
        }

        #region Public Events and Properties

        /// <summary>
        /// Event handler to track the motor status change (READY, NOT READY etc..)
        /// </summary>
        public event EventHandler<MotorStateChangedEventArgs> MotorStateChanged
        {
            // Builds a new combined delegate and publishes it only if the field still holds the
            // chain it was built from.
            add
            {
                EventHandler<MotorStateChangedEventArgs> handler = this.motorStateChanged;

                EventHandler<MotorStateChangedEventArgs> current;

                // If another thread replaced the chain between the read and the exchange,
                // CompareExchange returns that newer chain. The loop then retries on it, so no
                // concurrent subscription is lost.
                do
                {
                    current = handler;

                    EventHandler<MotorStateChangedEventArgs> next = (EventHandler<MotorStateChangedEventArgs>)Delegate.Combine(current, value);

                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<MotorStateChangedEventArgs>>(
                        ref this.motorStateChanged, next, current);
                }
                while (handler != current);
            }

            // Mirrors add with Delegate.Remove. Removing a handler that was never added leaves the
            // chain unchanged, and the loop still ends after one pass.
            remove
            {
                EventHandler<MotorStateChangedEventArgs> handler = this.motorStateChanged;

                EventHandler<MotorStateChangedEventArgs> current;

                do
                {
                    current = handler;

                    EventHandler<MotorStateChangedEventArgs> next = (EventHandler<MotorStateChangedEventArgs>)Delegate.Remove(current, value);

                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<MotorStateChangedEventArgs>>(
                        ref this.motorStateChanged, next, current);
                }
                while (handler != current);
            }
        }

        /// <summary>
        /// Raised by RaiseMonitorParametersChanged with a collection of parameters; uses the same
        /// lock-free add/remove pattern as MotorStateChanged.
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> MonitorParametersChanged
        {
            add
            {
                EventHandler<ParameterChangedEventArgs> handler = this.monitorParametersChanged;

                EventHandler<ParameterChangedEventArgs> current;

                do
                {
                    current = handler;

                    EventHandler<ParameterChangedEventArgs> next = (EventHandler<ParameterChangedEventArgs>)Delegate.Combine(current, value);

                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<ParameterChangedEventArgs>>(
                        ref this.monitorParametersChanged, next, current);
                }
                while (handler != current);
            }

            remove
            {
                EventHandler<ParameterChangedEventArgs> handler = this.monitorParametersChanged;

                EventHandler<ParameterChangedEventArgs> current;

                do
                {
                    current = handler;

                    EventHandler<ParameterChangedEventArgs> next = (EventHandler<ParameterChangedEventArgs>)Delegate.Remove(current, value);

                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<ParameterChangedEventArgs>>(
                        ref this.monitorParametersChanged, next, current);
                }
                while (handler != current);
            }
        }

        #region ICAMotorManager Members

        public ICADevice Device
        {
            get;
            protected set;
        }

        /// <summary>
        /// The setter raises the event only on a real change. For example, setting a motor that is
        /// already in state A to A again raises nothing, while setting it to B raises once with B.
        /// </summary>
        public MotorState MotorStatus
        {
            get
            {
                return state;
            }
            protected set
            {
                if (state != value)
                {
                    state = value;

                    RaiseMotorStateChanged(state);
                }
            }
        }

        public double EncoderResolution
        {
            get;
            protected set;
        }

        public ICALogger Logger
        {
            get;
            set;
        }

        public ICAMotorSetupManager MotorSetupManager
        {
            get;
            set;
        }

        public abstract bool ServoOn();

        public abstract bool ServoOff();

        public abstract bool MotorRunForward();

        public abstract bool MotorRunReverse();

        public abstract bool MotorStop();

        /// <summary>
        /// The flag is handed to the derived implementation, which decides whether an origin search
        /// comes first.
        /// </summary>
        public abstract bool MotorStart(bool performSearchOrigin);

        public abstract bool MotorSearchOrigin();

        /// <summary>
        /// Not cached: each read opens the provider connection and queries the currents and motors
        /// again.
        /// </summary>
        public ICollection<ICADeviceCurrent> DeviceCurrents
        {
            get
            {
                return this.GetDevicesCurrents();
            }
        }

        #endregion

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void RaiseMotorStateChanged(MotorState status)
        {
            MotorStateChangedEventArgs e = new MotorStateChangedEventArgs { State = status };
            if (this.motorStateChanged != null)
            {
                this.motorStateChanged(this, e);
            }
        }

        /// <summary>
        /// The current motor requested state
        /// </summary>
        protected MotorState RequestedState
        {
            get;
            set;
        }

        /// <summary>
        /// Wraps the given collection in one ParameterChangedEventArgs and passes it to every
        /// subscriber.
        /// </summary>
        protected void RaiseMonitorParametersChanged(ICollection<ICAParameter> parameters)
        {
            ParameterChangedEventArgs e = new ParameterChangedEventArgs(parameters);
            if (this.monitorParametersChanged != null)
            {
                this.monitorParametersChanged(this, e);
            }
        }

        /// <summary>
        /// Expects Device to be a Device instance, since the Provider and Language members are
        /// reached through that cast. The connection is opened before all queries and closed after
        /// them, so the per-current motor lookups share one connection.
        /// </summary>
        protected ICollection<ICADeviceCurrent> GetDevicesCurrents()
        {
            #region Get device currents info

            (this.Device as Device).Provider.OpenDatabaseConnection();

            ICollection<ICADeviceCurrent> dcCollection;

            // The language caption is passed along with the connection id, so the returned entries
            // belong to the device's current language.
            if ((this.Device as Device).Provider.GetDeviceCurrents(this.Device.Connection.Id, (this.Device as Device).Language.Caption, out dcCollection)
                    && dcCollection != null)
            {
                #region Get device DC current motors

                // Each current's motor list is cleared before it is refilled, so a current that is
                // already in memory does not collect duplicate motors over repeated reads.
                foreach (ICADeviceCurrent deviceCurrent in dcCollection)
                {

                    (deviceCurrent as DeviceCurrent).ClearMotors();

                    ICollection<ICADeviceMotor> motors;
                    // A current whose motor query fails or yields null keeps an empty motor list
                    // rather than stopping the loop.
                    if ((this.Device as Device).Provider.GetDeviceMotors((deviceCurrent as DeviceCurrent).ID, (this.Device as Device).Language.Caption, out motors)
                        && motors != null)
                    {
                        foreach (ICADeviceMotor mot in motors)
                        {
                            (deviceCurrent as DeviceCurrent).AddMotor(mot);
                        }
                    }
                }

                #endregion
            }

            (this.Device as Device).Provider.CloseDatabaseConnection();

            #endregion

            // When the currents query fails, this returns whatever the provider wrote to the out
            // parameter, which may be null.
            return dcCollection;
        }



        /// <summary>
        /// Plain get/set over a private field, with no checks and no notification.
        /// </summary>
        public ICAOnlineMotorSetupManager OnlineMotorSetupManager
        {
            get
            {
                return this.onlineMotorSetupManager;
            }
            set
            {
                this.onlineMotorSetupManager = value;
            }
        }
        #endregion
    }
}
