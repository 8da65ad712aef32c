using Omron.Drives.Db;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Omron.Common.DataModel;
using Omron.Drives.Discovery;
using Resources = Omron.Common.Resources.Resources;

namespace Omron.Drives.Catalog
{
    /// <summary>
    /// Drives' Catalog Access Manager.
    /// Provides access to the catalog and a bunch of useful functions to obtain information to manage the CX-Drive software at the enterprise level.
    /// </summary>
	public class CatalogManager : ICACatalogManager
    {
		#region Private/Internal Data and methods

		private const string DatabaseFolder = @"\DriveDB\";
		private const string DatabaseName   = @"\DriveDB.cxd";

		/// <summary>
		/// Maximum score possible when comparing a model and a firmware.
		/// Above this constant all the scores are equivalent to the firmware and model being in a degraded mode.
		/// </summary>
        private const int MaximumFirmwareScore = 192;

        private ICAZone currentZone;
        private ICAApplication currentApplication = DriveApplication.CXDrive;
        private ICALanguage currentLanguage = DeviceLanguage.Default;

        private IDataProvider dataProvider;
        
        private string unitFilter;

        private bool connectionOpened;
        private WeakReference types;

        private string databasePath = string.Empty;

        private static string databaseVersion = null;
        private ModelIdentificator modelIdentify;

        private FirmwarePatcher firmwarePatcher;
        private ModelNamePatcher modelNamePatcher = new ModelNamePatcher();

        private DataProviderType dataProviderType;
        
        /// <summary>
        /// Creates a new instance of the Drives Catalog Access Module with the default Database Provider.
        /// </summary>
        public CatalogManager()
            : this(DataProviderType.AccessSql, LanguageType.English)
        {

        }

        /// <summary>
        /// Creates a new instance of the Drives Catalog Access Module with the default Database Provider.
        /// </summary>
        /// <param name="language">The default language to be used when accessing the catalog.</param>
        public CatalogManager(LanguageType language)
            : this(DataProviderType.AccessSql, language)
        {

        }

        /// <summary>
        /// Creates a new instance of the Drives Catalog Access Module.
        /// </summary>
        /// <param name="providerType">The provider to be used to get the data from the database.</param>
        /// <param name="language">The default language to be used when accessing the catalog.</param>
		public CatalogManager(DataProviderType providerType, LanguageType language)
		{
		    this.Logger = new TraceLogger();
            this.firmwarePatcher = new FirmwarePatcher();
            ApplySpecialFirmwareCompatibility = false;
            OnlineSupport = false;

            dataProviderType = providerType;
            dataProvider = ProviderFactory.Instance.Create(dataProviderType);

            // Extended providers need the database path and language at construction time, so the
            // path is read from the registry here, before Open is called.
            if (dataProvider is IExtDataProvider)
            {
                GetDatabasePath();
                ((IExtDataProvider)dataProvider).LoadDbExtension(databasePath, language);
            }
        }

        /// <summary>
        /// Gets the DB version.
        /// </summary>
        public static String DatabaseVersion
        {
            get
            {
                // The version is resolved once and kept in a static field shared by all instances.
                // A value assigned through the setter skips the attribute lookup and the format
                // check.
                if (databaseVersion == null)
                {
                    // get attribute property
                    Assembly assembly = Assembly.GetAssembly(typeof(DBVersionAttribute));

                    if (assembly == null)
                    {
                        throw new InvalidOperationException("Assembly with attribute 'DBVersion' cannot be null.");
                    }

                    object[] attributes = assembly.GetCustomAttributes(typeof(DBVersionAttribute), false);

                    if (attributes == null)
                    {
                        throw new InvalidOperationException("Attribute 'DBVersion' of Assembly cannot be null.");
                    }

                    // Only the first DBVersion attribute is used. If there is none,
                    // databaseVersion stays null, and the validation below throws.
                    foreach (object att in attributes)
                    {
                        if (att.GetType() == typeof(DBVersionAttribute))
                        {
                            DBVersionAttribute dbVersion = (DBVersionAttribute)att;
                            databaseVersion = dbVersion.VersionDB;
                            break;
                        }
                    }

                    if (!ValidateDBVersion(databaseVersion))
                    {
                        throw new InvalidOperationException("'DBVersion' doesn't has the correct format.");
                    }
                }
                
                return databaseVersion;
            }

            set
            {
                databaseVersion = value;
            }
        }

        /// <summary>
        /// Validates that the string conforms to the DBVSION that is used by the CAM to
        /// find the appropriate catalog.
        /// </summary>
        /// <param name="versionDBase"></param>
        /// <returns></returns>
        private static bool ValidateDBVersion(string versionDBase)
        {
            String patternDBVersion  = @"([0-9]+\.[0-9]+)";

            if (String.IsNullOrEmpty(versionDBase))
            {
                throw new InvalidOperationException("Property 'DatabaseVersion' cannot be null.");
            }

            // The pattern is not anchored, so any string that contains digits, a dot and digits
            // passes, for example "v2.10-beta".
            return Regex.Match(versionDBase, patternDBVersion, RegexOptions.CultureInvariant).Success;
        }

        /// <summary>
        /// Defines a filter for units.
        /// </summary>
        public string CurrentUnitFilter
        {
            get 
            { 
                return unitFilter; 
            }

            set 
            {
                // This is an ordinal string comparison, so a filter that differs only in case
                // counts as a change.
                if (unitFilter != value)
                {
                    unitFilter = value;
                    // Only a real change of the filter invalidates the cached types. Setting the
                    // same value again keeps the cache.
                    Invalidate = true;
                }
            }
        }

