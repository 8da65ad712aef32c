using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections.Concurrent;

using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.BaseClasses;
using Omron.Drives.Catalog;
using Omron.Drives.Comm;
using Omron.Drives.Db;
using Omron.Drives.Scripting;
using System.Linq;

namespace Omron.Drives.Core {
    /// <summary>
    /// This is the IO device factory class
    /// </summary>
    public class IODeviceFactory : ICABaseDeviceFactory, IDisposable {
        private ScriptEngine scriptEngine;
        private DeviceCacheManager cache;
        private bool applyFWCompatibility;


        /// <summary>
        /// Initializes a new instance of the DeviceFactory class.
        /// </summary>
        public IODeviceFactory() {
            Logger = new TraceLogger();
            InitializeDriveRules = true;
            KeepDriveRules = false;
            scriptEngine = new ScriptEngine();
            scriptEngine.Logger = Logger;
            cache = new DeviceCacheManager();
            cache.Logger = Logger;
            CurrentProviderType = DataProviderType.OleDb;
            ScriptInterceptor = new LogScriptInterceptor();
        }


        // Properties
        /// <summary>
        /// Gets or sets a value indicating whether special firmware compatibility rules must be applied
        /// </summary>
        public bool ApplySpecialFirmwareCompatibility {
            get { return applyFWCompatibility; }
            set { applyFWCompatibility = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether drive rules must be generated and compiled
        /// </summary>
        public bool InitializeDriveRules { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether drive rules must be keeped in the device
        /// </summary>
        public bool KeepDriveRules { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether log must generate verbose information
        /// </summary>
        public bool Verbose { get; set; }
        /// <summary>
        /// Gets or sets the current language to use
        /// </summary>
        public ICALanguage CurrentLanguage { get; set; }
        /// <summary>
        /// Gets or sets the geographic zone
        /// </summary>
        public ICAZone CurrentZone { get; set; }
        /// <summary>
        /// Gets or sets the current application
        /// </summary>
        public ICAApplication CurrentApplication { get; set; }
        /// <summary>
        /// Gets or sets the database path
        /// </summary>
        public string Database { get; set; }
        /// <summary>
        /// Gets or sets the logger to use
        /// </summary>
        public ICALogger Logger { get; set; }
        /// <summary>
        /// Gets or sets the type of the provider to use to retrieve data from file Db.dat
        /// </summary>
        public DataProviderType CurrentProviderType { get; set; }
        /// <summary>
        /// Indicates if the new devices created will support the master commans.
        /// </summary>
        public bool SupportMasterCommands { get; set; }
        /// <summary>
        /// Gets or sets the catalog manager
        /// </summary>
        public ICACatalogManager CatalogManager { get; set; }
        /// <summary>
        /// Gets or sets the script interceptor object to intercep script
        /// </summary>
        public IScriptInterceptor ScriptInterceptor { get; set; }

        #region ICABaseDeviceFactory Members

        /// <summary>
        /// Disposes the current object
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Copy a device
        /// </summary>
        /// <param name="oldDevice">Device to copy</param>
        /// <returns>New copied device</returns>
        public ICABaseDevice Clone(ICABaseDevice oldDevice) {
            return this.Clone(oldDevice, null);
        }

        /// <summary>
        /// Copy a device
        /// </summary>
        /// <param name="oldDevice">Device to copy</param>
        /// <param name="monitor">Progress monitor object</param>
        /// <returns>New copied device</returns>
        public ICABaseDevice Clone(ICABaseDevice oldDevice, ICAProgressMonitor monitor) {
            #region Args Check
            if (oldDevice == null) {
                throw new ArgumentNullException("oldDevice", "Parameter 'oldDevice' cannot be null.");
            }
            #endregion
            // Only parameters whose current value differs from the default are carried over.
            // Everything else keeps the new device's own defaults.
            List<ICAParameter> changedParamaters = new List<ICAParameter>();
            foreach (KeyValuePair<string, ICAParameter> parameter in oldDevice.Parameters) {
                if (parameter.Value.CurrentValue != parameter.Value.DefaultValue) {
                    changedParamaters.Add(parameter.Value);
                }
            }
            // Parameters are sorted to force initialization to fit any model
            changedParamaters.Sort(CompareParameter);
            ICABaseDevice newDevice = this.Create(oldDevice.Connection, monitor);
            ((IParameterManager)newDevice.ParameterManager).SerializeMode = true;
            // Serialize mode stays on for the whole copy and is switched off before the connection
            // settings are copied.
            foreach (ICAParameter param in changedParamaters) {
                // Parameters that the new device does not have by index are skipped silently.
                if (newDevice.Parameters.ContainsKey(param.Index)) {
                    newDevice.Parameters[param.Index].CurrentValue = param.CurrentValue;
                }
            }
            ((IParameterManager)newDevice.ParameterManager).SerializeMode = false;
            // The configuration string and address are copied last. Unlike Change, the old device
            // is left intact and not disposed.
            newDevice.Connection.ConfigString = oldDevice.Connection.ConfigString;
            ((DeviceConnection)newDevice.Connection).Address = oldDevice.Connection.Address;
            return newDevice;
        }

        /// <summary>
        /// Changes the drive protocol
        /// </summary>
        /// <param name="newProtocol">New protocol to use</param>
        /// <param name="oldDevice">Old device to change protocol</param>
        public ICABaseDevice Change(ICADeviceConnection newProtocol, ICABaseDevice oldDevice) {
            return this.Change(newProtocol, oldDevice, null);
        }

        /// <summary>
        /// Changes the current device to a new one. To do that, 
        /// the current parameter values must be in line of both devices.
        /// </summary>
        /// <param name="newProtocol">New device connection</param>
        /// <param name="oldDevice">Old device configuration as condition to
        /// the new device</param>
        /// <param name="monitor">Progress monitor object</param>
        public ICABaseDevice Change(ICADeviceConnection newProtocol, ICABaseDevice oldDevice, ICAProgressMonitor monitor) {
            #region Args Check
            if (oldDevice == null) {
                throw new ArgumentNullException("oldDevice", "Parameter 'oldDevice' cannot be null.");
            }
            // Only the family has to match. Model, firmware and protocol may all differ.
            if (oldDevice.Connection.Firmware.Model.Family.Code != newProtocol.Firmware.Model.Family.Code) {
                throw new ArgumentException("The new device and the old one must be at least from the same family. " +
                    "The 'oldDevice' family is " + oldDevice.Connection.Firmware.Model.Family.Code + " where as the new one is " +
                    newProtocol.Firmware.Model.Family.Code + ".", "newProtocol");
            }
            #endregion
            List<ICAParameter> changedParamaters = new List<ICAParameter>();
            foreach (KeyValuePair<string, ICAParameter> parameter in oldDevice.Parameters) {
                if (parameter.Value.CurrentValue != parameter.Value.DefaultValue) {
                    changedParamaters.Add(parameter.Value);
                }
            }
            // Parameters are sorted to force initialization to fit any model
            changedParamaters.Sort(CompareParameter);
            // The new device is built from the requested connection, so any parameter the target
            // model lacks is dropped in the loop below.
            ICABaseDevice newDevice = this.Create(newProtocol, monitor);
            ((IParameterManager)newDevice.ParameterManager).SerializeMode = true;
            foreach (ICAParameter param in changedParamaters) {
                if (newDevice.Parameters.ContainsKey(param.Index)) {
                    newDevice.Parameters[param.Index].CurrentValue = param.CurrentValue;
                }
            }
            ((IParameterManager)newDevice.ParameterManager).SerializeMode = false;
            newDevice.Connection.ConfigString = oldDevice.Connection.ConfigString;
            ((DeviceConnection)newDevice.Connection).Address = oldDevice.Connection.Address;

            ((IDisposable)oldDevice).Dispose();
            return newDevice;
        }

        /// <summary>
        /// Changes the current device to a new one. To do that, the current 
        /// parameter values must be in line of the new selected device.
        /// </summary>
        /// <param name="newModel">New device model</param>
        /// <param name="newFirmware">New device firmware</param>
        /// <param name="protocol">New protocol</param>
        /// <param name="oldDevice">Old device configuration as condition to the device to be created</param>
        public ICABaseDevice Change(string newModel, int newFirmware, ProtocolType protocol, ICABaseDevice oldDevice) {
            return this.Change(newModel, newFirmware, protocol, oldDevice, null);
        }

        /// <summary>
        /// Changes the current device to a new one. To do that, the current 
        /// parameter values must be in line of the new selected device.
        /// </summary>
        /// <param name="newModel">New device model</param>
        /// <param name="newFirmware">New device firmware</param>
        /// <param name="protocol">New protocol</param>
        /// <param name="oldDevice">Old device configuration as condition to the device to be created</param>
        /// <param name="monitor">Progress monitor object</param>
        public ICABaseDevice Change(string newModel, int newFirmware, ProtocolType protocol, ICABaseDevice oldDevice, ICAProgressMonitor monitor) {
            // Resolving a model, firmware and protocol into a connection needs the catalog.
            // Without one this overload cannot work.
            if ((CatalogManager) == null) {
                throw new InvalidOperationException("The CatalogManager into the DeviceFactory must be initialized in order to use the 'Change' drive feature");
            }
            ICADeviceConnection newProtocol = CatalogManager.FindConnection(newModel, newFirmware, protocol);
            // An unknown combination is logged and thrown as a CAException. No partial device is
            // created.
            if (newProtocol == null) {
                StringBuilder sb = new StringBuilder("Cannot create device connection for device");
                sb.AppendFormat(" {0}-FW {1}. ProtocolType: {2}", newModel, newFirmware.ToString(), protocol.ToString());
                Logger.LogError("Omron.Drives.Core.DeviceFactory.Change", sb.ToString());
                throw new CAException(sb.ToString());
            }
            return Change(newProtocol, oldDevice, monitor);
        }

        /// <summary>
        /// Creates a device from the protocol definition
        /// </summary>
        /// <param name="protocol">Device communication protocol</param>
        /// <remarks>The protocol requires a Firmware and Firmware model correctly initialized, otherwise it raise an exception</remarks>
        public ICABaseDevice Create(ICADeviceConnection protocol) {
            return this.Create(protocol, null, null);
        }

        /// <summary>
        /// Creates a device from the protocol definition
        /// </summary>
        /// <param name="protocol">Device communication protocol</param>
        /// <param name="monitor">Progress monitor to monitor the loading process</param>
        /// <remarks>The protocol requires a Firmware and Firmware model correctly initialized, otherwise it raise an exception</remarks>
        public ICABaseDevice Create(ICADeviceConnection protocol, ICAProgressMonitor monitor) {
            return this.Create(protocol, monitor, null);
        }

        /// <summary>
        /// Creates a device from the protocol definition
        /// </summary>
        /// <param name="protocol">Device communication protocol</param>
        /// <param name="messages">Message logging mechanism to report information to the user/GUI during drive engine initialization</param>
        /// <remarks>The protocol requires a Firmware and Firmware model correctly initialized, otherwise it raise an exception</remarks>
        public ICABaseDevice Create(ICADeviceConnection protocol, ICAMessageBox messages) {
            return this.Create(protocol, null, messages);
        }

        /// <summary>
        /// Creates a device from the protocol definition
        /// </summary>
        /// <param name="protocol">Device communication protocol</param>
        /// <param name="monitor">Progress monitor to monitor the loading process</param>
        /// <param name="messages">Message logging mechanism to report information to the user/GUI during drive engine initialization</param>
        /// <remarks>The protocol requires a Firmware and Firmware model correctly initialized, otherwise it raise an exception</remarks>
        public ICABaseDevice Create(ICADeviceConnection protocol, ICAProgressMonitor monitor, ICAMessageBox messages) {
            #region Args Check
            if (protocol == null) {
                throw new ArgumentNullException("protocol", "The protocol cannot be null.");
            }
            if ((protocol.Firmware == null) || (protocol.Firmware.Model == null) || (protocol.Firmware.Model.Family == null) || (protocol.Firmware.Model.Family.Type == null)) {
                throw new ArgumentNullException("protocol", "protocol has to be fully defined. The property Fimware, Model or Family is not defined.");
            }
            if (CurrentLanguage == null) {
                throw new InvalidOperationException("The CurrentLanguage property is null. Please specify one.");
            }
            if (string.IsNullOrEmpty(Database)) {
                throw new InvalidOperationException("The Database property is null. Please specify one.");
            }
            // These checks run before the cache is touched, so a missing language, database, zone
            // or logger never leaves the cache open.
            if (CurrentZone == null) {
                throw new InvalidOperationException("The CurrentZone property is null. Please specify a zone.");
            }
            if (Logger == null) {
                throw new InvalidOperationException("Property logger cannot be null.");
            }
            // Create(protocol) and Create(protocol, monitor) pass null for the message box; the
            // console one stands in, so managers never receive null.
            if (messages == null) {
                messages = new ConsoleMessageBox();
            }
            #endregion

            // The task covers 100 units and is ended only when creation completes without an
            // exception.
            if (monitor != null) {
                monitor.BeginTask("Creating device " + protocol.Firmware.Model.Caption, 100);
            }
            Device device = null;
            DeviceDataManager manager;
            Assembly assembly;
            cache.Logger = this.Logger;
            cache.DatabaseVersion = this.GetDatabaseVersion();
            scriptEngine.Logger = this.Logger;

            // The script engine is shared by every Create call. Its verbose flag and interceptor
            // are reset each time so a verbose run does not carry over into later ones.
            if (this.Verbose) {
                scriptEngine.Verbose = true;
                scriptEngine.Interceptor = ScriptInterceptor;
            }
            else {
                scriptEngine.Verbose = false;
                scriptEngine.Interceptor = null;
            }
            // The cache is used only when drive rules are initialized. Otherwise the device is
            // always built from the database and no compiled assembly is stored.
            if (this.InitializeDriveRules) {
                cache.Open();
                device = (Device)cache.Get(protocol);
            }
            // A null device here means either a cache miss or that drive rules are off.
            if (device == null) {
                // creation from database
                device = new Device();
                device.Connection = protocol;
                manager = new DeviceDataManager(protocol, this.CurrentZone, this.CurrentLanguage, monitor, this.InitializeDriveRules, CurrentProviderType, Database);
                manager.Logger = this.Logger;
                manager.Provider.OpenDatabaseConnection();
                if (this.InitializeDriveRules) {
                    // Compiled rules are written to the path the cache expects, so the Put below
                    // can store a device whose assembly path points at them.
                    this.scriptEngine.OutputAssembly = cache.GetAssemblyPath(protocol);
                }
                manager.Initialize(device, scriptEngine);
                if (this.InitializeDriveRules) {
                    cache.Put(protocol, device, manager.CompiledScriptAssembly);
                }

                // The database connection stays open only while Initialize reads the device
                // definition.
                manager.Provider.CloseDatabaseConnection();
            }
            else {
                // creation from cache
                assembly = Assembly.LoadFile(device.CompiledScriptAssemblyPath);
                // The engine parameters are cleared and refilled from this device, so the rules
                // created from the assembly act on its parameters rather than a previously created
                // device's.
                scriptEngine.Parameters.Clear();
                foreach (KeyValuePair<string, ICAParameter> parameter in device.Parameters) {
                    scriptEngine.Parameters.Add((IScriptParameter)parameter.Value);
                }
                device.Rules = scriptEngine.Create(assembly);
                // The provider, language, zone, connection and logger come from the current
                // factory settings and the requested protocol, not from the cached copy.
                device.Provider = new DbCore(CurrentProviderType, Database);
                device.Language = this.CurrentLanguage;
                device.Zone = this.CurrentZone;
                device.Provider.LoadExtension(this.CurrentLanguage);
                device.Connection = protocol;
                device.ConnectionState = ConnectionType.All;
                device.Logger = this.Logger;
            }
            device.SupportsMasterCommands = SupportMasterCommands;
            device.Messages = messages;

            // Close pairs with the Open above and runs only under the same flag.
            if (this.InitializeDriveRules) {
                cache.Close();
            }
            // Managers are created after the device is fully built, because the comm provider
            // needs its connection and logger.
            this.InitializeManagers(device);

            // If parameters script must be kept, nothing is done, otherwise
            // script will be cleared
            if (!this.KeepDriveRules) {
                // Every parameter must implement IScriptParameter here, as the cache branch also
                // assumes.
                foreach (KeyValuePair<string, ICAParameter> parameter in device.Parameters) {
                    IScriptParameter scriptParam = parameter.Value as IScriptParameter;
                    scriptParam.Script = null;
                }
            }
            if (monitor != null) {
                monitor.EndTask();
            }
            return device;
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Gets the database version
        /// </summary>
        protected string GetDatabaseVersion() {
            #region Init vars
            // An empty string passes this check. Only null is rejected here.
            if (Database == null) {
                throw new InvalidOperationException("Property Database cannot be null.");
            }
            string result = string.Empty;
            // If the upgrade manager leaves these untouched, the version reads "-1.-1".
            int major = -1, minor = -1;
            IList<UpgradeVerBase> upgradedVers = new List<UpgradeVerBase>();
            UpgradeManager upgradeManager = new UpgradeManager();
            #endregion

            upgradeManager.GetDatabaseVersionData(Database, ref major, ref minor, ref upgradedVers, CurrentProviderType);

            // With no upgrades the result is just "major.minor", for example "3.2".
            result = string.Empty + major + "." + minor;
            foreach (UpgradeVerBase upgradedVer in upgradedVers) {
                result += "." + upgradedVer.Id;
            }
            return result;
        }

        /// <summary>
        /// Initialize the device managers.
        /// </summary>
        /// <param name="device">The device</param>
        protected void InitializeManagers(BaseDevice device) {
            #region Args Check
            if (device == null) {
                throw new ArgumentNullException("device", "device cannot be null.");
            }
            #endregion
            device.CommManager = new CommManager();
            device.CommManager.InitializeCommProvider(device.Connection, device.Logger);

            if (device.CommManager == null) {
                throw new InvalidOperationException("Cannot find ComProvider for " + device.Connection.Caption);
            }
            // A parameter manager exists only when the Parameters function is enabled. Clone and
            // Change cast it to IParameterManager, so they need that function.
            if (device.Functions.GetFunctionState(FunctionType.Parameters)) {
                device.ParameterManager = ParameterManagerFactory.Instance.Create(device);
            }
            device.DeviceManager = DeviceManagerFactory.Instance.Create(device);
        }

        #endregion

        /// <summary>
        /// Implements the Dispose method
        /// </summary> 
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                scriptEngine.Dispose();
            }
        }

        /// <summary>
        /// This sorts by DownloadOrder in descending order. Orders 1, 5 and 3 are applied as 5, 3,
        /// 1.
        /// </summary>
        private int CompareParameter(ICAParameter par1, ICAParameter par2) {
            return ((IParameter)par2).DownloadOrder - ((IParameter)par1).DownloadOrder;
        }
    }
}
