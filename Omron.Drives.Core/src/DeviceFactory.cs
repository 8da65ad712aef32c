using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

using Omron.Common.DataModel;
using Omron.Drives.BaseClasses;
using Omron.Drives.Scripting;
using Omron.Drives.Db;
using Omron.Drives.Comm;
using Omron.Common.Resources;
using Omron.Drives.Catalog;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Process-wide factory that builds drive devices from the parameter database, reusing compiled
    /// rule scripts from a cache when it can. Callers reach it through Instance, and its settings
    /// are shared by every caller.
    /// </summary>
    public class DeviceFactory : ICADeviceFactory, IDisposable
    {
        /// <summary>
        /// Created once by the static constructor and never replaced, so every caller of Instance
        /// gets this same object.
        /// </summary>
        private static DeviceFactory instance;
        private ScriptEngine scriptengine;
        private DeviceCacheManager cache;
        private bool applyFWCompatibility;

        static DeviceFactory()
        {
            // The constructor is protected, so this is the only instance the class itself creates.
            instance = new DeviceFactory();               
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceFactory"/> class.
        /// </summary>
        protected DeviceFactory()
        {
            // Default logger. The script engine and cache get it here, and Create hands them the
            // current Logger again, so a logger assigned later still takes effect.
            this.Logger = new TraceLogger();
            // Rules are compiled and cached by default. Scripts are dropped from parameters after
            // creation unless KeepDriveRules is set.
            this.InitializeDriveRules = true;
            this.KeepDriveRules = false;

            this.scriptengine = new ScriptEngine();
            this.scriptengine.Logger = this.Logger;
            this.cache = new DeviceCacheManager();
            this.cache.Logger = this.Logger;

            // SQLite is the default provider. Database must still be set before Create is called.
            this.CurrentProviderType = DataProviderType.SQLite;
            this.ScriptInterceptor = new LogScriptInterceptor();
        }

        /// <summary>
        /// Destructor of the class.
        /// </summary>
        ~DeviceFactory()
        {
            // Called with false, so no managed resource is released from the finalizer.
            this.Dispose(false);
        }

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        public static ICADeviceFactory Instance
        {
            get
            {
                return DeviceFactory.instance;
            }
        }

        /// <summary>
        /// <para>Gets or sets applyFWCompatibility.</para>
        /// <para>Flag to enable the compatibility in voltage class 240 drives</para>
        /// </summary>
        public bool ApplySpecialFirmwareCompatibility
        {
            get
            {
                return this.applyFWCompatibility;
            }

            set
            {
                this.applyFWCompatibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the Script Interceptor
        /// </summary>
        public IScriptInterceptor ScriptInterceptor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we want to apply or not the drive rules.
        /// </summary>
        public bool InitializeDriveRules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we want to keep or not the drive rules.
        /// </summary>
        /// <remarks>If we set to false, the scripts wont be serialised in the ShawdowDrive</remarks>
        /// <value>
        /// 	<c>true</c> if [keep drive rules]; otherwise, <c>false</c>.
        /// </value>
        public bool KeepDriveRules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use trace].
        /// </summary>
        /// <value><c>true</c> if [use trace]; otherwise, <c>false</c>.</value>
        public bool Verbose { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [support master commands].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [support master commands]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportMasterCommands { get; set; }

        /// <summary>
        /// Gets or sets the current language.
        /// </summary>
        /// <value>The current language.</value>
        public ICALanguage CurrentLanguage { get; set; }

        /// <summary>
        /// Gets or sets the current zone.
        /// </summary>
        /// <value>The current zone.</value>
        public ICAZone CurrentZone { get; set; }

        /// <summary>
        /// Gets or sets the current application.
        /// </summary>
        /// <value>The current application.</value>
        public ICAApplication CurrentApplication { get; set; }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>The database.</value>
        public string Database { get; set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        public ICALogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the type of the provider.
        /// </summary>
        /// <value>
        /// The type of the provider.
        /// </value>
        public DataProviderType CurrentProviderType { get; set; }

        /// <summary>
        /// Gets or sets the catalog manager.
        /// </summary>
        /// <value>
        /// The catalog manager.
        /// </value>
        public ICACatalogManager CatalogManager { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Everything is released already, so the finalizer has no work left.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Clone the parameter values from the device specified in oldDevice and patch them to the newly created device.
        /// Use the monitor to notify the creation progress.
        /// </summary>
        /// <param name="oldDevice">The old device</param>
        /// <returns>The new clone device.</returns>
        public ICADevice Clone(ICADevice oldDevice)
        {
            return this.Clone(oldDevice, null);
        }

        /// <summary>
        /// Clone the parameter values from the device specified in oldDevice and patch them to the newly created device.
        /// Use the monitor to notify the creation progress.
        /// </summary>
        /// <param name="oldDevice">The old device</param>
        /// <param name="monitor">An implementation of the IProgressMonitor. It blocks the main thread.</param>
        /// <returns>The new clone device.</returns>
        public ICADevice Clone(ICADevice oldDevice, ICAProgressMonitor monitor)
        {
            if (oldDevice == null)
            {
                throw new ArgumentNullException("oldDevice", "Parameter 'oldDevice' cannot be null.");
            }

            List<ICAParameter> paramsorderdown = new List<ICAParameter>();

            foreach (KeyValuePair<string, ICAParameter> parameterkey in oldDevice.Parameters)
            {
                // Only parameters whose current value differs from the default are carried over.
                // Everything else keeps the new device's defaults.
                if (parameterkey.Value.CurrentValue != parameterkey.Value.DefaultValue)
                {
                    paramsorderdown.Add(parameterkey.Value);
                }                
            }

            // Sorted by DownloadOrder, highest first, so values are written in that order (see
            // CompareParameter).
            paramsorderdown.Sort(CompareParameter);

            // Create the new device
            ICADevice d = this.Create(oldDevice.Connection, monitor);

            // A device without a parameter manager gets no values copied. Only the connection
            // settings below are transferred.
            if (d.ParameterManager != null)
            {
                ((IParameterManager)d.ParameterManager).SerializeMode = true;
                foreach (ICAParameter p in paramsorderdown)
                {
                    // Sets the values of the oldDevice parameters
                    if(d.Parameters.ContainsKey(p.Index))
                    {
                        // Parameters unknown to the new device are skipped silently, so nothing
                        // fails on a missing index.
                        d.Parameters[p.Index].CurrentValue = p.CurrentValue;
                    }
                }

                ((IParameterManager)d.ParameterManager).SerializeMode = false;
            }

            // copy the connection string;
            ((ICADeviceConnection)d.Connection).ConfigString = oldDevice.Connection.ConfigString;
            ((DeviceConnection)d.Connection).Address = oldDevice.Connection.Address;

            // The source device is left untouched and is not disposed.
            return d;
        }

        /// <summary>
        /// Change the oldDevice for the newProtocol preserving as much as possible the current parameter values that
        /// are different from the default ones. 
        /// </summary>
        /// <param name="newProtocol">The new protocol that identifies the new device, i.e., the device to which we want to migrate.</param>
        /// <param name="oldDevice">The existing device from which we wan to copy the current parameter values.</param>
        /// <returns>An ICADevice</returns>
        public ICADevice Change(ICADeviceConnection newProtocol, ICADevice oldDevice)
        {
            return this.Change(newProtocol, oldDevice, null);
        }

        /// <summary>
        /// Change the oldDevice for the newProtocol preserving as much as possible the current parameter values that
        /// are different from the default ones. Use the monitor to notify the creation progress.
        /// </summary>
        /// <param name="newProtocol">The new protocol that identifies the new device, i.e., the device to which we want to migrate.</param>
        /// <param name="oldDevice">The existing device from which we wan to copy the current parameter values.</param>
        /// <param name="monitor">An implementation of the IProgressMonitor. It blocks the main thread.</param>
        /// <returns>An ICADevice</returns>
        public ICADevice Change(ICADeviceConnection newProtocol, ICADevice oldDevice, ICAProgressMonitor monitor)
        {
            if (oldDevice == null)
            {
                throw new ArgumentNullException("oldDevice", "Parameter 'oldDevice' cannot be null.");
            }

            // Settings are only moved between devices of the same family. A different family code
            // throws before any device is built.
            if (oldDevice.Connection.Firmware.Model.Family.Code != newProtocol.Firmware.Model.Family.Code)
            {
                throw new ArgumentException(
                    "The new device and the old one must be at least from the same family. The 'oldDevice' family is " +
                    oldDevice.Connection.Firmware.Model.Family.Code + " where as the new one is " +
                    newProtocol.Firmware.Model.Family.Code + ".", "newProtocol");
            }

            List<ICAParameter> paramsorderdown = new List<ICAParameter>();

            foreach (KeyValuePair<string, ICAParameter> parameterkey in oldDevice.Parameters)
            {
                if (parameterkey.Value.CurrentValue != parameterkey.Value.DefaultValue)
                {
                    paramsorderdown.Add(parameterkey.Value);
                }
            }

            // Same descending DownloadOrder as Clone, so dependent values are written in a
            // consistent order.
            paramsorderdown.Sort(CompareParameter);

            // Create the new device
            ICADevice d = this.Create(newProtocol, monitor);

            if (d.ParameterManager != null)
            {
                ((IParameterManager)d.ParameterManager).SerializeMode = true;
                foreach (ICAParameter p in paramsorderdown)
                {
                    // Sets the values of the oldDevice parameters
                    if (d.Parameters.ContainsKey(p.Index))
                    {
                        // Values whose index does not exist on the target firmware or model are
                        // dropped without notice.
                        d.Parameters[p.Index].CurrentValue = p.CurrentValue;
                    }
                }

                ((IParameterManager)d.ParameterManager).SerializeMode = false;
            }

            // copy the connection string;
            ((ICADeviceConnection)d.Connection).ConfigString = oldDevice.Connection.ConfigString;
            ((DeviceConnection)d.Connection).Address = oldDevice.Connection.Address;

            // The oldDevice is not going to be used anymore:
            ((IDisposable)oldDevice).Dispose();
                        
            // oldDevice has been disposed by now. Callers must switch to the returned device and
            // not touch the old one again.
            return d;
        }

        /// <summary>
        /// Change the oldDevice for the device specified by newModel, newFirmware and protocol preserving as much as
        /// possible the current parameter values that are different from the default ones. 
        /// </summary>
        /// <param name="newModel">The new model.</param>
        /// <param name="newFirmware">The new firmware.</param>
        /// <param name="protocol">A ProtocolType value identifying the protocol.</param>
        /// <param name="oldDevice">The existing device from which we wan to copy the current parameter values.</param>
        /// <returns>An ICADevice</returns>
        public ICADevice Change(string newModel, int newFirmware, ProtocolType protocol, ICADevice oldDevice)
        {
            return this.Change(newModel, newFirmware, protocol, oldDevice, null);
        }

        /// <summary>
        /// Change the oldDevice for the device specified by newModel, newFirmware and protocol preserving as much as
        /// possible the current parameter values that are different from the default ones. 
        /// </summary>
        /// <param name="newModel">The new model.</param>
        /// <param name="newFirmware">The new firmware.</param>
        /// <param name="protocol">A ProtocolType value identifying the protocol.</param>
        /// <param name="oldDevice">The existing device from which we wan to copy the current parameter values.</param>
        /// <param name="monitor">An implementation of the IProgressMonitor. It blocks the main thread.</param>
        /// <returns>An ICADevice</returns>
        public ICADevice Change(string newModel, int newFirmware, ProtocolType protocol, ICADevice oldDevice, ICAProgressMonitor monitor)
        {
            // A connection can only be resolved from model, firmware and protocol through the
            // catalog, so this overload needs CatalogManager.
            if (this.CatalogManager == null)
            {
                throw new InvalidOperationException("The CatalogManager into the DeviceFactory must be initialized in order to use the 'Change' drive feature");
            }

            // search for the connection, and we don't need to clone it considering we are not going to share the cloned object with anyone else.
            ICADeviceConnection connection = this.CatalogManager.FindConnection(newModel, newFirmware, protocol);

            // No catalog entry for this model, firmware and protocol combination. The error is
            // logged and then thrown, so callers see it both ways.
            if (connection == null)
            {
                StringBuilder errorMsg = new StringBuilder("Cannot create device connection for device");
                errorMsg.AppendFormat(" {0}-FW {1}. ProtocolType: {2}", newModel, newFirmware.ToString(), protocol.ToString());
                this.Logger.LogError("Omron.Drives.Core.DeviceFactory.Change", errorMsg.ToString());
                throw new CAException(errorMsg.ToString());
            }

            // The family-code check and the disposal of oldDevice happen in the connection-based
            // overload.
            return this.Change(connection, oldDevice, monitor);
        }

        /// <summary>
        /// Creates a new device.
        /// </summary>
        /// <param name="protocol">A <see cref="ICADeviceConnection"/> representing the protocol desired.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">The protocol is null.</exception>
        /// <exception cref="InvalidOperationException">Property Database cannot be null.</exception>
        public ICADevice Create(ICADeviceConnection protocol)
        {
            return this.Create(protocol, null, null);
        }

        /// <summary>
        /// Creates the specified protocol.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="monitor">The monitor.</param>
        /// <returns></returns>
        public ICADevice Create(ICADeviceConnection protocol, ICAProgressMonitor monitor)
        {
            return this.Create(protocol, monitor, null);
        }

        /// <summary>
        /// Creates a new device.
        /// </summary>
        /// <param name="protocol">A <see cref="ICADeviceConnection"/> representing the protocol desired.</param>
        /// <param name="messages">An implementaion of ICAMessageBox interface.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">The protocol is null.</exception>
        /// <exception cref="InvalidOperationException">Property Database cannot be null.</exception>
        public ICADevice Create(ICADeviceConnection protocol, ICAMessageBox messages)
        {
            return this.Create(protocol, null, messages);
        }

        /// <summary>
        /// Creates a new device.
        /// </summary>
        /// <param name="protocol">A <see cref="ICADeviceConnection"/> representing the protocol desired.</param>
        /// <param name="monitor">The <see cref="ProgressMonitor"/></param>
        /// <param name="messages">An implementaion of ICAMessageBox interface.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">Protocol is null.</exception>
        /// <exception cref="InvalidOperationException">Property Database cannot be null.</exception>
        public ICADevice Create(ICADeviceConnection protocol, ICAProgressMonitor monitor, ICAMessageBox messages)
        {
            // Validations
            if (protocol == null)
            {
                // Checked before anything else, because the monitor caption and the cache lookup
                // both read protocol.
                throw new ArgumentNullException("protocol", "The protocol cannot be null.");
            }

            // The whole chain is dereferenced later (family code, model caption), so a partly
            // filled connection is rejected here.
            if (protocol.Firmware == null || protocol.Firmware.Model == null || protocol.Firmware.Model.Family == null || protocol.Firmware.Model.Family.Type == null)
            {
                throw new ArgumentNullException("protocol", "protocol has to be fully defined. The property Fimware, Model or Family is not defined.");
            }
            
            if (this.CurrentLanguage == null)
            {
                throw new InvalidOperationException("The CurrentLanguage property is null. Please specify one.");
            }

            if (string.IsNullOrEmpty(this.Database))
            {
                throw new InvalidOperationException("The Database property is null. Please specify one.");
            }

            if (this.CurrentZone == null)
            {
                throw new InvalidOperationException("The CurrentZone property is null. Please specify a zone.");
            }

            if (this.Logger == null)
            {
                throw new InvalidOperationException("Property logger cannot be null.");
            }

            if (messages == null)
            {
                // Messages always has a value from here on, so managers never receive null.
                messages = new ConsoleMessageBox();
            }

            if (monitor != null)
            {
                // The task is given 100 work units. EndTask is only reached when creation
                // succeeds, and an exception leaves the task open.
                monitor.BeginTask("Creating device " + protocol.Firmware.Model.Caption, 100);
            }

            // Firs we create the device 
            Device device = null;

            // Init cache
            this.cache.Logger = this.Logger;
            // The cache is told the current database version and language before any lookup, so
            // those values are always set when Get or Put run.
            this.cache.DatabaseVersion = this.GetDatabaseVersion();
            // Uses the factory's CurrentLanguage, which was validated above.
            this.cache.CurrentLanguage = this.CurrentLanguage.Caption;

            // Configure the scriptengine

            this.scriptengine.Logger = this.Logger;
            // Verbose mode routes script execution through ScriptInterceptor. Otherwise no
            // interceptor is attached.
            if (this.Verbose)
            {
                this.scriptengine.Verbose = true;
                this.scriptengine.Interceptor = this.ScriptInterceptor;
            }
            else
            {
                this.scriptengine.Verbose = false;
                this.scriptengine.Interceptor = null;
            }

            // 1. Check if the device is in the cache and if the cache is enabled
            if (this.InitializeDriveRules)
            {
                // The cache is only opened when rules are initialized. The matching Close below
                // uses the same condition.
                this.cache.Open();
                device = this.cache.Get(protocol);
            }

            if (device == null)
            {
                // 3. Create the device using the DeviceDataManager
                device = CreateDeviceByDatabase(protocol, monitor, device);
            }
            else
            {
                // We need to load the assembly
                byte[] compiledApplicationRules = File.ReadAllBytes(device.CompiledScriptAssemblyPath);
                // The compiled rule assembly is loaded from a byte copy of the cached file, not by
                // path.
                Assembly assembly = Assembly.Load(compiledApplicationRules);

                //Set the script's parameters since we want to have a reference to this parameter. We use the ReferenceEquals in the scripts
                this.scriptengine.Parameters.Clear();
                // The engine must hold the very same parameter objects as the device, because the
                // scripts compare parameters with ReferenceEquals. It is cleared first so
                // parameters from an earlier device are not left in it.
                foreach (KeyValuePair<string, ICAParameter> parpair in device.Parameters)
                {
                    this.scriptengine.Parameters.Add((IScriptParameter)parpair.Value);
                }

                device.Rules = this.scriptengine.Create(assembly);  // Loads the scripts into the classes
                // The cached assembly was compiled with an interceptor, but verbose mode is off.
                // The device is rebuilt from the database so the compiled scripts match the
                // current setting.
                if (device.Rules.ExistsInterceptor && !this.scriptengine.Verbose)
                {
                    this.scriptengine.Verbose = false;
                    this.scriptengine.Interceptor = null;
                    
                    device = null;
                    device = CreateDeviceByDatabase(protocol, monitor, device);
                }
                else if (!device.Rules.ExistsInterceptor && this.scriptengine.Verbose)
                {
                    // The cached assembly has no interceptor, but verbose mode is on. A rebuild
                    // compiles one in. This also replaces the public ScriptInterceptor property.
                    this.scriptengine.Verbose = true;
                    this.ScriptInterceptor = new Log4NetScriptInterceptor();
                    this.scriptengine.Interceptor = this.ScriptInterceptor;

                    device = null;
                    device = CreateDeviceByDatabase(protocol, monitor, device);
                }
                else
                {
                    // Configure the device
                    device.Provider = new DbCore(this.CurrentProviderType, this.Database);
                    device.Language = this.CurrentLanguage;
                    device.Zone = this.CurrentZone;

                    device.Provider.SetZoneAndLanguage(this.CurrentZone, this.CurrentLanguage);
                    // Load database extensions 
                    device.Provider.LoadExtension(this.CurrentLanguage);

                    device.Connection = protocol;
                    // Marks the device as built from cached compiled scripts, not from a database
                    // build.
                    device.ConnectionState = ConnectionType.CompiledScripts;
                    device.Logger = this.Logger;
                }
            }

            // 4. Create all the managers. For Maintenance mode we have not...
            device.SupportsMasterCommands = this.SupportMasterCommands;
            // Set before InitializeManagers so managers created there can see these values.
            device.Messages = messages;

            // Close zone info (we use one connection for all the zones);
            if (this.InitializeDriveRules)
            {
                // Closed after both the lookup and any Put done during a rebuild.
                this.cache.Close();
            }

            // Works the same for cached and rebuilt devices. Which managers exist depends on the
            // device's function states.
            this.InitializeManagers(device);

            // Initialize the drive rules managers.
            if (this.InitializeDriveRules && device.ParameterManager != null && device.ParameterManager is IScriptManager)
            {
                // Rules get the parameter manager only when it implements IScriptManager.
                // Otherwise the rules have no manager attached.
                device.Rules.SetDriveRulesManagers(device.ParameterManager as IScriptManager);
            }
            
            // remove the scripts if we don't want to keep them...
            if (!this.KeepDriveRules)
            {
                // Drops the script of every parameter once rules are wired, so they are not
                // serialised with the device.
                foreach (KeyValuePair<string, ICAParameter> par in device.Parameters)
                {
                    IScriptParameter iscriptpar = par.Value as IScriptParameter;
                    iscriptpar.Script = null;
                }
            }

            if (monitor != null)
            {
                monitor.EndTask();
            }

            // return the device.
            return device;
        }

        /// <summary>
        /// The device argument is overwritten at once, so whatever is passed in is ignored.
        /// </summary>
        private Device CreateDeviceByDatabase(ICADeviceConnection protocol, ICAProgressMonitor monitor, Device device)
        {
            device = new Device();
            device.Connection = protocol;
            
            DeviceDataManager deviceDataManager = new DeviceDataManager(
                protocol, this.CurrentZone, this.CurrentLanguage, monitor, this.InitializeDriveRules, this.CurrentProviderType, this.Database);
            deviceDataManager.Logger = this.Logger;
            // The database connection stays open for the whole initialization and is closed only
            // after the cache Put.
            deviceDataManager.Provider.OpenDatabaseConnection();

            if (this.InitializeDriveRules)
            {
                // Compiled rules are written straight to the cache's path for this protocol, so
                // the later Put refers to an existing file.
                this.scriptengine.OutputAssembly = this.cache.GetAssemblyPath(protocol);
            }

            // When InitializeDriveRules is false, the data manager is created with that flag and
            // no cache path is assigned.
            deviceDataManager.Initialize(device, this.scriptengine);

            // Create the device but before cache it.
            if (this.InitializeDriveRules)
            {
                // The device is stored together with its compiled assembly so later Create calls
                // can skip the database build.
                this.cache.Put(protocol, device, deviceDataManager.CompiledScriptAssembly);
            }

            deviceDataManager.Provider.CloseDatabaseConnection();
            return device;
        }

        /// <summary>
        /// Gets the database version.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">Property Database cannot be null.</exception>
        private string GetDatabaseVersion()
        {
            // Only null is rejected here. Create has already rejected an empty string before it
            // calls this.
            if (this.Database == null)
            {
                throw new InvalidOperationException("Property Database cannot be null.");
            }

            string dbVersion = string.Empty;
            // Stays -1 if the upgrade manager does not fill it in, which gives a version of
            // "-1.-1".
            int dbRevision = -1;
            int dbMinorRevision = -1;
            IList<UpgradeVerBase> upgrades = new List<UpgradeVerBase>();

            UpgradeManager upManager = new UpgradeManager();
            upManager.GetDatabaseVersionData(this.Database, ref dbMinorRevision, ref dbRevision, ref upgrades, this.CurrentProviderType);

            // save in cache;
            dbVersion = string.Empty + dbMinorRevision + "." + dbRevision;
            foreach (UpgradeVerBase up in upgrades)
            {
                dbVersion = dbVersion + "." + up.Id;
            }

            return dbVersion;
        }

        /// <summary>
        /// Initializes the managers.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <exception cref="ArgumentNullException">Mandatory argument null</exception>
        protected void InitializeManagers(Device device)
        {
            // Called for both cached and database-built devices, so every device gets the same
            // manager setup.
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            // Comms            
            device.CommManager = CommManagerFactory.Instance.Create(device);

            // A device without a communication provider cannot be used, so creation fails here
            // instead of returning a device that cannot communicate.
            if (device.CommManager == null)
            {
                throw new InvalidOperationException("Cannot find ComProvider for " + device.Connection.Caption);
            }

            // Must run before the other managers are created, since those factories receive the
            // device with its comm manager already set up.
            device.CommManager.InitializeCommProvider(device.Connection, device.Logger); // necessary

            // Parameters manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Parameters))
            {
                // Parameter defaults are reset right after creation, so cloned or changed values
                // written later in Clone or Change land on top of the defaults.
                device.ParameterManager = ParameterManagerFactory.Instance.Create(device);

                // Load all the cached parameters: this operation tends to be very expensive. The SetToDefault
                // does most of the initialization work of the parameters.
                if (device.ParameterManager != null)
                {
                    (device.ParameterManager as IScriptManager).ResetToDefaults(false);
                }
            }

            // Alarm manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Alarm))
            {
                device.AlarmManager = AlarmManagerFactory.Instance.Create(device);
            }

            // Autotune manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.AutoTune))
            {
                device.AutoTuneManager = AutoTuneManagerFactory.Instance.Create(device);
            }

            // Motor and Motor setup manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Motor))
            {
                device.MotorManager = MotorManagerFactory.Instance.Create(device);
            }

            // MotorAutoTuneManager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.MotorSetup))
            {
                // The CL Monitor Manager must be already instantiate. We don't need to call the MonitorManager factory
                // since we know that the MonitorManager is being use internally by the device.
                if (device.MonitorManager == null)
                {
                    // Motor setup depends on the monitor manager, so one is created here if none
                    // exists. The encoder and status branch below reuses it.
                    device.MonitorManager = new MonitorManager(device);
                }

                // Motor setup managers are attached only when a motor manager exists. Otherwise
                // the MotorSetup function has no effect.
                if (device.MotorManager != null)
                {
                    device.MotorManager.MotorSetupManager = MotorSetupManagerFactory.Instance.Create(device);
                    device.MotorManager.OnlineMotorSetupManager = OnlineMotorSetupManagerFactory.Instance.Create(device);
                }
            }
            
            // Monitor manager            
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Encoder) || 
                device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Status))
            {
                // A single monitor manager is shared by encoder, status and motor setup. It is
                // only created when missing.
                if (device.MonitorManager == null)
                {
                    device.MonitorManager = new MonitorManager(device);
                }

                // Analog and Digital encoder monitor
                if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Encoder))
                {
                    device.EncoderManager = EncoderManagerFactory.Instance.Create(device);
                }

                // Status and inputs/outputs manager.
                if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Status))
                {
                    device.StatusManager = StatusManagerFactory.Instance.Create(device);
                }
            }

            // Data Trace Manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.Trace))
            {
                // Trace, FFT and real-time trace come from the same factory and are told apart by
                // the function id passed in.
                device.DataTraceManager = TraceManagerFactory.Instance.Create(device, (int)DriveFunction.Trace);
            }

            // FFT Manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.FFT))
            {
                device.FFTManager = TraceManagerFactory.Instance.Create(device, (int)DriveFunction.FFT);
            }

            // RealTime Manager
            if (device.Functions.GetFunctionState((FunctionState)(Int32)DriveFunction.RealTimeTrace))
            {
                // Any failure here is ignored. RealTimeTraceManager stays null and the device is
                // still returned.
                try
                {
                    device.RealTimeTraceManager = TraceManagerFactory.Instance.Create(device, (int)DriveFunction.RealTimeTrace);
                }
                catch (Exception) // Timeout, etc... We igonre it. The device will not support realtime trace but that fine.
                {
                }
            }

            // DeviceManager
            device.DeviceManager = DeviceManagerFactory.Instance.Create(device);
            device.FunctionCommunicationManager = new FunctionCommunicationManager(device);
            device.FunctionManager = FunctionBlocksManagerFactory.Instance.Create(device);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the script engine is released, and only on an explicit Dispose. The cache
                // and the devices that were created are not touched.
                this.scriptengine.Dispose();
            }
        }

        #region Private methods

        /// <summary>
        /// Sorts descending by DownloadOrder. For orders 1, 5 and 3 the result is 5, 3, 1. The
        /// subtraction assumes the difference fits in an int.
        /// </summary>
        private int CompareParameter(ICAParameter par1, ICAParameter par2)
        {
            return ((IParameter)par2).DownloadOrder - ((IParameter)par1).DownloadOrder;
        }

        #endregion
    }
}