        /// <summary>
        /// True if this instance of the catalog manager supports the special firmware compatibility corrections.
        /// false otherwise.
        /// </summary>
        public bool ApplySpecialFirmwareCompatibility
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a trace object for the catalog manager.
        /// </summary>
        public ICALogger Logger
        {
            get;
            set;
        }

        #endregion

        #region ICACatalogManager implementation

        /// <summary>
        /// Device Families from backing data store indexed by name.
        /// </summary>
        public ICollection<ICADeviceType> Types
        {
            get { return LoadTypes(); }
        }

        /// <summary>
        /// Zones from backing data store indexed by name.
        /// </summary>
        public ICollection<ICAZone> Zones
        {
            get { return LoadZones(); }
        }

        /// <summary>
        /// Applications from backing data store indexed by name.
        /// </summary>
        public ICollection<ICAApplication> Applications
        {
            get { return LoadApplications(); }
        }

        /// <summary>
        /// Languages from backing data store indexed by name.
        /// </summary>
        public ICollection<ICALanguage> Languages
        {
            get { return LoadLanguages(); }
        }

        /// <summary>
        /// Current zone.
        /// </summary>
        public ICAZone CurrentZone
        {
            get
            {
                if (!connectionOpened)
                {
                    throw new InvalidOperationException("Database is not opened yet.");
                }

                return currentZone; 
            }
            
            set
            {
                if (!connectionOpened)
                {
                    throw new InvalidOperationException("Database is not opened yet.");
                }

                currentZone = value; 
                // The cached types were filtered by the previous zone.
                Invalidate = true;
            }
        }

        /// <summary>
        /// Current application to filter the database of drives.
        /// </summary>
        public ICAApplication CurrentApplication
        {
            get
            {
                if (!connectionOpened)
                {
                    throw new InvalidOperationException("Database is not opened yet.");
                }

                return currentApplication;
            }

            set 
            {
                if (!connectionOpened)
                {
                    throw new InvalidOperationException("Database is not opened yet.");
                }
                currentApplication = value; 
            }
        }

        /// <summary>
        /// Current language.
        /// </summary>
        public ICALanguage CurrentLanguage
        {
            get
            {
                if (!connectionOpened)
                {
                    throw new InvalidOperationException("Database is not opened yet.");
                }
                
                return currentLanguage;
            }

            set 
            {
                if (!connectionOpened)
                {
                    throw new InvalidOperationException("Database is not opened yet.");
                }

                currentLanguage = value;

                // Both resource cultures follow the language code. A code that CultureInfo does
                // not accept throws here after currentLanguage has already been changed.
                Resources.Culture = new CultureInfo(currentLanguage.Code);
                Common.Resources.ImageResources.Culture = new CultureInfo(currentLanguage.Code);
            }
        }

        /// <summary>
        /// Current provider mechanism to access DB.
        /// Defined by DataProviderType.
        /// </summary>
        [CLSCompliant(false)]
        public IDataProvider CurrentProvider
        {
            get { return dataProvider; }
            set { dataProvider = value; }
        }

        /// <summary>
        /// Current database information.
        /// </summary>
        public string Database
        {
            get { return databasePath; }
            set { databasePath = value; }
        }

        /// <summary>
        /// Gets an hardcoded list with all the possible units that can be found in a catalog.
        /// </summary>
        public ICollection<string> Units
        {
            // This list is built fresh on every read, so callers can change it without affecting
            // other reads.
            get { return new List<string>() { "ML", "ML04", "ML16", "ML64", "ECT04", "ECT16", "ECT64", "KS02" }; }
        }

        /// <summary>
        /// True once the device information has been loaded and the discovery based lookups can be used.
        /// </summary>
        public Boolean OnlineSupport
        {
            get;
            private set;
        }

        internal ModelIdentificator ModelIdentificator
        {   
            get
            {
                if (modelIdentify == null)
                {
                    // The identificator is created once, using the application and zone current at
                    // that moment. Changing CurrentZone or CurrentApplication later does not
                    // rebuild it.
                    modelIdentify = new ModelIdentificator(currentApplication, currentZone);
                }

                return modelIdentify;
            }
        }

        /// <summary>
        /// When set to true the catalog will look for more information in the database again
        /// before processing a LoadTypes call.
        /// </summary>
        protected internal bool Invalidate
        {
            get;
            set;
        }

        /// <summary>
        /// Compatibility detail used when looking for compatible device details.
        /// </summary>
        private CompatibilityDetail CompatibilityDetail
        {
            get
            {
                if (ApplySpecialFirmwareCompatibility)
                {
                    return CompatibilityDetail.Special;
                }

                return CompatibilityDetail.Normal;
            }
        }

        #endregion



        #region ICACatalogManager methods

        /// <summary>
        /// Opens the connection to the Drives' database.
        /// </summary>
        public void Open()
        {
            if (String.IsNullOrEmpty(DatabaseVersion))
            {
                throw new InvalidOperationException("Property 'DatabaseVersion' cannot be null.");            
            }

            if (dataProvider == null)
            {
                throw new InvalidOperationException("Property 'dataProvider' cannot be null.");
            }

            try
            {
                // The path is re-read on every Open, which overwrites any value assigned through
                // the Database property when the registry key is present.
                GetDatabasePath();
                dataProvider.Open(Database);
                // This flag is set only after the provider opens successfully. Every lookup checks
                // it first.
                connectionOpened = true;
            }
            catch (Exception ex)
            {
                throw new CAException("Cannot open database " + Database + ".", ex);
            }
        }

