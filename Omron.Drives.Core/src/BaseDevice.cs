/*
 * Holds the runtime state of one drive device (logger, database provider, communication manager,
 * language, zone and rules) and handles connecting to it and disconnecting from it. Setting
 * IsOnline to true opens the communication manager, checks the drive model and firmware, marks the
 * connection Online and calls the OnDriveGetsConnected hook; setting it to false closes the link.
 * State changes are published through PropertyChanged. Communication errors reported by the
 * manager take the device offline and are then passed on to this device's
 * CommunicationErrorDetected subscribers. Dispose closes and disposes the communication manager.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Omron.Drives.Scripting;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Microsoft bug.")]
    [Serializable]
    public class BaseDevice : ICABaseDevice, IDisposable, ICoreDevice, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Every field in this region is NonSerialized, so a deserialized device carries none of
        /// them, and they must be assigned again before use.
        /// </summary>
        [NonSerialized]
        private ICALogger logger;

        [NonSerialized]
        private DbCore databaseCore;

        [NonSerialized]
        private ICommManager comManager;

        [NonSerialized]
        private ICADeviceConnection connection;

        [NonSerialized]
        private ICALanguage language;

        [NonSerialized]
        private ICAZone zone;

        [NonSerialized]
        private DriveRules rules;

        /// <summary>
        /// Starts as Offline, set by the constructor, and changes only through the ConnectionState
        /// setter.
        /// </summary>
        [NonSerialized]
        private ConnectionType connectionState;        

        [NonSerialized]
        private DeviceStateType deviceState;

        #endregion Fields


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<CommunicationErrorEventArgs> CommunicationErrorDetected;
        #endregion Events

        #region Properties
       
        public DeviceStateType DeviceState
        {
            get
            {
                // The getter refreshes the cached field from CommManager on every read, so
                // CommManager must be assigned before DeviceState is read or set.
                deviceState = CommManager.DeviceState;
                return deviceState;
            }
            set
            {
                // The comparison reads the getter, so the new value is checked against the
                // manager's current state, not the cached field. Without SupportsMasterCommands
                // the value is only cached, and the next read replaces it with the manager's
                // state.
                if (DeviceState != value)
                {
                    deviceState = value;
                    if (SupportsMasterCommands)
                    {
                        CommManager.DeviceState = value;
                    }
                    RaisePropertyChanged("DeviceState");
                }
            }
        }

        public ICALogger Logger 
        {
            get 
            {
                return logger;
            }
            set
            {
                logger = value;
            }
        }

        public DriveRules Rules
        {
            get
            {
                return rules;
            }
            set
            {
                rules = value;
            }
        }

        /// <summary>
        /// Messages queue associated with the device
        /// </summary>
        public ICAMessageBox Messages { get; set; }

        public ICADeviceOptions Options { get; set; }

        public ConnectionType ConnectionState
        {
            get
            {
                return connectionState;
            }
            set
            {
                // Listeners are notified only on a real change, so setting the same state twice
                // raises no event.
                if (connectionState != value)
                {
                    connectionState = value;
                    RaisePropertyChanged("ConnectionState");
                }
            }
        }

        public ICommManager CommManager
        {
            get
            {
                return comManager;
            }
            set
            {
                comManager = value;
                // Assigning null skips the subscription. A non-null manager gets its errors routed
                // into OnCommunicationErrorDetected, which takes the device offline.
                if (comManager != null)
                {
                    comManager.CommunicationErrorDetected += new EventHandler<CommunicationErrorEventArgs>(OnCommunicationErrorDetected);
                }
            }
        }

        public ICADeviceConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public ICADeviceManager DeviceManager { get; internal set; }

        public bool CanGoOnline { get; set; }

        public bool IsOnline
        {
            get
            {
                // The getter tolerates a missing CommManager and reports false, but the setter
                // below needs one to be assigned.
                return (CommManager != null && CommManager.IsOnline);                
            }
            set
            {                
                // Setting the state the link is already in does nothing, so no ConnectionState or
                // IsOnline events are raised.
                if (CommManager.IsOnline != value)
                {                
                    if (value)
                    {
                        //Connect
                        ConnectionState = ConnectionType.Connecting;
                        // If Open returns false, the state goes back to Offline and no IsOnline
                        // change is announced.
                        if (CommManager.Open())
                        {
                            try
                            {
                                CommManager.CheckDriveModelAndFirmware(this);
                                ConnectionState = ConnectionType.Online;
                                // The plugin hook runs before IsOnline listeners are notified, so
                                // they see a device that has already finished its connect work.
                                OnDriveGetsConnected();
                                RaisePropertyChanged("IsOnline");                                    
                            }
                            catch (WrongDeviceModelException e)
                            {
                                //Wrong device detected. Disconnect from device.
                                CommManager.Close();
                                // On a wrong model the link is closed and the state reset to
                                // Offline before the exception is passed on to the caller.
                                ConnectionState = ConnectionType.Offline;
                                throw e;
                            }
                        }
                        else
                        {
                            ConnectionState = ConnectionType.Offline;
                        }
                    }
                    else
                    {
                        //Disconnect
                        if (CommManager.IsOnline)
                        {
                            // Listeners see Disconnecting and then Offline, and IsOnline is
                            // announced only after the close has finished.
                            ConnectionState = ConnectionType.Disconnecting;
                            CommManager.Close();
                            ConnectionState = ConnectionType.Offline;
                            RaisePropertyChanged("IsOnline");                            
                        }
                    }
                }
            }
        }

        public ICAZone Zone
        {
            get
            {
                return zone;
            }
            set
            {
                zone = value;
            }
        }

        public System.Collections.Generic.IDictionary<string, ICAParameter> Parameters { get; set; }

        public ICAParameterManager ParameterManager { get; internal set; }

        public ICAFunctionManager FunctionManager { get; set; }


        internal Functions Functions { get; set; }

        internal DbCore Provider
        {
            get
            {
                return databaseCore;
            }
            set
            {
                databaseCore = value;
            }
        }

        internal ICALanguage Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }        

        internal bool SupportsMasterCommands { get; set; }

        #endregion Properties


        #region Methods

        public BaseDevice()
        {
            connectionState = ConnectionType.Offline;
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Microsoft bug.")]
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the manager, so finalization is turned off.
            GC.SuppressFinalize(this);
        }

        internal void RaiseDeviceStateChangedEvent()
        {
            // Lets internal code announce a DeviceState change that happened inside the
            // communication manager, without going through the setter.
            RaisePropertyChanged("DeviceState");
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Microsoft bug.")]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeCommManager();
            }
        }      
        /// <summary>
        /// Method overriden by device plugin.
        /// Its executed after connecting to the drive.
        /// </summary>
        protected virtual void OnDriveGetsConnected()
        {
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (propertyName == null)
            {
                // A null name is rejected before any listener sees it.
                throw new ArgumentNullException("propertyName", "propertyName cannot be null.");
            }

            // With no subscribers the event field is null, so invoking it without this check would
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void DisposeCommManager()
        {
            // Exceptions from Close or Dispose are swallowed, so disposing never fails because of
            // the manager.
            if (CommManager != null)
            {
                try
                {
                    CommManager.Close();
                    CommManager.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        private void OnCommunicationErrorDetected(object sender, CommunicationErrorEventArgs e)
        {
            // Setting IsOnline to false closes the link if the manager still reports it online,
            // and raises ConnectionState and IsOnline changes. The error is then forwarded with
            // this device as sender in place of the manager.
            IsOnline = false;
            if(CommunicationErrorDetected != null)
            {
                CommunicationErrorDetected(this, e);
            }            
        }
        #endregion Methods
    }
}
