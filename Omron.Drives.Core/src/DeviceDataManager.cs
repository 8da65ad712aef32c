using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.Catalog;
using Omron.Drives.Db;
using Omron.Drives.Scripting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Reads the device parameters from database it generates a list with all device parameters
    /// Reads the device functions from the database it generates a list with all functions
    /// Reads the device categories
    /// Reads the information about monitors, task error parameters
    /// Recieves the scripting engine and perform the rules and conditional rules
    /// </summary>
    public class DeviceDataManager
    {
        private IDictionary<int, ICACategory> deviceCategories;
        private IDictionary<int, ICACategory> deviceSubCategories;
        private ICADeviceConnection protocol;
        private Device device;
        private ScriptEngine scriptEngine;
        private ICAProgressMonitor progressMonitor;
        private ICALogger logger;

        #region Constructor and Destructor

        /// <summary>
        /// Initializes the object
        /// </summary>
        /// <param name="protocol">The reference with device informations</param>
        /// <param name="zone">The zone that device is in</param>
        /// <param name="language">The language that logger will be used</param>
        /// <param name="progressMonitor">The reference to monitor the progress of the DeviceDataManager class</param>
        /// <param name="initDriveRules">Set as true if you want to load the drive rules, otherwise false</param>
        /// <param name="providertype">The provider type for database connection (Access or SqlServer)</param>
        /// <param name="databasepath">The path to the database</param>
        [System.CLSCompliant(false)]
        public DeviceDataManager(ICADeviceConnection protocol, ICAZone zone, ICALanguage language, ICAProgressMonitor progressMonitor, bool initDriveRules, DataProviderType providertype, string databasepath)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol", "protocol cannot be null.");
            }

            if (zone == null)
            {
                throw new ArgumentNullException("zone", "zone cannot be null.");
            }

            if (language == null)
            {
                throw new ArgumentNullException("language", "language cannot be null.");
            }

            // Resource lookups for captions and images follow the language's culture. An unknown
            // culture code makes CultureInfo throw.
            Resources.Culture = new CultureInfo(language.Code);            
            ImageResources.Culture = new CultureInfo(language.Code);

            this.protocol = protocol; // Device connection protocol
            this.Zone = zone;   // Device connection zone
            this.Language = language; // language for logger and device resources

            this.Parameters = new Dictionary<string, ICAParameter>();

            this.deviceCategories = new Dictionary<int, ICACategory>();
            this.deviceSubCategories = new Dictionary<int, ICACategory>();
            this.progressMonitor = progressMonitor;

            this.InitDriveRules = initDriveRules;
            // The provider is opened and given the zone and language here, in the constructor, so
            // Initialize can rely on it existing.
            this.Provider = new DbCore(providertype, databasepath);
            this.Provider.SetZoneAndLanguage(this.Zone, this.Language);
            this.Provider.LoadExtension();

            this.Categories = new List<ICACategory>(); // Similar to deviceCategories, but an array
        }

        #endregion

        /// <summary>
        /// Holds the compiled assembly.
        /// </summary>
        internal Assembly CompiledScriptAssembly { get; set; }

        #region Load Device

        /// <summary>
        /// Gets the device and scripting information from database and loads the device object and scripting rules
        /// </summary>
        /// <param name="device">The reference of the device</param>
        /// <param name="scriptEngine">The reference of the script</param>
        public void Initialize(Device device, ScriptEngine scriptEngine)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            if (scriptEngine == null)
            {
                throw new ArgumentNullException("scriptEngine", "scriptEngine cannot be null.");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("Property Provider cannot be null.");
            }
 
            // The device must be stored before loading starts, because the provider's parameter
            // queries receive this.device.
            this.device = device;
            this.device.Provider = this.Provider;
            this.device.Zone = this.Zone;
            this.device.Language = this.Language;
            this.device.InitDriveRules = this.InitDriveRules;
            this.device.Logger = this.Logger;
            this.scriptEngine = scriptEngine;

            // The progress task totals 100 units. The steps below report 10+25+20+5+10+10+10 = 90
            // of them.
            this.BeginTask("Creating Device " + this.protocol.Firmware.Model.Caption + "-FW" + this.protocol.Firmware.ToString());
            try
            {
                DateTime dateStart = DateTime.Now;
                
                // The order matters. Parameters must exist before categories, roles and rules are
                // read from them. Field-bus parameters are removed before categories are built, so
                // they get no category. InitializeDevice runs last because it consumes the
                // category maps.
                this.Subtask("Functions");
                this.GetDeviceFunctions();
                this.Worked(10);

                this.Subtask("Parameters");
                this.GetParametersCollection();
                ParameterHelper.RemoveFBParameters(this.Parameters);
                this.Worked(25);

                this.Subtask("deviceCategories");
                this.GetParameterCategories();
                this.Worked(20);

                this.Subtask("Metadata");
                this.GetBasicDeviceParameters();
                this.Worked(5);

                // Database time covers functions through metadata. Compile time is measured from
                // the same start and has the database time subtracted, so it covers only the rules
                // step.
                TimeSpan timeSpanDB = DateTime.Now - dateStart;

                this.Subtask("Rules");
                this.SetDrivesRules();
                this.Worked(10);

                TimeSpan timeSpanCompile = (DateTime.Now - dateStart) - timeSpanDB;

                // Old values are captured after rule setup, so each OldValue matches CurrentValue
                // at the end of loading.
                this.SetOldValues();
                this.Worked(10);

                this.Subtask("Initializing device");
                this.InitializeDevice();
                this.Worked(10);

                this.Logger.LogInfo("DeviceDataManager", "Database time: " + timeSpanDB.TotalMilliseconds + " ms, Compile Time: " + timeSpanCompile.TotalMilliseconds + " ms.");
            }
            catch (CAException ex)
            {
                this.Logger.LogError("DeviceDataManager", ex.Message, ex);
                throw;
            }
            finally
            {
                this.EndTask();
                // The category maps are cleared whatever the outcome. By this point
                // InitializeCategories has already copied the categories into Categories.
                this.deviceCategories.Clear();
                this.deviceSubCategories.Clear();
                // The script engine is always disposed here, so a given engine can serve only one
                // Initialize call.
                this.scriptEngine.Dispose();
            }
        }

        internal ICALogger Logger
        {
            get
            {
                return this.logger;
            }

            set
            {
                this.logger = value;
            }
        }

        internal bool InitDriveRules { get; set; }

        internal ICAZone Zone { get; set; }

        internal ICALanguage Language { get; set; }

        internal DriveRules Rules { get; set; }

        /// <summary>
        /// Gets or sets the Device Category.
        /// </summary>
        internal List<ICACategory> Categories { get; set; }

        /// <summary>
        /// Gets or sets the Parameter Indexes.
        /// </summary>
        internal int ParameterGroupId { get; set; }

        /// <summary>
        /// Gets or sets the Device Functions.
        /// </summary>
        internal Functions Functions { get; set; }

        /// <summary>
        /// Gets or sets the Device Access Level.
        /// </summary>
        internal ICAParameter AccessLevelParameter { get; set; }

        /// <summary>
        ///  Gets or sets the Device Control Method.
        /// </summary>
        internal ICAParameter ControlMethodParameter { get; set; }

        /// <summary>
        /// Gets or sets the reference to the Database Provider
        /// </summary>
        internal DbCore Provider { get; set; }

        /// <summary>
        /// Gets or sets the Device Parameter List
        /// </summary>
        internal IDictionary<string, ICAParameter> Parameters { get; set; }

        /// <summary>
        /// Gets whether the device protocol allows a device without base parameters
        /// </summary>
        private bool AllowEmptyParameterList
        {
            get
            {
                // A null protocol counts as not allowing an empty list.
                if (this.protocol == null || (this.protocol.Type != ProtocolType.Offline && this.protocol.Type != ProtocolType.Virtual))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Disposes all the objects it used in a file
        /// </summary>
        public void Dispose()
        {
            this.Provider.CloseDatabaseConnection();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///  Gets a parameter that is masked with a specified role in a drive
        /// </summary>
        /// <param name="role">Role constant, please refer to the lib constants</param>
        /// <param name="paramarray">The reference to the parameter object if it exists, otherwise null</param>
        internal void GetMultipleParameterRole(string role, ref IDictionary<string, ICAParameter> paramarray)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "role cannot be null.");
            }

            // Every parameter with the role is added. paramarray must be non-null, and an index
            // already present in it makes Add throw.
            foreach (ICAParameter tempParam in this.Parameters.Values)
            {
                if (tempParam.Roles.Contains(role))
                {
                    paramarray.Add(tempParam.Index, tempParam);
                }
            }
        }

        /// <summary>
        /// Disposes a DataBase object
        /// </summary>
        /// <param name="disposing">True if it will dispose, otherwise false</param>
        protected virtual void Dispose(bool disposing)
        {
            // The provider is set to null after disposal, so this overload does nothing on a
            // second call.
            if (disposing && this.Provider != null)
            {
                this.Provider.Dispose();
                this.Provider = null;
            }
        }
        #endregion

        #region Parameters Methods

        /// <summary>
        /// Sorts the parameters that was loaded to a paramarray
        /// </summary>
        private static void SortParametersArray(ref Dictionary<string, ICAParameter> paramarray)
        {
            // The dictionary is rebuilt in ordinal key order. The sorted order survives only as
            // long as the new Dictionary enumerates in insertion order, which holds while no
            // entries are removed.
            SortedDictionary<string, ICAParameter> sortedDictionary = new SortedDictionary<string, ICAParameter>(paramarray);
            paramarray = new Dictionary<string, ICAParameter>(sortedDictionary);
        }

        /// <summary>
        /// Copies the paramarray to a new one first parameterarray and recsource vector o first parameterarray
        /// </summary>
        /// <param name="source">The array that will be copied</param>
        /// <param name="destination">The first copied array</param>
        private static void DictionaryCopy(Dictionary<string, ICAParameter> source, ref List<ICAParameter> destination)
        {
            foreach (KeyValuePair<string, ICAParameter> item in source)
                destination.Add(item.Value);
        }

        /// <summary>
        /// Copies the paramarray to a new one first parameterarray and recsource vector o first parameterarray
        /// </summary>
        /// <param name="source">The array that will be copied</param>
        /// <param name="destination">The first copied array</param>
        private static void DictionaryCopy(Dictionary<string, ICAParameter> source, ref Dictionary<string, ICAParameter> destination)
        {
            foreach (KeyValuePair<string, ICAParameter> item in source)
                destination.Add(item.Key, item.Value);
        }

        /// <summary>
        /// This method checks for all parameters in this drive if there is any deletion, add or changes for the parameter
        /// and its variationcontext that will be loaded on the drive and removes or changes the base parameter to reflect
        /// it.
        /// </summary>
        /// <param name="parametersBase">The list of all parameters</param>
        /// <param name="parametersNew">The list of changed parameters</param>
        private static void ApplyVariationContexts(ref Dictionary<string, ICAParameter> parametersBase, ref List<ICAParameter> parametersNew)
        {
            // Each delta is applied in list order. DELETE removes the index if present. ADD and
            // CHANGE insert or replace. MODIFY replaces only an index that already exists, and is
            // ignored otherwise. Any other context value is skipped.
            foreach (Parameter parametersTemp in parametersNew)
            {
                if (parametersTemp.ParameterDataManager.VariationContext == "DELETE")
                {
                    if (parametersBase.ContainsKey(parametersTemp.Index))
                    {
                        parametersBase.Remove(parametersTemp.Index);
                    }
                }
                else if (parametersTemp.ParameterDataManager.VariationContext == "ADD" || parametersTemp.ParameterDataManager.VariationContext == "CHANGE")
                {
                    if (parametersBase.ContainsKey(parametersTemp.Index))
                    {
                        // The entry is removed and then added so the delta object replaces the
                        // base one. Calling Add alone would throw on the existing key.
                        parametersBase.Remove(parametersTemp.Index);
                        parametersBase.Add(parametersTemp.Index, (ICAParameter)parametersTemp);
                    }
                    else
                    {
                        parametersBase.Add(parametersTemp.Index, (ICAParameter)parametersTemp);
                    }
                }
                else if (parametersTemp.ParameterDataManager.VariationContext == "MODIFY")
                {
                    if (parametersBase.ContainsKey(parametersTemp.Index))
                    {
                        parametersBase.Remove(parametersTemp.Index);
                        parametersBase.Add(parametersTemp.Index, (ICAParameter)parametersTemp);
                    }
                }
            }

            // The list is cleared, so the caller's list is empty on return.
            parametersNew.Clear();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the Device creating the categories and it's parameters.
        /// </summary>
        private void InitializeDevice()
        {
            // Update Parameters Category if it has a subcategory
            this.InitializeCategories();
            
            // Assign each parameter its category
            this.InitializeParameters();

            device.Connection = this.protocol;
            device.ParameterGroupId = this.ParameterGroupId;
            device.Parameters = this.Parameters;
            device.Functions = this.Functions;
            device.Rules = this.Rules;

            // The path is set only when rules were compiled.
            if (CompiledScriptAssembly != null)
            {
                device.CompiledScriptAssemblyPath = CompiledScriptAssembly.Location;
            }            
        }

        /// <summary>
        /// Initializes all the device parameters finding its deviceCategories.
        /// </summary>
        private void InitializeParameters()
        {
            // A parameter is considered when either its category id or its subcategory id is set.
            // FindCategory returns null when nothing matches.
            var paramsCat = Parameters.Values.Cast<ICAParameter>().Where(
                            aux => (aux as Parameter).ParameterDataManager.SubcategoryId != -1 || (aux as Parameter).ParameterDataManager.CategoryId != -1);

            Parameter param;
            foreach (ICAParameter paramA in paramsCat)
            {
                param = (paramA as Parameter);
                param.ParameterDataManager.Category = this.FindCategory(param.ParameterDataManager.CategoryId, param.ParameterDataManager.SubcategoryId);
            }
        }

        private ICACategory FindCategory(int catId, int subcatid)
        {
            foreach (ICACategory category in Categories)
            {
                if ((category as Category).Id == (int)catId)
                {
                    // A non-negative subcategory id means only that category's children are
                    // searched. When no child matches, the search moves on to the remaining
                    // categories.
                    if (subcatid >= 0)
                    {
                        foreach (ICACategory subCategory in category.Children)
                        {
                            if (((subCategory as Category).Id == subcatid))
                            {
                                return subCategory;                                        
                            }
                        }
                    }
                    else
                    {
                        return category;
                    }
                }
            }
            return null;   
        }

        /// <summary>
        /// Initializes the parameters categories and subcategories
        /// </summary>
        private void InitializeCategories()
        {
            Parameter parameter;
            foreach (ICAParameter pr in Parameters.Values)
            {
                parameter = (pr as Parameter);
                // Only parameters whose category id is non-negative and known to the category map
                // take part.
                if (parameter.ParameterDataManager.CategoryId >= 0 && deviceCategories.ContainsKey(parameter.ParameterDataManager.CategoryId))
                {
                    ICACategory category = deviceCategories[parameter.ParameterDataManager.CategoryId];
                    if (parameter.ParameterDataManager.SubcategoryId >= 0)
                    {
                        // The indexer throws KeyNotFoundException when the subcategory id is not
                        // in the subcategory map.
                        ICACategory subcategory = deviceSubCategories[parameter.ParameterDataManager.SubcategoryId];
                        bool found = false;
                        foreach (ICACategory child in category.Children)
                        {
                            if ((child as Category).Id.Equals((subcategory as Category).Id))
                            {
                               found = true;
                               break;
                            }
                        }
                        // When the parameter's subcategory is not yet a child of its category, a
                        // clone of every loaded subcategory is attached under that category, not
                        // only the one that was missing.
                        if (!found)
                        {
                            foreach (ICACategory dictParameter in deviceSubCategories.Values)
                            {
                                Category clonedCategory = (dictParameter as Category).Clone();
                                Category parentCategory = (category as Category);
                                clonedCategory.SetCategoryValues(clonedCategory.Id, parentCategory, clonedCategory.Children, clonedCategory.Parameters, clonedCategory.Caption);
                                category.Children.Add(clonedCategory);
                            }
                        }
                        
                    }
                }
            }

            // Categories receives every top-level category. Appending happens only once per
            // Initialize, because Categories is not cleared.
            foreach (ICACategory cat_dictParameter in deviceCategories.Values)
            {
                Categories.Add(cat_dictParameter);
            }
        }

        /// <summary>
        ///  Gets all the functions from a device giving its product code.
        /// </summary>
        private void GetDeviceFunctions() 
        {
            Functions selectedFunctions = new Functions();
            
            // The connection must be a DeviceConnection, since the cast throws for any other
            // implementation.
            bool isValid = this.Provider.GetDeviceFunctions(ref selectedFunctions, ((DeviceConnection)this.protocol).FunctionGroupId);  
            
            if (!isValid)
            {
                throw new CAException("GetDeviceFunctions Error");
            }

            this.Functions = selectedFunctions;

        }

        /// <summary>
        ///  Set the current value of the parameter on the device parameter list to the oldvalue of the parameter
        /// </summary>
        private void SetOldValues()
        {
            foreach (ICAParameter devParameter in this.Parameters.Values)
            {
                (devParameter as Parameter).OldValue = devParameter.CurrentValue;
            }
        }

        /// <summary>
        /// Gets the metadata of the drive. Meta data is composed by connection infomation that includes role
        /// access level parameter and control method parameter
        /// </summary>
        private void GetBasicDeviceParameters()
        {
            // Either value may be null when no parameter carries the role.
            this.AccessLevelParameter = this.GetParameterRole("ACCLEV");  
            this.ControlMethodParameter = this.GetParameterRole("CONMOD");

            device.AccessLevelParameter = AccessLevelParameter;
            device.ControlMethodParameter = ControlMethodParameter;
        }
             

        /// <summary>
        /// Gets a specified role of parameter that masked with a role in a device
        /// </summary>
        /// <param name="role">Role constant, please refer to the lib constants</param>
        /// <returns>the parameter object with the specified role if it exists, otherwise null</returns>
        private ICAParameter GetParameterRole(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");
            }

            // Returns the first match in dictionary enumeration order. If several parameters carry
            // the role, which one is returned depends on load order.
            foreach (KeyValuePair<string, ICAParameter> pair in this.Parameters)
            {
                if (pair.Value.Roles.Contains(role))
                {
                    return pair.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts a task for monitoring progress of device loading
        /// </summary>
        /// <param name="taskName">The name of the task that the progress is being monitored</param>
        private void BeginTask(string taskName)
        {
            if (this.progressMonitor != null)
            {
                this.progressMonitor.BeginTask(taskName, 100); 
            }
        }

        /// <summary>
        /// Called when a specialized part of the task begins execution.The block of code that is being monitored is composed of several 
        /// subtasks, and each call to this method represents the beginning of a new subtask
        /// </summary>
        /// <param name="name">The name of the task that the progress is being monitored</param>
        private void Subtask(string name)
        {
            if (this.progressMonitor != null)
            {
               this.progressMonitor.Subtask(name);
            }
        }

        /// <summary>
        /// Called when part of a task has been completed
        /// </summary>
        /// <param name="percent">The percent of completion of the task</param>
        private void Worked(int percent)
        {
            if (this.progressMonitor != null)
            {
               this.progressMonitor.Worked(percent);
            }
        }

        /// <summary>
        /// Called when the execution of the task ends
        /// </summary>
        private void EndTask()
        {
            if (this.progressMonitor != null)
            {
                this.progressMonitor.EndTask();
            }
        }

        /// <summary>
        /// Gets the hierarchy list of deviceCategories 
        /// </summary>
        private void GetParameterCategories()
        {
            if (this.deviceCategories == null)
            {
                this.deviceCategories = new Dictionary<int, ICACategory>();
            }
            if (this.deviceSubCategories == null)
            {
                this.deviceSubCategories = new Dictionary<int, ICACategory>();
            }
            bool isSuccess = this.Provider.GetParametersCategories(this.Parameters, ref this.deviceCategories, ref this.deviceSubCategories);
            if (!isSuccess)
            {
                throw new CAException("Error in getting parameter deviceCategories");
            }
        }

        /// <summary>
        /// Gets the ordened parameters list, verifying its variations
        /// </summary>
        private void GetParametersCollection()
        {
            VariationManager variationManager = new VariationManager(this.Provider, this.protocol);

            Stack<Variation> vecVariation = new Stack<Variation>();
            Dictionary<string, ICAParameter> paramarray = new Dictionary<string, ICAParameter>();

            variationManager.GetVariationInheritance(ref vecVariation);

            // Variation inheritance must yield at least one level. Otherwise there is no base
            // group to read.
            if (vecVariation.Count <= 0)
            {
                throw new InvalidOperationException("The variation count of a device has to be >= 0.");
            }

            this.GetBaseParameters(ref paramarray, vecVariation);

            // An empty parameter set is accepted only for Offline or Virtual connections.
            if (!AllowEmptyParameterList && paramarray.Count <= 0)
            {
                throw new InvalidOperationException("The variation count of the base parameters has to be >= 0.");
            }
            this.Parameters = paramarray;

            // Only the last element left in the stack is kept, and its ParameterGroupId becomes
            // the device's group. The first element, which seeded the base parameters, is never
            // the one kept unless the stack holds a single variation.
            while (vecVariation.Count > 1)
            {
                vecVariation.Pop();
            }

            this.ParameterGroupId = vecVariation.Pop().ParameterGroupId;
        }

        /// <summary>
        /// Gets the base parameters that typically are versionused on master firmwares
        /// </summary>
        /// <param name="paramarray">The param array that will be loaded with the basic parameters</param>
        /// <param name="vecvar">The param array that a firmware child holds the information of the variation,
        /// a child firmware doesnt hold all the informations of the basic parameters, just the inheritance as to be
        /// retrieved</param>
        private void GetBaseParameters(ref Dictionary<string, ICAParameter> paramarray, Stack<Variation> vecvar)
        {
            if (vecvar == null)
            {
                throw new ArgumentNullException("vecvar", "vecvar cannot be null.");
            }

            Dictionary<string, ICAParameter> paramEdit = new Dictionary<string, ICAParameter>();
            Dictionary<string, ICAParameter> paramControl = new Dictionary<string, ICAParameter>();
            Dictionary<string, ICAParameter> paramMonitor = new Dictionary<string, ICAParameter>();

            this.GetVariationParameters(ParameterType.Edit, vecvar, ref paramEdit);
            SortParametersArray(ref paramEdit);

            this.GetVariationParameters(ParameterType.Control, vecvar, ref paramControl);
            SortParametersArray(ref paramControl);

            // Monitor parameters are left in load order, unlike Edit and Control.
            this.GetVariationParameters(ParameterType.Monitor, vecvar, ref paramMonitor);

            // The combined list is Edit first, then Control, then Monitor. An index present in two
            // types makes DictionaryCopy throw ArgumentException on the duplicate key.
            paramarray = new Dictionary<string, ICAParameter>(paramEdit);

            DictionaryCopy(paramControl, ref paramarray);
            DictionaryCopy(paramMonitor, ref paramarray);
        }

        /// <summary>
        /// Takes all the parameters from a parameter stack
        /// </summary>
        /// <param name="parameterType">The parameter type</param>
        /// <param name="vecvar">The parameter type stack</param>
        /// <param name="parameters">The parameters that will be loaded on it</param>
        private void GetVariationParameters(ParameterType parameterType, Stack<Variation> vecvar, ref Dictionary<string, ICAParameter> parameters)
        {
            List<ICAParameter> parameterArrayBase = new List<ICAParameter>();
            Dictionary<string, ICAParameter> paramarrayTemp = new Dictionary<string, ICAParameter>();

            // A Stack enumerates from the top. The first variation visited is the one pushed last,
            // and it supplies the base parameter set.
            Stack<Variation>.Enumerator it = vecvar.GetEnumerator();
            it.MoveNext();

            for (int i = 0; i < vecvar.Count; i++)
            {
                // The first variation loads straight into the result. Every later variation is
                // only collected, and is merged as a DELETE/ADD/CHANGE/MODIFY delta after the
                // loop.
                if (i == 0)
                {
                    if (this.GetParameters(parameterType, it.Current.ParameterGroupId, ref parameters))
                    {
                        if (parameterType == ParameterType.Edit)
                        {
                            this.GetParametersSpecialVariations(it.Current, ref parameters);
                        }
                    }
                }
                else
                {
                    if (this.GetParameters(parameterType, it.Current.ParameterGroupId, ref paramarrayTemp))
                    {
                        if (parameterType == ParameterType.Edit)
                        {
                            // For later levels, special variations are only fetched when that
                            // level returned parameters.
                            if (paramarrayTemp.Count > 0)
                            {
                                this.GetParametersSpecialVariations(it.Current, ref paramarrayTemp);
                            }
                        }
                    }

                    // Deltas are appended in stack order, so when two levels touch the same index,
                    // the later one wins during ApplyVariationContexts.
                    if (paramarrayTemp.Count > 0)
                    {
                        DictionaryCopy(paramarrayTemp, ref parameterArrayBase);
                        paramarrayTemp.Clear();
                    }
                }
                it.MoveNext();
            }

            // This runs once, after every level has been gathered. The deltas are applied in the
            // order they were appended, and the list is then emptied.
            ApplyVariationContexts(ref parameters, ref parameterArrayBase);
        }

        /// <summary>
        /// Gets all the special variations of a parameter
        /// </summary>
        /// <param name="var">The parameter variation</param>
        /// <param name="parameters">The dictionary of parameters</param>
        private void GetParametersSpecialVariations(Variation var, ref Dictionary<string, ICAParameter> parameters)
        {
            bool res = true;

            var paramsSpecialVariations = parameters.Values.Cast<ICAParameter>().Where(
                aux => (aux as Parameter).ParameterDataManager.HasSpecialVariation);

            foreach (ICAParameter param in paramsSpecialVariations)
            {
                // Uses the device connection id to fetch variations for each flagged parameter.
                // The first failure aborts the whole load.
                res = this.Provider.GetParametersSpecialVariations(param, this.device.Connection.Id);

                if (!res)
                {
                    throw new CAException("Error in getting Parameter Special Variation");
                }
            }
        }

        /// <summary>
        /// Gets the parameters classifying it by Parameter Type
        /// </summary>
        /// <param name="parameterType">The parameter type (Edit, Control or Monitor)</param>
        /// <param name="paramgroupId">The parameter id</param>
        /// <param name="parameters">The array of loaded parameters</param>
        /// <returns>Returns true if the parameters were sucessfully loaded, otherwise false</returns>
        private bool GetParameters(ParameterType parameterType, long paramgroupId, ref Dictionary<string, ICAParameter> parameters)
        {
            bool res = true;

            switch (parameterType)
            {
                case ParameterType.Edit:
                    
                    res = this.Provider.GetParametersEdit(this.device, paramgroupId, ref parameters);
                    if (!res)
                    {
                        throw new CAException("Error in getting Edit Parameters");
                    }
                    
                    break;
                case ParameterType.Control:
                    
                    res = this.Provider.GetParametersControl(this.device, paramgroupId, ref parameters);
                    if (!res)
                    {
                        throw new CAException("Error in getting Control Parameters");
                    }

                    break;
                case ParameterType.Monitor:
                    
                    res = this.Provider.GetParametersMonitor(this.device, paramgroupId, ref parameters);
                    if (!res)
                    {
                        throw new CAException("Error in getting Monitor Parameters");
                    }

                    break;
                // An unknown parameter type loads nothing and still reports success.
                default:

                    break;
            }

            return res;
        }

        /// <summary>
        /// Executes the DriveRules
        /// </summary>
        private void SetDrivesRules()
        {
            if (this.scriptEngine == null)
            {
                throw new InvalidOperationException("The reference to the scripting engine is null.");
            }

            // load all parameters to script engine
            this.scriptEngine.Parameters.Clear();

            foreach (KeyValuePair<string, ICAParameter> pair in this.Parameters)
            {
                scriptEngine.Parameters.Add((IScriptParameter)pair.Value);
            }

            // Without InitDriveRules, parameters are handed to the engine but nothing is compiled,
            // so Rules and CompiledScriptAssembly stay null.
            if (this.InitDriveRules)
            {
                ScriptCompilerResults compilerResults = scriptEngine.Compile();

                // All errors are logged before throwing, so every error is recorded even when
                // compilation fails.
                foreach (ScriptCompilerError error in compilerResults.Errors)
                {
                    this.logger.LogError("Scripting", "Parameter " + error.Parameter.Index + " (" + error.Line + ") " + error.ErrorNumber + ": " + error.ErrorText);
                }

                if (!compilerResults.Success)
                {
                    throw new ScriptCompilationException(compilerResults.Errors, this.protocol, "Compilation scripting error");
                }

                this.CompiledScriptAssembly = compilerResults.CompiledAssembly;

                this.Rules = scriptEngine.Create(this.CompiledScriptAssembly);
            }
        }

        #endregion
    }
}