        /// <summary>
        /// If the application is a special Drives application, it will create a complete model
        /// database in memory that extends the capability matrix.
        /// </summary>
        public void GetDevices()
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            // The cast requires CurrentApplication to be set. Its id has to be a valid
            // ApplicationType value.
            var ddataSet = new DevicesInfoDataSet(CurrentProvider, (ApplicationType)CurrentApplication.Id);
            ddataSet.Initialize();

            // The data set is stored in a static shared across instances, and OnlineSupport gates
            // the firmware-based connection lookups.
            DriveConstants.DevicesInfoDataSet = ddataSet.DriveDataSet;
            OnlineSupport = true;
        }

        /// <summary>
        /// Closes the connection to the Drives' database.
        /// </summary>
        public void Close()
        {

            if (dataProvider == null)
            {
                throw new InvalidOperationException("Property 'dataProvider' cannot be null.");
            }

            try
            {
                // The connection is force-closed, and the opened flag is cleared only if closing
                // succeeds.
                dataProvider.ForcedClose();
                connectionOpened = false;
            }
            catch (Exception ex)
            {
                throw new CAException("Cannot close database " + Database + ".", ex);
            }
        }

        /// <summary>
        /// Find a family by its code.
        /// </summary>
        /// <param name="familyCode">Unique Family Code to identify a certain Drive.</param>
        public ICADeviceFamily FindFamily(String familyCode)
        {
            if (String.IsNullOrEmpty(familyCode))
            {
                throw new ArgumentException("parameter 'familyCode' cannot be null or empty.", "familyCode");
            }

            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            foreach (var devType in Types)
            {
                foreach (var devFam in devType.Families)
                {
                    if (devFam.Code == familyCode)
                    {
                        return devFam;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Find a drive by its model name.
        /// </summary>
        /// <param name="modelCode">Drive's model code.</param>
        /// <returns>A model that represents the drive.</returns>
        public ICADeviceModel FindModel(string modelCode)
        {
            return this.FindModel(modelCode, null);
        }

        /// <summary>
        /// Find a drive by its model name.
        /// </summary>
        /// <param name="modelCode">Drive's model code.</param>
        /// <param name="motorCode">For motor with leads drive the lead code would be specified in this parameter, for other drives : NULL.</param>
        /// <returns>A model that represents the drive.</returns>
        public ICADeviceModel FindModel(string modelCode, string motorCode)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            if (String.IsNullOrEmpty(modelCode))
            {
                throw new ArgumentException("parameter 'modelCode' cannot be null or empty.", "modelCode");
            }

            // The code is mapped to its compatible model name when one exists. Otherwise the input
            // code is kept.
            modelCode = GetCompatibleModel(modelCode);

            return this.FindModelByModelCode(modelCode, motorCode);
        }

        /// <summary>
        /// Find a drive by its model name.
        /// </summary>
        /// <param name="modelCode">Drive's model code.</param>
        /// <param name="motorCode">For motor with leads drive the lead code would be specified in this parameter, for other drives : NULL.</param>
        /// <returns>A model that represents the drive.</returns>
        private ICADeviceModel FindModelByModelCode(string modelCode, string motorCode)
        {
            List<ICADeviceModel> models = this.FindModels(modelCode);

            // When the exact database lookup finds nothing, the greedy substring search across all
            // types is tried.
            if (models.Count == 0)
            {
                ICADeviceModel greedyResult = this.FindModelGreedy(modelCode);
                
                if (greedyResult != null)
                {
                    models.Add(greedyResult);
                }
            }

            foreach (var model in models)
            {
                // Without a motor code, the model name is checked. With a motor code, the motor
                // name is checked, which tells apart models that share a model code.
                if (String.IsNullOrEmpty(motorCode))
                {
                    if (this.modelNamePatcher.CheckModelName(model, modelCode))
                    {
                        return model;    
                    }
                }
                else
                {
                    if (this.modelNamePatcher.CheckModelMotorName(model, motorCode))
                    {
                        return model;    
                    }
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Find a models name by its product code.
        /// </summary>
        /// <param name="productCode">Product Code of a specific drive supported in OTF.</param>
        /// <returns>A list of DeviceModel items.</returns>
        public List<String> FindModelsNameByProductCode(string productCode)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("CatalogManager is not opened yet.");
            }
            string comms = string.Format(CultureInfo.InvariantCulture, "%ProductCode:{0}", productCode);
            List<string> deviceModels = new List<string>();
            // The devices table exists only after GetDevices has run. Until then, this returns an
            // empty list.
            if (DriveConstants.DevicesInfoDataSet != null &&
                DriveConstants.DevicesInfoDataSet.Tables.Count > 0)
            {
                // This is a LIKE filter on a DataTable, with single quotes doubled so the product
                // code stays inside the string literal. The leading % matches any prefix, and with
                // no trailing wildcard the property text has to end with the product code.
                var foundCompleteDevices = DriveConstants.DevicesInfoDataSet.Tables["CompleteDevices"].Select(string.Format(CultureInfo.InvariantCulture, "DeviceCommsProperties LIKE '{0}'", comms.Replace("'", "''")));
                if (foundCompleteDevices != null)
                {
                    foreach (var foundDevice in foundCompleteDevices)
                    {
                        ICADeviceName deviceName = new DeviceName(foundDevice);
                        // Each model name is added only once, and only when its zone and
                        // application masks pass the current filters.
                        if (this.ValidateMasks(deviceName.ZoneMask, deviceName.ApplicationMask) && !deviceModels.Contains(deviceName.DeviceModel))
                        {
                            deviceModels.Add(deviceName.DeviceModel);
                        }
                    }
                }
            }

            return deviceModels;
        }
        
        /// <summary>
        /// Find the model name by its product code.
        /// </summary>
        /// <param name="modelCode">Model Code of a specific drive supported in OTF.</param>
        /// <returns>The model name.</returns>
        public String FindModelName(string modelCode)
        {
            if (String.IsNullOrEmpty(modelCode))
            {
                throw new ArgumentException("parameter 'modelCode' cannot be null or empty.", "modelCode");
            }

            string result = String.Empty;

            // A direct name lookup is attempted only for codes without wildcard characters.
            // Wildcard codes, and codes with no direct name, go through the compatible-model path.
            if (!ModelIdentificator.ModelNameCointainsWildChar(modelCode))
            {
                result = this.ModelIdentificator.GetCompatibleModelName(modelCode);
            }

            if (String.IsNullOrEmpty(result))
            {
                var details = this.ModelIdentificator.GetCompatibleModel(modelCode);

                // If no compatible model is found, details may be null, and no model is looked up.
                ICADeviceModel deviceModel = details == null ? null : this.FindModelByModelCode(details.Devices_ModelName, String.Empty);
                if (deviceModel != null)
                {
                    result = deviceModel.Caption;
                }
            }

            return result;
        }

        public List<ICADeviceModel> FindModelsByOptionBoard(string optionBoardCode)
        {
            string option = optionBoardCode;
            List<ICADeviceModel> optionList = new List<ICADeviceModel>();
            // This helper has no open-connection check and no argument check before it queries the
            // provider.
            DbDataReader reader = this.CurrentProvider.GetModelsFromOptionBoardName(option);
            optionList = GetDeviceModelList(reader);
            return optionList;
        }

        /// <summary>
        /// Find the device connection based on model code name and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="unitName">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnection(string modelCode, int firmware, string unitName)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            if (String.IsNullOrEmpty(modelCode))
            {
                throw new ArgumentException("parameter 'modelCode' cannot be null or empty.", "modelCode");
            }

            if (String.IsNullOrEmpty(unitName))
            {
                throw new ArgumentException("parameter 'unitName' cannot be null or empty.", "unitName");
            }

            // These model series need a motor code to identify a unique model, so this overload
            // rejects them.
            if (modelCode.Contains("SGDH") || modelCode.Contains("SGDS") || modelCode.Contains("SGDV"))
            {
                throw new ArgumentException("The models of SGDH, SGDS and SGDV are not supported by this FindConnection method. Please provide a motor code to identify the device uniquely.", "modelCode");
            }

            ICADeviceModel model = null;

            List<ICADeviceModel> models = this.FindModels(modelCode);

            if (models.Count == 0)
            {
                model = this.FindModelGreedy(modelCode);
            }
            else
            {
                model = models[0];

                // When several models match, the first row returned wins, and only a warning is
                // logged.
                if (models.Count > 1)
                {
                    this.Logger.LogWarning("CatalogManager", String.Concat("Found ", models.Count, " models matching the given model name '", modelCode, "', selecting first one."));
                }
            }

            if (model == null)
            {
                this.Logger.LogWarning("CatalogManager", "Cannot find model '" + modelCode + "'.");
            }
            else
            {
                ProtocolType unitProtocol = ProtocolManager.FindProtocol(model.Family.Type.Id, unitName);

                return this.FindConnection(unitProtocol, DeviceFirmwareFormat.Hexa, model, modelCode, firmware.ToString(CultureInfo.InvariantCulture));                     
            }

            return null;
        }

        /// <summary>
        /// Find the device connection based on model family name, model code name and firmware.
        /// </summary>
        /// <param name="familyName">Device model family name.</param>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="unitName">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnection(String familyName, string modelCode, String firmware, String unitName)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            if (String.IsNullOrEmpty(familyName))
            {
                throw new ArgumentException("parameter 'familyName' cannot be null or empty.", "familyName");
            }

            if (String.IsNullOrEmpty(modelCode))
            {
                throw new ArgumentException("parameter 'modelCode' cannot be null or empty.", "modelCode");
            }

            if (String.IsNullOrEmpty(unitName))
            {
                throw new ArgumentException("parameter 'unitName' cannot be null or empty.", "unitName");
            }

            ICADeviceModel model = null;

            List<ICADeviceModel> models = FindModels(modelCode);

            if (models.Count == 0)
            {
                model = this.FindModelGreedy(modelCode);
            }
            else
            {
                foreach (ICADeviceModel item in models)
                {
                    if (item.Family.Code == familyName)
                    {
                        model = item;
                        break;
                    }
                }
            }

            if (model == null)
            {
                this.Logger.LogWarning("CatalogManager", "Cannot find model " + modelCode + " of family " + familyName + ".");

                // When the family does not match, each compatible model name is tried in turn
                // until one of them belongs to the given family.
                model = this.FindModelWithAmbiguity(modelCode, familyName);
            }
            
            if (model != null)
            {
                // This overload resolves the protocol with the current application id. The other
                // unit-name overloads use only the type id.
                ProtocolType unitProtocol = ProtocolManager.FindProtocol(currentApplication.Id, model.Family.Type.Id, unitName);

                return this.FindConnection(unitProtocol, DeviceFirmwareFormat.Hexa, model, modelCode, firmware.ToString(CultureInfo.InvariantCulture));
            }

            return null;
        }

        /// <summary>
        /// Find the device connection based on model family name, model code name and firmware.
        /// </summary>
        /// <param name="familyName">Device model family name.</param>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="unitName">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnection(String familyName, string modelCode, int firmware, String unitName)
        {
            return FindConnection(familyName, modelCode, firmware.ToString(CultureInfo.InvariantCulture), unitName);
        }

        /// <summary>
        /// Find the device connection based on model code name and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnection(string modelCode, int firmware, ProtocolType protocol)
        {
            return FindConnectionByVendorName(modelCode, null, firmware, protocol);
        }

        /// <summary>
        /// Find the device connection based on model code name and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnection(string modelCode, string firmware, ProtocolType protocol)
        {
            return FindConnectionByVendorName(modelCode, null, firmware, protocol);
        }
        
        /// <summary>
        /// Find the device connection based on model code name, motor code and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>        
        /// <param name="motorCode">Motor code name.</param>  
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByVendorName(string modelCode, string motorCode, int firmware, ProtocolType protocol)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            if (String.IsNullOrEmpty(modelCode))
            {
                throw new ArgumentException("parameter 'modelCode' cannot be null or empty.", "modelCode");
            }

            ICADeviceModel model = String.IsNullOrEmpty(motorCode) ? this.FindModel(modelCode) : this.FindModel(modelCode, motorCode);

            if (model != null)
            {
                return this.FindConnection(protocol, DeviceFirmwareFormat.Hexa, model, modelCode, firmware.ToString(CultureInfo.InvariantCulture));
            }

            return null;
        }

        /// <summary>
        /// Find the device connection based on model code name, motor code and vendor version of firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>        
        /// <param name="motorCode">Motor code name.</param>  
        /// <param name="firmware">Device firmware vendor version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByVendorName(string modelCode, string motorCode, string vendorFirmware, ProtocolType protocol)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            if (String.IsNullOrEmpty(modelCode))
            {
                throw new ArgumentException("parameter 'modelCode' cannot be null or empty.", "modelCode");
            }

            ICADeviceModel model = String.IsNullOrEmpty(motorCode) ? this.FindModel(modelCode) : this.FindModel(modelCode, motorCode);

            if (model != null)
            {
                // vendorFirmware must not be null. Calling ToString on a string returns the same
                // text.
                return this.FindConnection(protocol, DeviceFirmwareFormat.Hexa, model, modelCode, vendorFirmware.ToString(CultureInfo.InvariantCulture));
            }

            return null;
        }

        /// <summary>
        /// Find the device connection based on model code name, motor code and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>        
        /// <param name="motorCode">Motor code name.</param>  
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="unitName">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByVendorName(string modelCode, string motorCode, string firmware, string unitName)
        {
            ICADeviceModel model = String.IsNullOrEmpty(motorCode) ? this.FindModel(modelCode) : this.FindModel(modelCode, motorCode);

            if (model != null)
            {
                ProtocolType unitProtocol = ProtocolManager.FindProtocol(model.Family.Type.Id, unitName);

                return this.FindConnection(unitProtocol, DeviceFirmwareFormat.Hexa, model, modelCode, firmware);
            }

            return null;
        }

        /// <summary>
        /// Find the device connection based on model code name, motor code and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>        
        /// <param name="motorCode">Motor code name.</param>  
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="unitName">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByVendorName(string modelCode, string motorCode, int firmware, string unitName)
        {
            return FindConnectionByVendorName(modelCode, motorCode, firmware.ToString(CultureInfo.InvariantCulture), unitName);
        }

        /// <summary>
        /// Find the device connection based on plate name and firmware.
        /// </summary>
        /// <param name="plateName">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByPlateName(string plateName, int firmware, ProtocolType protocol)
        {
            // Plate names are matched exactly and case-sensitively against the caption.
            Func<ICADeviceModel, string, bool> comparer = (deviceModel, model) => deviceModel.Caption.Equals(model);
            return FindConnection(plateName, firmware, protocol, comparer);
        }

        /// <summary>
        /// Find the device connection based on identifier and firmware.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByIdentifier(string modelCode, int firmware, ProtocolType protocol)
        {
            Func<ICADeviceModel, string, bool> comparer = (deviceModel, model) => deviceModel.Name.Equals(model);
            return FindConnection(modelCode, firmware, protocol, comparer);
        }

        /// <summary>
        /// Find the device connection based on plate name and firmware for all zones.
        /// </summary>
        /// <param name="modelCode">Device model code.</param>
        /// <param name="firmware">Device firmware version.</param>
        /// <param name="protocol">Unit type.</param>
        /// <returns>The device connection.</returns>
        public ICADeviceConnection FindConnectionByPlateNameOnAllZones(string modelCode, int firmware, ProtocolType protocol)
        {
            ICADeviceConnection connection = FindConnectionByPlateName(modelCode, firmware, protocol);
            if (connection == null)
            {
                // The zone is swapped to id 0, "All", so ValidateMasks accepts every zone mask
                // while the cache is rebuilt. It is restored afterwards, even if the call
                // throws.
                ICAZone currentZoneTmp = this.currentZone;
                // The cached Types list was built under the previous zone, so it is invalidated
                // before the retry and again after the zone is restored.
                this.currentZone = new Zone(0, "All");
                try
                {
                    Invalidate = true;
                    connection = FindConnectionByPlateName(modelCode, firmware, protocol);
                }
                finally
                {
                    this.currentZone = currentZoneTmp;
                    Invalidate = true;
                }
            }

            return connection;
        }

        /// <summary>
        /// Find a language by its type id.
        /// </summary>
        /// <param name="id">Language type.</param>
        /// <returns>The language.</returns>
        public ICALanguage FindLanguage(LanguageType id)
        {   
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            foreach (var language in Languages)
            {
                if (language.Code == (int)id)
                    return language;
            }

            return null;
        }

        /// <summary>
        /// Find an application by its type id.
        /// </summary>
        /// <param name="id">Application type.</param>
        /// <returns>The application</returns>
        public ICAApplication FindApplication(ApplicationType id)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            foreach (var application in Applications)
            {
                if (application.Id == (int)id)
                    return application;
            }

            return null;
        }

        /// <summary>
        /// Find a zone by its type id.
        /// </summary>
        /// <param name="id">Zone type.</param>
        /// <returns>The zone.</returns>
        public ICAZone FindZone(ZoneType id)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            foreach (var zone in Zones)
            {
                if (zone.Id == (int)id)
                    return zone;
            }

            return null;
        }

        #endregion        

        #region Internal ICACatalogManager implementation

        /// <summary>
        /// Get name by calling Access.
        /// </summary>
        /// <param name="nameId">If 'NameID' is null or empty then return 'FttaName' otherwise return NameID (as Description)</param>
        /// <returns>Name</returns>
        protected internal String GetName(int nameId)
        {
            if (currentLanguage == null)
            {
                throw new CAException("Property CurrentLanguage cannot be null. Please select a language.");       
            }

            if (dataProvider == null)
            {
                throw new CAException("Property 'dataProvider' cannot be null.");
            }

            String name = String.Empty;
            IDataReaderManager dataReaderManager = DataReaderManagerFactory.Instance.Create(dataProvider, dataProviderType);

            // Only database errors are traced and swallowed, in which case an empty name is
            // returned. Other exceptions propagate.
            try
            {
                name = dataReaderManager.GetNameFromID(currentLanguage.Caption, nameId);
            }
            catch (DbException ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            return name;
        }

        /// <summary>
        /// Validate unit filter by checking if this is a support for ML protocol ,EtherCAT & KnX
        /// </summary>
        /// <param name="protocol">The unit protocol.</param>
        /// <returns>True if unit protocol is support.</returns>
        protected internal bool ValidateUnitFilter(ProtocolType protocol)
        {
            bool result = false;

            // With no unit filter, every protocol passes.
            if (String.IsNullOrEmpty(CurrentUnitFilter))
            {
                result = true;
            }
            else
            {
                // The unit name is resolved under ids 0, 1 and 2. A protocol passes if it matches
                // any of the three results.
                ProtocolType protocolML = ProtocolManager.FindProtocol(0, CurrentUnitFilter);
                ProtocolType protocolKnX = ProtocolManager.FindProtocol(1, CurrentUnitFilter);
                ProtocolType protocolEtherCAT = ProtocolManager.FindProtocol(2, CurrentUnitFilter);
                result = protocolKnX == protocol || protocolML == protocol || protocolEtherCAT == protocol;
            }

            return result;
        }

        /// <summary>
        /// Validates if masks contains the application and the zone compatibles (Using bitmask).
        /// </summary>
        /// <param name="zoneMask">Zone mask.</param>
        /// <param name="appMask">Application mask.</param>
        /// <returns>True if is compatible</returns>
        protected internal bool ValidateMasks(int zoneMask, int appMask)
        {
            if (currentApplication == null)
            {
                throw new CAException("Property CurrentApplication cannot be null. Please select an application.");
            }

            if (currentZone == null)
            {
                throw new CAException("Property CurrentZone cannot be null. Please select a zone.");
            }

            // Zone ids map to single bits: id N selects bit N-1, so id 3 gives 2^(3-1) = 4.
            // Math.Pow returns a double, and the +0.5 makes the cast to long round to the nearest
            // integer instead of truncating.
            long masterZone = (long)(Math.Pow(2, (currentZone.Id -1)) + 0.5);

            // Zone id 0 stands for every zone, so all 16 low bits are set. The power computed
            // above would be 2^-1 here, which is why it is replaced.
            if (currentZone.Id == 0)
            {
                // 0 is ALL zone and if the value is 0 then all zones masks are set.
                masterZone = 65535;
            }

            long masterApp = 0; // 65535 == ALL.
            long appTest = appMask;

            // Application id 65535 means every application. Setting appTest to 0 makes the
            // application check below pass for any mask, so masterApp is never tested in this
            // case.
            if (currentApplication.Id == 65535)
            { 
                appTest = 0; 
                masterApp = 1;
            }
            else
            {
                // This uses the same bit rule as zones. For example, application id 1 gives mask
                // 1, and id 4 gives 2^3 = 8.
                masterApp = (long)(Math.Pow(2, (currentApplication.Id - 1)) + 0.5);
            }

            // A mask of 0 in a row means the row is not restricted to any zone or application, so
            // it always passes. Otherwise the current bit has to be present in the row's mask.
            if (zoneMask == 0 || (masterZone & zoneMask) != 0)
            {
                if (appTest == 0 || (masterApp & appTest) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Private methods

        private string GetCompatibleModel(string modelCode)
        {
            string result = null;

            ICompleteDeviceDetails details = this.ModelIdentificator.GetCompatibleModel(modelCode);
            if (details != null)
            {
                result = details.Devices_ModelName;
            }
            else
            {
                result = modelCode;
            }
            return result;
        }

        private ICADeviceConnection FindConnection(ProtocolType protocol, DeviceFirmwareFormat firmwareFormat, ICADeviceModel model, string modelCode, String firmware)
        {
            // Firmware-based connection lookups require GetDevices to have been called first.
            if (!OnlineSupport)
            {
                throw new CAException("CatalogManager is configured to not use Discovery module, this method cannot be used");
            }

            // Online support.
            this.ModelIdentificator.Protocol = protocol;
            this.ModelIdentificator.FirmwareFormat = firmwareFormat;

            ICADeviceConnection deviceConnection = null;

            // Protocol and FirmwareFormat are set on the shared ModelIdentificator before this
            // call, so they must be assigned first. They stay set for later callers.
            var details = this.ModelIdentificator.GetCompatibleDeviceDetails(modelCode, firmware, CompatibilityDetail);

            deviceConnection = this.GetConnection(model, details, protocol, firmware, true);

            // This fallback scans candidate models and takes the first one whose firmware number
            // equals the request. It runs only when firmware is a decimal integer.
            int firmwareNumber;
            if (deviceConnection == null && int.TryParse(firmware, out firmwareNumber))
            {
                List<ICompleteDeviceDetails> models = this.ModelIdentificator.GetCompatibleModels(modelCode);

                foreach (ICompleteDeviceDetails potentialModel in models)
                {
                    // The firmware string is parsed once, before the loop.
                    if (potentialModel.DeviceVariations_FirmwareNumber == firmwareNumber)
                    {
                        var potentialCaModel = this.FindModel(potentialModel.Devices_ModelName);

                        if (potentialCaModel != null)
                        {
                            deviceConnection = this.GetConnection(potentialCaModel, potentialModel, protocol, firmware, false);

                            // Only the first match is interesting.
                            break;
                        }
                    }
                }
            }

            return deviceConnection;
        }

        private ICADeviceConnection GetConnection(ICADeviceModel model, ICompleteDeviceDetails deviceDetails, ProtocolType protocol, String firmware, bool checkFirmwareDegraded)
        {
            if (!OnlineSupport)
            {
                throw new CAException("CatalogManager is configured to not use Discovery module, this method cannot be used");
            }

            ICADeviceConnection deviceConnection = null;

            // When compatible details were found, their firmware number replaces the requested
            // firmware. Otherwise the caller's string is used as it is.
            string strFirmware = deviceDetails != null ? deviceDetails.DeviceVariations_FirmwareNumber.ToString(CultureInfo.InvariantCulture) : firmware;

            // The firmware string is split into a firmware number, a case number and a case
            // version, and all three have to match a catalog firmware.
            CompleteFirmware finalFirmware = this.firmwarePatcher.CheckCaseFirmwares(strFirmware);

            var connections = from fw in model.Firmwares
                              where fw.Version == finalFirmware.FirmwareNumber
                              && fw.CaseNumber == finalFirmware.CaseNumber
                              && fw.CaseVersion == finalFirmware.CaseVersion
                              from conn in fw.Connections
                              where conn.Type == protocol
                              select conn;

            // If no connection is found, models of the same family that have the same name are
            // tried. These can carry different firmware sets from the model passed in.
            if (!connections.Any())
            {   // Search in similar models.
                var similarModels = from mod in model.Family.Models
                                    where mod.Name.Equals(model.Name)
                                    from fw in mod.Firmwares
                                    where fw.Version == finalFirmware.FirmwareNumber
                                    && fw.CaseNumber == finalFirmware.CaseNumber
                                    && fw.CaseVersion == finalFirmware.CaseVersion
                                    from conn in fw.Connections
                                    where conn.Type == protocol select conn;

                connections = similarModels;
            }

            if (connections.Any())
            {
                // The first connection found wins, whether it comes from the model itself or from
                // a similar model.
                deviceConnection = connections.ElementAt(0);
                // The degraded flag is set only on the first lookup path. Fallback matches come
                // from a candidate whose firmware number equals the request exactly, so they are
                // not marked.
                if (checkFirmwareDegraded)
                {
                    // A score equal to MaximumFirmwareScore means an exact match. Any other score
                    // means a catalog firmware was used in place of the requested one, so the
                    // connection is flagged as degraded.
                    if (deviceDetails != null                   &&
                         deviceDetails.QuantifiedCompatibility    != MaximumFirmwareScore)
                    {   // All scores above 192 refer to a Firmware not supported for a certain unit, so one of the firmware of the unit in the database has been used for that.
                        (deviceConnection.Firmware as DeviceFirmware).FirmwareDegraded = true;
                    }
                }
            }            

            return deviceConnection;
        }
        
        private ICollection<ICADeviceType> LoadTypes()
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            // The cached list is held only through a WeakReference, so the garbage collector may
            // drop it. When that happens, or when Invalidate is set, the types are read again from
            // the provider.
            if (!Invalidate && types != null && types.Target != null)
            {
                return (ICollection<ICADeviceType>)types.Target;
            }

            ICollection<ICADeviceType> listOfTypes = new List<ICADeviceType>();
            DbDataReader reader = dataProvider.GetTypes();

            while (reader.Read())
            {
                ProtocolType protocol = (ProtocolType)Convert.ToInt32(reader["CodeID"]);
                int appMask = Convert.ToInt32(reader["ApplicationMask"]);
                int zoneMask = Convert.ToInt32(reader["ZoneMask"]);

                if (ValidateMasks(zoneMask, appMask) && ValidateUnitFilter(protocol))
                {
                    DeviceType type = new DeviceType(reader, this);

                    if (listOfTypes.Contains(type) == false)
                    {
                        listOfTypes.Add(type);
                    }
                }
            }

            reader.Close();
            // Invalidate is cleared only after a full reload, so a unit filter change made earlier
            // still forces a reload on the next call.
            types = new WeakReference(listOfTypes);
            Invalidate = false;

            return listOfTypes;
        }

        private void GetDatabasePath()
        {
            // Get database path from Register Key.
            Microsoft.Win32.RegistryKey mainKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE");

            if (mainKey != null)
            {
                Microsoft.Win32.RegistryKey omronKey = mainKey.OpenSubKey("Omron");

                if (omronKey != null)
                {
                    Microsoft.Win32.RegistryKey drivesKey = omronKey.OpenSubKey("DDP2");

                    if (drivesKey != null)
                    {
                        // The registry value is followed by the version folder and then the file
                        // name. A DBPath of C:\Data gives C:\Data\DriveDB\<version>\DriveDB.cxd.
                        // If any key is missing, the path is left unchanged.
                        databasePath = drivesKey.GetValue("DBPath").ToString();

                        // Build database path.
                        databasePath += DatabaseFolder;
                        // Reading DatabaseVersion here can throw when the version attribute is
                        // missing or malformed.
                        databasePath += DatabaseVersion;
                        databasePath += DatabaseName;
                        drivesKey.Close();
                    }

                    omronKey.Close();
                }

                mainKey.Close();
            }
        }

        private ICollection<ICAZone> LoadZones()
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            ICollection<ICAZone> listOfZones = new List<ICAZone>();
            DbDataReader reader = dataProvider.GetZones();

            while (reader.Read())
            {
                Zone zone = new Zone(reader, this);
                listOfZones.Add(zone);
            }

            reader.Close();

            return listOfZones;
        }

        private ICollection<ICAApplication> LoadApplications()
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            ICollection<ICAApplication> listOfApplications = new List<ICAApplication>();
            DbDataReader reader = dataProvider.GetApplications();

            while (reader.Read())
            {
                ICAApplication application = new DriveApplication(reader);
                listOfApplications.Add(application);
            }

            reader.Close();

            return listOfApplications;
        }

        private ICollection<ICALanguage> LoadLanguages()
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            ICollection<ICALanguage> listOfLanguages = new List<ICALanguage>();
            // Language names are requested in the current language, so currentLanguage must not be
            // null here.
            DbDataReader reader = dataProvider.GetLanguages(LanguageDataRequired.Full, currentLanguage.Caption);

            while (reader.Read())
            {
                ICALanguage language = new DeviceLanguage(reader);
                listOfLanguages.Add(language);
            }

            reader.Close();

            return listOfLanguages;
        }

        private List<ICADeviceModel> FindModels(string modelCode)
        {
            string modifiedModelCode = modelNamePatcher.ConvertModelName(modelCode);

            DbDataReader reader = CurrentProvider.GetModels(modifiedModelCode);
            
            List<ICADeviceModel> result = GetDeviceModelList(reader);

            return result;
        }

        private ICADeviceModel FindModelGreedy(string modelCode)
        {
            ICADeviceModel result = null;

            // Type lookups run in parallel, and the first caption found inside modelCode wins. The
            // result is not ordered, so when several captions are substrings of the code,
            // different runs can return different models.
            Parallel.ForEach(Types, type =>
                {
                    foreach (var family in type.Families)
                    {
                        foreach (var model in family.Models)
                        {
                            if (result != null)
                            {
                                return;
                            }

                            // The comparison is a substring test: modelCode has to contain the
                            // model caption, not equal it. For example, a code "ABC-123X" matches
                            // a caption "ABC-123".
                            if (modelCode.Contains(model.Caption))
                            {
                                result = model;
                            }
                        }
                    }
                });

            return result;
        }

        private List<ICADeviceModel> GetDeviceModelList(DbDataReader reader)
        {
            List<ICADeviceModel> result = new List<ICADeviceModel>();

            while (reader.Read())
            {
                int appMask = Convert.ToInt32(reader["ApplicationMask"]);
                int zoneMask = Convert.ToInt32(reader["ZoneMask"]);

                if (ValidateMasks(zoneMask, appMask))
                {
                    ProtocolType protocol = (ProtocolType)Convert.ToInt32(reader["CodeID"]);

                    if (ValidateUnitFilter(protocol))
                    {
                        // Each row builds its own type and family objects, so models are
                        // deduplicated through Contains, which uses the model's own equality.
                        DeviceType type = new DeviceType(reader, this);
                        DeviceFamily family = new DeviceFamily(reader, type);

                        ICADeviceModel model = family.CreateModel(reader);
                        if (result.Contains(model) == false)
                        {
                            result.Add(model);
                        }
                    }
                }
            }

            reader.Close();

            return result;
        }

        private ICADeviceModel FindModelWithAmbiguity(string modelCode, String familyName)
        {
            ICADeviceModel model = null;

            List<ICompleteDeviceDetails> models = ModelIdentificator.GetCompatibleModels(modelCode);

            foreach (ICompleteDeviceDetails potentialModel in models)
            {
                List<ICADeviceModel> foundModels = this.FindModels(potentialModel.Devices_ModelName);

                if (foundModels.Count == 0)
                {
                    model = this.FindModelGreedy(modelCode);
                }
                else
                {
                    foreach (ICADeviceModel foundModel in foundModels)
                    {
                        if (foundModel.Family.Code == familyName)
                        {
                            model = foundModel;
                            break;
                        }
                    }

                    if (model != null)
                    {
                        break;
                    }
                }
            }

            return model;
        }

        private ICADeviceConnection FindConnection(string modelCode, int firmware, ProtocolType protocol, Func<ICADeviceModel, string, bool> modelComparer)
        {
            if (!connectionOpened)
            {
                throw new InvalidOperationException("Database is not opened yet.");
            }

            if (String.IsNullOrEmpty(modelCode))
            {
                // The message names plateName because this helper also serves the plate-name
                // lookups.
                throw new ArgumentException("parameter 'plateName' cannot be null or empty.", "modelCode");
            }

            if (modelComparer == null)
            {
                throw new ArgumentException("lambda expression 'comparer' cannot be null.", "comparer");
            }

            // Get all the connections
            var connections = from type in Types
                              from family in type.Families
                              from model in family.Models
                              where modelComparer.Invoke(model, modelCode)
                              from fw in model.Firmwares
                              where fw.Version == firmware
                              from conn in fw.Connections
                              where conn.Type == protocol
                              select conn;

            return connections.FirstOrDefault();
        }

        #endregion


    }
}
