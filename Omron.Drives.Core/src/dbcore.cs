/*
 * Loads drive catalog data (device functions, variations, parameters for edit, control and monitor
 * views, categories, options, help text, units, motor information, and device currents and motors)
 * from a data provider chosen by provider type and database path. Most lookups follow the same
 * path: check required state, ask the provider for a DbDataReader, wrap it in a reader manager
 * from DataReaderManagerFactory, copy named columns into model objects, trace any DbException,
 * return false, and close the reader. Parameter, help and unit lookups read the zone and language
 * fields, which SetZoneAndLanguage fills and which the parameter methods require to be non-null.
 * The connection is opened on demand and closed after a delay: CloseDatabaseConnection arms a
 * one-shot five-second timer, OpenDatabaseConnection stops it if the connection is still open, and
 * the timer, Dispose and CloseDatabaseConnectionForced all close under a lock on the provider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Timers;

using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Comm;
using Omron.Drives.Db;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Disposable wrapper around one data provider instance; disposing closes the connection at
    /// once through CloseDatabaseConnectionForced rather than waiting for the delayed close.
    /// </summary>
    [Serializable]
    internal class DbCore : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and also used as the lock object that serializes opening
        /// against the timer-driven close.
        /// </summary>
        private IDataProvider provider;
        /// <summary>
        /// Set only through SetZoneAndLanguage; its Id selects zone-specific rows in the parameter
        /// and category queries.
        /// </summary>
        private ICAZone zone;
        /// <summary>
        /// Set only through SetZoneAndLanguage; its Caption is passed to queries that return
        /// localized names, units, options and help, and its Code selects the extension language.
        /// </summary>
        private ICALanguage language;
        /// <summary>
        /// One-shot timer that closes the connection when it elapses, so a burst of lookups can
        /// reuse one open connection.
        /// </summary>
        private Timer providerTimer;
        /// <summary>
        /// Passed both to provider.Open and to the extension loader, so both read the same database
        /// location.
        /// </summary>
        private string databasepath;
        /// <summary>
        /// Passed to every DataReaderManagerFactory call so the reader manager matches the
        /// provider, and compared with CSV to decide whether help lookups open and close the
        /// connection.
        /// </summary>
        private DataProviderType providerType;
        /// <summary>
        /// Delay in milliseconds between a close request and the actual close.
        /// </summary>
        private const int ProviderTimeoutInterval = 5000;

        #region .Ctor
        /// <summary>
        /// Only builds the provider and timer; the connection is not opened here but on the first
        /// OpenDatabaseConnection call.
        /// </summary>
        public DbCore(DataProviderType type, string databasepath)
        {
            // configuring the data access provider (depends on selected device)
            this.provider = ProviderFactory.Instance.Create(type);
            // Kept for later Open and LoadDbExtension calls.
            this.databasepath = databasepath;

            // A System.Timers.Timer built with an interval starts disabled, so nothing happens
            // until CloseDatabaseConnection calls Start.
            this.providerTimer = new Timer(DbCore.ProviderTimeoutInterval);
            // Elapsed is raised on a thread-pool thread, which is why the close path takes the
            // same lock on the provider as OpenDatabaseConnection.
            this.providerTimer.Elapsed += new ElapsedEventHandler(OnProviderTimerElapsed);
            // With AutoReset off the timer fires once per Start; each CloseDatabaseConnection call
            // arms it again for a full five seconds.
            this.providerTimer.AutoReset = false;

            // Stored after the provider is created; the reader managers built later depend on it.
            this.providerType = type;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Closes immediately and stops any pending delayed close.
        /// </summary>
        public void Dispose()
        {
            // Also stops the timer, so a close scheduled before disposal will not fire afterwards.
            CloseDatabaseConnectionForced();
        }
        #endregion Dispose

        /// <summary>
        /// Must run before any parameter, category, help or unit lookup; those throw
        /// InvalidOperationException while zone or language is null.
        /// </summary>
        internal void SetZoneAndLanguage(ICAZone zone, ICALanguage language)
        {
            // The guard compares references only; either way the field ends up holding the
            // argument.
            if (this.zone != zone)
                this.zone = zone;

            // Same reference check as for the zone; passing null clears the language.
            if (this.language != language)
                this.language = language;
        }

        /// <summary>
        /// Uses the language stored by SetZoneAndLanguage, so that must have been called first when
        /// the provider supports extensions.
        /// </summary>
        internal void LoadExtension()
        {
            // Delegates to the overload below, which dereferences language.Code only when the
            // provider has extension support.
            LoadExtension(this.language);
        }

        /// <summary>
        /// Loads the language extension into the database for the given language; providers without
        /// IExtDataProvider make this a no-op.
        /// </summary>
        internal void LoadExtension(ICALanguage language)
        {
            // Extension loading is an optional capability checked at run time rather than part of
            // IDataProvider.
            IExtDataProvider p = this.provider as IExtDataProvider;
            if (p != null)
                p.LoadDbExtension(this.databasepath, (LanguageType) language.Code);
        }

        #region Connection

        #region OpenDatabaseConnection
        /// <summary>
        /// Ensures the connection is open before a lookup and cancels any close that is still
        /// pending.
        /// </summary>
        internal void OpenDatabaseConnection()
        {
            // Serializes with CloseDatabaseConnectionForced, which may run on the timer thread at
            // the same moment.
            lock (provider)
            {
                // If the connection is still open, a close was only scheduled; stopping the timer
                // keeps it open. For example, a close request at 0 s followed by an open at 3 s
                // stops the timer, so no close happens at 5 s.
                if (!provider.IsOpen)
                    provider.Open(this.databasepath);
                else
                    providerTimer.Stop();
            }
        }

        #endregion

        #region CloseDatabaseConnection

        /// <summary>
        /// Closes the current database connection
        /// </summary>
        internal void CloseDatabaseConnection()
        {
            // the database is loaded just sporadically, it is better setting a time out
            // that close immediately the provider connection
            this.providerTimer.Start();
        }

        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Fills a Functions object with the mode/function pairs of one function group, keeping
        /// only rows whose ApplicationMask matches the current application, then marks it loaded.
        /// It returns false only when a DbException occurs, and in that case FunctionLoaded is left
        /// unset.
        /// </summary>
        internal bool GetDeviceFunctions(ref Functions functions, int functionGroupId)
        {
            // Checked before any state is touched, so a missing provider never leaves a
            // half-filled Functions object.
            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // variable declarations
            DbDataReader sqlReader = null;
            // Stays true unless the DbException handler runs; an empty result set still succeeds
            // with no functions set.
            bool result = true;

            // Any exception other than DbException passes out of this try, but the finally still
            // closes the reader.
            try
            {
                // The ref parameter lets the caller pass null and receive a new instance.
                if (functions == null)
                    functions = new Functions();

                // execute the query
                sqlReader = provider.GetDeviceFunctions(functionGroupId.ToString(CultureInfo.InvariantCulture));

                // The manager gives name-based access to columns of sqlReader while the loop
                // advances the reader itself.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
                // This InvalidOperationException is not caught by the DbException handler, so it
                // reaches the caller after the finally closes the reader.
                if (readerManager == null)
                    throw new InvalidOperationException("Cannot open the DataReaderManager");

                // gets the functions
                while (sqlReader.Read())
                {
                    // Read first because it decides whether the rest of the row is used.
                    int applicationMask = readerManager.GetInt32("ApplicationMask");
                    // Rows for other applications are skipped; see ValidateMasks for how the mask
                    // bit is chosen.
                    if (ValidateMasks(applicationMask))
                    {
                        // Mode and FuncID together form one entry passed to SetFunction.
                        int mode = readerManager.GetInt32("Mode");
                        int functionId = readerManager.GetInt32("FuncID");
                        // Called once per accepted row, in reader order.
                        functions.SetFunction(mode, functionId);
                    }
                }

                // Reached only after every row has been read without a DbException.
                functions.FunctionLoaded = true;

            }
            catch (DbException e)
            {
                // The failure is only traced; callers see it as a false result.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Null when the provider query itself threw before returning a reader.
                if (sqlReader != null)
                    sqlReader.Close();
            }

            // True on success, including when no rows matched.
            return result;
        }

        #endregion

        #region VariationVariations
        /// <summary>
        /// Looks up the device variation for a device group, firmware, case number and case
        /// version, and copies the first matching row into the caller's Variation. If no row
        /// matches, the object is left unchanged and the method still returns true.
        /// </summary>
        internal bool GetDeviceBaseVariation(int deviceGroupId, int deviceFirmware, int caseNumber, int caseVersion, ref Variation variation)
        {
            // Provider is checked before the argument, so with both missing the
            // InvalidOperationException wins.
            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Unlike the functions lookup, the Variation must already exist; ref does not create
            // one here.
            if (variation == null)
                throw new ArgumentException("Parameter 'variation' cannot be null");

            // Declared outside the try so the finally can close it.
            DbDataReader sqlReader = null;
            // Becomes false only through the DbException handler.
            bool result = true;

            // Same read-trace-close pattern as the other lookups.
            try
            {
                // execute the query
                sqlReader = provider.GetDeviceVariation(deviceGroupId, deviceFirmware, caseNumber, caseVersion);

                // Built over the reader before Read so its column lookups apply to the current
                // row.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
                // Thrown inside the try but not caught by the DbException handler.
                if (readerManager == null)
                    throw new InvalidOperationException("Cannot open the DataReaderManager");

                // Only the first row is used; any further rows are ignored.
                if (sqlReader.Read())
                {
                    // These six fields come through the reader manager by column name.
                    variation.Id = readerManager.GetInt32("VariationID");
                    variation.FirmwareNumber = readerManager.GetInt32("FirmwareNumber");
                    // Links this variation to its predecessor by id.
                    variation.PreviousId = readerManager.GetInt32("VariationPreviousID");
                    variation.ParameterGroupId = readerManager.GetInt32("ParameterGroupID");
                    variation.GraphGroupId = readerManager.GetInt32("GraphGroupID");
                    variation.StatusGroupId = readerManager.GetInt32("StatusGroupID");
                    // GroupId bypasses the reader manager and reads VariationGroupID directly by
                    // ordinal from the underlying reader.
                    variation.GroupId = sqlReader.GetInt32(sqlReader.GetOrdinal("VariationGroupID"));
                }
            }
            catch (DbException e)
            {
                // Failure is traced and reported through the return value only.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Closing here releases the reader whether or not a row was read.
                if (sqlReader != null)
                    sqlReader.Close();
            }

            // True also when no row was found; callers cannot tell that case apart from a
            // successful read by this value.
            return result;
        }

        /// <summary>
        /// Option-board counterpart of GetDeviceBaseVariation, keyed by board group, board firmware
        /// and base parameter group; GroupId comes from the OptionBoardGroupID column.
        /// </summary>
        internal bool GetOptionBoardBaseVariation(int boardGroupId, int boardFirmware, int baseparamgroupId, ref Variation variation)
        {
            // Same precondition order as the device lookup: provider first, then the argument.
            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // The caller supplies the Variation to fill.
            if (variation == null)
				throw new ArgumentException("Parameter 'variation' cannot be null");

			// Declared outside the try for the finally block.
			DbDataReader sqlReader = null;
			// Stays true unless a DbException is traced.
			bool result = true;

			// Same read pattern as the device variation lookup.
			try
			{
				// execute the query
				sqlReader = provider.GetOptionBoardVariation(boardGroupId, boardFirmware, baseparamgroupId);

				// Manager wraps the reader for named column access.
				IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
				// Not covered by the DbException handler below.
				if (readerManager == null)
					throw new InvalidOperationException("Cannot open the DataReaderManager");

				// First row only.
				if (sqlReader.Read())
				{
					// Same column set as the device variation, read through the manager.
					variation.Id = readerManager.GetInt32("VariationID");
					variation.FirmwareNumber = readerManager.GetInt32("FirmwareNumber");
					variation.PreviousId = readerManager.GetInt32("VariationPreviousID");
					variation.ParameterGroupId = readerManager.GetInt32("ParameterGroupID");
					variation.GraphGroupId = readerManager.GetInt32("GraphGroupID");
					variation.StatusGroupId = readerManager.GetInt32("StatusGroupID");
                    // Read directly by ordinal, from the option-board group column rather than
                    // VariationGroupID.
                    variation.GroupId = sqlReader.GetInt32(sqlReader.GetOrdinal("OptionBoardGroupID"));
				}
			}
			catch (DbException e)
			{
				// Trace-only error handling.
				Trace.WriteLine(e.Message);
				result = false;
			}
			finally
			{
				// Reader is closed on every path that created it.
				if (sqlReader != null)
					sqlReader.Close();
			}

            // True also when no row matched.
            return result;
        }

        /// <summary>
        /// Fetches one option-board variation by its own id and copies the first row, including the
        /// OptionBoardGroupID group id.
        /// </summary>
        internal bool GetOptionBoardVariation(int variationId, ref Variation variation)
        {
            // Provider must exist before the argument is checked.
            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Variation must be allocated by the caller.
            if (variation == null)
				throw new ArgumentException("Parameter 'variation' cannot be null");

			// Declared outside the try for the finally block.
			DbDataReader sqlReader = null;
			// Only the DbException handler sets this to false.
			bool result = true;

			// Same structure as the other variation lookups.
			try
			{
				// execute the query
				sqlReader = provider.GetOptionBoardVariation(variationId);

				// Manager for named column access on sqlReader.
				IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
				// Thrown to the caller; only DbException is handled here.
				if (readerManager == null)
					throw new InvalidOperationException("Cannot open the DataReaderManager");

				// Only the first matching row is copied.
				if (sqlReader.Read())
				{
					// Same six manager-read columns as the other variation lookups.
					variation.Id = readerManager.GetInt32("VariationID");
					variation.FirmwareNumber = readerManager.GetInt32("FirmwareNumber");
					variation.PreviousId = readerManager.GetInt32("VariationPreviousID");
					variation.ParameterGroupId = readerManager.GetInt32("ParameterGroupID");
					variation.GraphGroupId = readerManager.GetInt32("GraphGroupID");
					variation.StatusGroupId = readerManager.GetInt32("StatusGroupID");
                    // Group id read by ordinal from the raw reader.
                    variation.GroupId = sqlReader.GetInt32(sqlReader.GetOrdinal("OptionBoardGroupID"));
				}
			}
			catch (DbException e)
			{
				// Trace-only error handling.
				Trace.WriteLine(e.Message);
				result = false;
			}
			finally
			{
				// Closed on every path.
				if (sqlReader != null)
					sqlReader.Close();
			}

            // True even when nothing matched the id.
            return result;
        }

        /// <summary>
        /// Fetches one device variation by id; it fills the same six fields as the other variation
        /// lookups but leaves GroupId untouched.
        /// </summary>
        internal bool GetDeviceVariation(int variationId, ref Variation variation)
        {
            // Provider is checked first.
            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Caller must supply the Variation.
            if (variation == null)
				throw new ArgumentException("Parameter 'variation' cannot be null");

			// Declared outside the try for the finally block.
			DbDataReader sqlReader = null;
			// Stays true unless a DbException occurs.
			bool result = true;

			// Same read pattern as above.
			try
			{
				// execute the query
                sqlReader = provider.GetDeviceVariation(variationId);

				// Manager for named column access.
				IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
				// Propagates past the DbException handler.
				if (readerManager == null)
					throw new InvalidOperationException("Cannot open the DataReaderManager");

				// First row only.
				if (sqlReader.Read())
				{
					// No group id column is read in this lookup.
					variation.Id = readerManager.GetInt32("VariationID");
					variation.FirmwareNumber = readerManager.GetInt32("FirmwareNumber");
					variation.PreviousId = readerManager.GetInt32("VariationPreviousID");
					variation.ParameterGroupId = readerManager.GetInt32("ParameterGroupID");
					variation.GraphGroupId = readerManager.GetInt32("GraphGroupID");
					variation.StatusGroupId = readerManager.GetInt32("StatusGroupID");
				}
			}
			catch (DbException e)
			{
				Trace.WriteLine(e.Message);
				// Failure is only visible through the return value.
				result = false;
			}
			finally
			{
				// Reader closed regardless of outcome.
				if (sqlReader != null)
					sqlReader.Close();
			}

            // True also when the id matched no row.
            return result;
        }
        #endregion
        
        #region Parameters

        /// <summary>
        /// Builds editable parameters for one parameter group and adds them to the caller's
        /// dictionary, keyed by ParameterCode. The query returns several rows per parameter; only
        /// the first row of each run of equal codes creates a Parameter. For example, rows P1, P1,
        /// P2 give two parameters.
        /// </summary>
        internal bool GetParametersEdit(ICADevice dev, long paramgroupId, ref Dictionary<string, ICAParameter> parameters)
        {
            // Language, zone and provider must all be set; language and zone come from
            // SetZoneAndLanguage.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.zone == null)
                throw new InvalidOperationException("Property 'zone' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Zero is accepted; only negative ids are rejected.
            if (paramgroupId < 0)
                throw new ArgumentException("Parameter group id cannot be lesser than 0");

            // Checked last among the preconditions and reported as ArgumentException.
            if (dev == null)
                throw new ArgumentException("Parameter 'dev' cannot be null");

            // Becomes false only through the DbException handler.
            bool result = true;
            DbDataReader fastReader = null;
            // An empty value marks that no parameter has been created yet, so the first row always
            // starts one.
            string lastParamIndex = string.Empty;
            // Holds the code of the row being read and becomes the dictionary key.
            string currParamIndex = string.Empty;

            // The firmware model must be a DeviceModel; its DatabaseZoneId is the first query
            // argument, while zone.Id is passed as the last.
            DeviceModel model = dev.Connection.Firmware.Model as DeviceModel;
            // Read outside the try, so a failure here is not turned into a false result.
            int zoneid = model.DatabaseZoneId;

            // Parse errors and duplicate keys in this block are not DbExceptions and reach the
            // caller after the reader is closed.
            try
            {
                // execute the query
                fastReader = provider.GetParameters(zoneid, paramgroupId, (long) (dev.Connection as IDeviceConnection).MemoryMapping, language.Caption, zone.Id);

                // Wraps fastReader; the loop below reads both through the manager and by advancing
                // fastReader.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(fastReader, provider, this.providerType);

                // Rows for the same parameter must come in sequence for the code check below to
                // merge them.
                while (fastReader.Read())
                {
                    // The code of every row is read, including rows that only repeat the previous
                    // parameter.
                    currParamIndex = readerManager.GetString("ParameterCode");

                    // A new code starts a new parameter; a code equal to the previous row's is
                    // skipped. A code that reappears later after a different one would be added
                    // again, and Dictionary.Add throws ArgumentException on the existing key.
                    if (lastParamIndex.Length == 0 || !(lastParamIndex == currParamIndex))
                    {
                        // creates a new parameter with all the information obtained from the DB
                        Parameter param = new Parameter(dev);

                        // All fields below come from the first row of the parameter's run.
                        param.ParameterDataManager.Id = readerManager.GetInt32("ParameterID");
                        param.ParameterDataManager.Index = readerManager.GetString("ParameterCode");
                        // SetAddress combines the address, network address and mask columns, and
                        // its return value is stored as the address.
                        param.ParameterDataManager.Address = param.ParameterDataManager.SetAddress(
                                                                readerManager.GetString("Address"),
                                                                readerManager.GetString("DVNetAddress"),
                                                                readerManager.GetString("Mask")
                                                );
                        // The mask is stored as read here; the control and monitor lookups trim it
                        // first.
                        param.ParameterDataManager.Mask = readerManager.GetString("Mask");
                        // Precision is copied straight from the row.
                        param.ParameterDataManager.Precision = readerManager.GetInt32("Precision");

                        // range
                        param.ParameterDataManager.SetRangeValue(readerManager.GetDouble("RangeUpper"), readerManager.GetDouble("RangeLower"));

                        // Used later to match this parameter against variations.
                        param.ParameterDataManager.VariationContext = readerManager.GetString("VariationContext");
                        // These flags are read from the database here; the control and monitor
                        // lookups force some of them instead.
                        param.ParameterDataManager.ReadOnly = readerManager.GetBool("ReadOnly");
                        param.ParameterDataManager.IsUserOnly = readerManager.GetBool("UserOnly");
                        param.ParameterDataManager.Hidden = readerManager.GetBool("Hidden");
                        param.ParameterDataManager.Reserved = readerManager.GetBool("Reserved");
                        // Read as a 64-bit value.
                        param.ParameterDataManager.Control = readerManager.GetInt64("ControlDependence");
                        param.ParameterDataManager.NeedsRestart = readerManager.GetBool("RestartPower");
                        // OptionId is the key later passed to GetParameterOptions.
                        param.ParameterDataManager.OptionId = readerManager.GetInt32("OptionID");
                        param.ParameterDataManager.NotReset = readerManager.GetBool("NoReset");
                        // HelpId is the key later passed to GetParametersHelp.
                        param.ParameterDataManager.HelpId = readerManager.GetInt32("HelpID");
                        param.ParameterDataManager.MoreInfo = readerManager.GetString("MoreInformation");
                        // SetRoles converts the ParameterRole text, and its result is stored as
                        // Roles.
                        param.ParameterDataManager.Roles = param.ParameterDataManager.SetRoles(readerManager.GetString("ParameterRole"));
                        // SetGraph converts the numeric graph code, and its result is stored as
                        // Graph.
                        param.ParameterDataManager.Graph = param.ParameterDataManager.SetGraph(readerManager.GetInt32("GraphCode"));
                        // When set, GetParametersSpecialVariations can later override precision,
                        // defaults, range and units.
                        param.ParameterDataManager.HasSpecialVariation = readerManager.GetBool("SpecialVariations");
                        // The validation rule text is stored as read.
                        param.ParameterDataManager.Script = readerManager.GetString("ValidationRule");

                        // Download order is copied from the row.
                        param.ParameterDataManager.DownloadOrder = readerManager.GetInt32("DownloadOrder");

                        // Type is computed here, after the preceding fields have been filled from
                        // this row; keep new field assignments above this line.
                        param.ParameterDataManager.Type = param.ParameterDataManager.GetParameterType();

                        // A value of -1 means no category; GetParametersCategories skips such
                        // parameters.
                        param.ParameterDataManager.CategoryId = readerManager.GetInt32("CategoryID");
                        // Same -1 convention for subcategories.
                        param.ParameterDataManager.SubcategoryId = readerManager.GetInt32("SubcategoryID");

                        // name
                        param.ParameterDataManager.ShortDescription = readerManager.GetName(ExternalQueriesName.ParameterEdit, string.Empty);

                        // units
                        ICAUnitExtRecord units = readerManager.GetUnits(ExternalQueriesName.ParameterEdit, string.Empty);
                        // The unit record supplies id, text and type together.
                        param.ParameterDataManager.UnitsId = units.UnitId;
                        param.ParameterDataManager.Unit = units.Text;
                        param.ParameterDataManager.UnitType = units.UnitType;

                        // Ten numbered slots, 0 to 9, each with its own DefaultCMn and AccessCMn
                        // columns; for nvm = 3 the columns read are DefaultCM3 and AccessCM3.
                        for (int nvm = 0; nvm < 10; ++nvm)
                        {
                            // default value
                            string defval = readerManager.GetString("DefaultCM" + nvm.ToString(CultureInfo.InvariantCulture));
                            // A null or empty default leaves that slot unset; other text is parsed
                            // with the invariant culture, so "1.5" reads as 1.5 under any locale.
                            if (!string.IsNullOrEmpty(defval))
                                param.ParameterDataManager.SetDefaultValue(Convert.ToDouble(defval, CultureInfo.InvariantCulture), nvm);

                            // access level
                            param.ParameterDataManager.SetAccessLevel(readerManager.GetString("AccessCM" + nvm.ToString(CultureInfo.InvariantCulture)), nvm);
                        }

                        // Called after every field has been copied from the row.
                        param.ParameterDataManager.SetOptions();

                        // adds the new parameter to the list
                        parameters.Add(currParamIndex, param);

                        // Remembered so the following rows with the same code are skipped.
                        lastParamIndex = currParamIndex;
                    }
                }
            }
            catch (DbException e)
            {
                // The dictionary keeps any parameters added before the failing row.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Null only when the query itself threw.
                if (fastReader != null)
                    fastReader.Close();
            }

            // True also when the group had no rows.
            return result;
        }

        /// <summary>
        /// Builds control parameters for one group and adds them by ParameterCode, merging
        /// consecutive rows with the same code as the edit lookup does. Rows marked Advanced are
        /// dropped when the device runs standard firmware. Hidden and NotReset are forced on
        /// instead of read from the row.
        /// </summary>
        internal bool GetParametersControl(ICADevice dev, long paramgroupId, ref Dictionary<string, ICAParameter> parameters)
        {
            // Same preconditions as the edit lookup.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.zone == null)
                throw new InvalidOperationException("Property 'zone' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Zero is accepted.
            if (paramgroupId < 0)
                throw new ArgumentException("Parameter group id cannot be lesser than 0");

            // Dev is checked after the object state.
            if (dev == null)
                throw new ArgumentException("Parameter 'dev' cannot be null");

            // Becomes false only through the DbException handler.
            bool result = true;
            DbDataReader sqlReader = null;
            // The double negative means: true for non-standard firmware. Dev must be a Device for
            // this cast to yield a connection.
            bool isNotStandardFirmware = !(dev as Device).Connection.Firmware.IsStandard;
            // Empty means no parameter yet.
            string lastParamIndex = string.Empty;
            string currParamIndex = string.Empty;
            // Holds the Misc column of the current row.
            string misc = string.Empty;
           
           // Non-database exceptions escape after the finally closes the reader.
           try
           {
               // gets the control parameters
               sqlReader = provider.GetParametersControl(this.zone.Id, paramgroupId, (long) (dev.Connection as IDeviceConnection).MemoryMapping);

                // Manager for named column access.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
                // Thrown to the caller, not handled below.
                if (readerManager == null)
                    throw new InvalidOperationException("Cannot open the DataReaderManager");

                // Rows for one parameter must be adjacent for the code check to merge them.
                while (sqlReader.Read())
                {
                    // Read before the Advanced filter, so skipped rows still set the current code.
                    currParamIndex = readerManager.GetString("ParameterCode");
                    // Compared exactly, with case and without trimming.
                    misc = readerManager.GetString("Misc");

                    // With standard firmware an Advanced row is skipped, and with any other
                    // firmware it is kept. A skipped row does not update lastParamIndex, so a
                    // later non-Advanced row with the same code still creates the parameter.
                    if (misc == "Advanced" && !isNotStandardFirmware)
                        continue;

                    // New code starts a parameter; a repeat of the previous code is skipped.
                    if (lastParamIndex.Length == 0 || !(lastParamIndex == currParamIndex))
                    {
                        // creates a new parameter with all the information obtained from the DB
                        Parameter param = new Parameter(dev);

                        // Fields are taken from the first kept row of each run.
                        param.ParameterDataManager.Id = readerManager.GetInt32("ParameterID");
                        param.ParameterDataManager.Index = readerManager.GetString("ParameterCode");
                        param.ParameterDataManager.Precision = readerManager.GetInt32("Precision");
                        param.ParameterDataManager.OptionId = readerManager.GetInt32("OptionID");
                        param.ParameterDataManager.VariationContext = readerManager.GetString("VariationContext");
                        param.ParameterDataManager.Roles = param.ParameterDataManager.SetRoles(readerManager.GetString("ParameterRole"));
                        // The mask is trimmed here and again for SetAddress, so both get the same
                        // text.
                        param.ParameterDataManager.Mask = readerManager.GetString("Mask").Trim();
                        // SetAddress combines the address, network address and trimmed mask, and
                        // its result is stored.
                        param.ParameterDataManager.Address = param.ParameterDataManager.SetAddress(
                                                                readerManager.GetString("Address"),
                                                                readerManager.GetString("DVNetAddress"),
                                                                readerManager.GetString("Mask").Trim()
                                                );
                        // ReadOnly comes from the row here, unlike the monitor lookup, which
                        // forces it.
                        param.ParameterDataManager.ReadOnly = readerManager.GetBool("ReadOnly");
                        // Read as a 64-bit value.
                        param.ParameterDataManager.Control = readerManager.GetInt64("ControlDependence");
                            
                        // Range is stored through the same setter the edit lookup uses.
                        param.ParameterDataManager.SetRangeValue(readerManager.GetDouble("RangeUpper"), readerManager.GetDouble("RangeLower"));

                        // Control parameters are always hidden and never reset, whatever the row
                        // contains.
                        param.ParameterDataManager.Hidden = true;
                        param.ParameterDataManager.NotReset = true;
                        // Key for a later GetParametersHelp call.
                        param.ParameterDataManager.HelpId = readerManager.GetInt32("HelpID");
                        // Validation rule stored as read.
                        param.ParameterDataManager.Script = readerManager.GetString("ValidationRule");

                        // another parameter types
                        param.ParameterDataManager.Type = param.ParameterDataManager.GetParameterType();

                        // name
                        param.ParameterDataManager.ShortDescription = readerManager.GetName(ExternalQueriesName.ParameterControl, language.Caption);

                        // units
                        ICAUnitExtRecord units = readerManager.GetUnits(ExternalQueriesName.ParameterControl, language.Caption);
                        // Unlike the edit lookup, the name and unit queries here receive
                        // language.Caption instead of an empty string.
                        param.ParameterDataManager.UnitsId = units.UnitId;
                        param.ParameterDataManager.Unit = units.Text;
                        param.ParameterDataManager.UnitType = units.UnitType;

                        // default value
                        string defval = readerManager.GetString("Default");
                        // Control parameters have a single Default column, stored in slot 0 and
                        // parsed with the invariant culture.
                        if (!string.IsNullOrEmpty(defval))
                            param.ParameterDataManager.SetDefaultValue(Convert.ToDouble(defval, CultureInfo.InvariantCulture), 0);

                        // Called after all fields are set.
                        param.ParameterDataManager.SetOptions();

                        // adds the new parameter to the list
                        parameters.Add(currParamIndex, param);

                        // Remembered to skip the following rows with the same code.
                        lastParamIndex = currParamIndex;
                    }
                }
            }
            catch (DbException e)
            {
                // Parameters added before the failure stay in the dictionary.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Reader closed on every path.
                if (sqlReader != null)
                    sqlReader.Close();
            }

            // True also for an empty group.
            return result;
        }  

        /// <summary>
        /// Builds monitor parameters for one group and adds them by ParameterCode, merging
        /// consecutive rows with the same code. They are marked monitor-only and read-only, and
        /// also carry a display format, a signal role, one default and access levels for all ten
        /// slots.
        /// </summary>
        internal bool GetParametersMonitor(ICADevice dev, long paramgroupId, ref Dictionary<string, ICAParameter> parameters)
        {
            // Same preconditions as the edit and control lookups.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.zone == null)
                throw new InvalidOperationException("Property 'zone' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Zero is accepted.
            if (paramgroupId < 0)
                throw new ArgumentException("Parameter group id cannot be lesser than 0");

            // Dev is checked last.
            if (dev == null)
                throw new ArgumentException("Parameter 'dev' cannot be null");

            // False only after a DbException.
            bool result = true;
            // Declared outside the try so the finally can close it.
            DbDataReader fastReader = null;
            // Empty means no parameter created yet.
            string lastParamIndex = string.Empty;
            string currParamIndex = string.Empty;

            // Format parsing and duplicate-key errors in this block are not DbExceptions and
            // propagate.
            try
            {
                // execute the query
                fastReader = provider.GetParametersMonitor(this.zone.Id, paramgroupId, (long) (dev.Connection as IDeviceConnection).MemoryMapping);

                // Manager for named column access.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(fastReader, provider, this.providerType);
                // Propagates to the caller.
                if (readerManager == null)
                    throw new InvalidOperationException("Cannot open the DataReaderManager");

                // Adjacent rows with equal codes form one parameter.
                while (fastReader.Read())
                {
                    // Key for the dictionary and for the merge check.
                    currParamIndex = readerManager.GetString("ParameterCode");

                    // Only the first row of each run creates a parameter.
                    if (lastParamIndex.Length == 0 || !(lastParamIndex == currParamIndex))
                    {
                        // creates a new parameter with all the information obtained from the DB
                        Parameter param = new Parameter(dev);
                        // Monitor rows carry no CategoryID, so these parameters keep whatever
                        // category ids Parameter starts with.
                        param.ParameterDataManager.Id = readerManager.GetInt32("ParameterID");
                        param.ParameterDataManager.Index = readerManager.GetString("ParameterCode");
                        param.ParameterDataManager.Precision = readerManager.GetInt32("Precision");
                        param.ParameterDataManager.MoreInfo = readerManager.GetString("MoreInformation");
                        param.ParameterDataManager.OptionId = readerManager.GetInt32("OptionID");
                        param.ParameterDataManager.VariationContext = readerManager.GetString("VariationContext");
                        param.ParameterDataManager.Roles = param.ParameterDataManager.SetRoles(readerManager.GetString("ParameterRole"));
                        // Trimmed mask, as in the control lookup.
                        param.ParameterDataManager.Mask = readerManager.GetString("Mask").Trim();
                        // SetAddress combines the address, network address and trimmed mask, and
                        // its result is stored.
                        param.ParameterDataManager.Address = param.ParameterDataManager.SetAddress(
                                                                readerManager.GetString("Address"),
                                                                readerManager.GetString("DVNetAddress"),
                                                                readerManager.GetString("Mask").Trim()
                                                );
                        // range
                        param.ParameterDataManager.SetRangeValue(readerManager.GetDouble("RangeUpper"), readerManager.GetDouble("RangeLower"));
                        // Key for a later GetParametersHelp call.
                        param.ParameterDataManager.HelpId = readerManager.GetInt32("HelpID");
                        // Both flags are forced on for every monitor parameter.
                        param.ParameterDataManager.MonitorOnly = true;
                        param.ParameterDataManager.ReadOnly = true;
                        // Computed after the address, mask and range are set from this row.
                        param.ParameterDataManager.Type = param.ParameterDataManager.GetParameterType();

                        // name
                        param.ParameterDataManager.ShortDescription = readerManager.GetName(ExternalQueriesName.ParameterMonitor, language.Caption);

                        // units
                        ICAUnitExtRecord units = readerManager.GetUnits(ExternalQueriesName.ParameterMonitor, language.Caption);
                        // The unit record supplies id, text and type together.
                        param.ParameterDataManager.UnitsId = units.UnitId;
                        param.ParameterDataManager.Unit = units.Text;
                        param.ParameterDataManager.UnitType = units.UnitType;

                        // The integer is turned into text and parsed as an enum value; a numeric
                        // string such as "3" parses to the member with value 3, and to the plain
                        // number 3 if no named member has that value.
                        param.ParameterDataManager.Format = (ParameterFormat) Enum.Parse(typeof(ParameterFormat), 
                                                                readerManager.GetInt32("Format").ToString());

                        // Read before Signal is assigned; the two are independent.
                        string defval = readerManager.GetString("Default");
                        // Signal role text is stored as read.
                        param.ParameterDataManager.Signal = readerManager.GetString("SignalRole");
                        // Empty defaults are skipped; others are parsed with the invariant culture
                        // into slot 0.
                        if (!string.IsNullOrEmpty(defval))
                            param.ParameterDataManager.SetDefaultValue(Convert.ToDouble(defval, CultureInfo.InvariantCulture), 0);

                        // Access levels for slots 0 to 9, from columns AccessCM0 to AccessCM9.
                        for (int nvm = 0; nvm < 10; ++nvm)
                            param.ParameterDataManager.SetAccessLevel(readerManager.GetString("AccessCM" + nvm.ToString(CultureInfo.InvariantCulture)), nvm);

                        // Called after every field is set.
                        param.ParameterDataManager.SetOptions();

                        // adds the new parameter to the list
                        parameters.Add(currParamIndex, param);

                        // Remembered to skip the following rows with the same code.
                        lastParamIndex = currParamIndex;
                    }
                }
            }
            catch (DbException e)
            {
                // Already added parameters remain in the dictionary.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                if (fastReader != null)
                    fastReader.Close();
            }

            // True also when the group had no rows.
            return result;
        }

        /// <summary>
        /// Overrides an existing parameter's precision, defaults, range and unit text with the
        /// values of one special variation, using the first matching row. When no row matches, the
        /// parameter is left unchanged and the result is true.
        /// </summary>
        internal bool GetParametersSpecialVariations(ICAParameter p, int variationId)
        {
            // Zone is not needed here; only language and provider are checked.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Reported as ArgumentException.
            if (p == null)
                throw new ArgumentException("Parameter 'p' cannot be null");

            // False only after a DbException.
            bool result = true;
            // Declared outside the try so the finally can close it.
            DbDataReader sqlReader = null;

			// Errors other than DbException, including a failed cast, propagate after the reader
			// is closed.
			try
			{
                // Explicit cast, so a parameter of another ICAParameter type throws
                // InvalidCastException, which the handler below does not catch.
                Parameter param = (Parameter)p;

				// execute the query
				sqlReader = provider.GetParametersSpecialVariations(param.Id, variationId, this.language.Caption);

				IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
				if (readerManager == null)
					throw new InvalidOperationException("Cannot open the DataReaderManager");

				if (sqlReader.Read())
				{
					// Replaces the precision set when the parameter was built.
					param.ParameterDataManager.Precision = readerManager.GetInt32("Precision");

					// default value
					for (int nvm = 0; nvm < 10; ++nvm)
					{
						// Same DefaultCM0 to DefaultCM9 columns as the edit lookup; an empty value
						// keeps the slot's earlier default.
						string defval = readerManager.GetString("DefaultCM" + nvm.ToString(CultureInfo.InvariantCulture));
						if (!string.IsNullOrEmpty(defval))
							param.ParameterDataManager.SetDefaultValue(Convert.ToDouble(defval, CultureInfo.InvariantCulture), nvm);
					}

					// range
					param.ParameterDataManager.Max = readerManager.GetDouble("RangeUpper");
					// Max and Min are assigned directly here rather than through SetRangeValue,
					// which the parameter builders use.
					param.ParameterDataManager.Min = readerManager.GetDouble("RangeLower");

					// units
					ICAUnitExtRecord units = readerManager.GetUnits(ExternalQueriesName.ParameterSpecialVariations, this.language.Caption);
					// Only text and type are replaced; UnitsId keeps its earlier value.
					param.ParameterDataManager.Unit = units.Text;
					param.ParameterDataManager.UnitType = units.UnitType;
				}
			}
			catch (DbException e)
			{
				// Failure leaves whatever fields were already overwritten.
				Trace.WriteLine(e.Message);
				result = false;
			}
			finally
			{
				// Reader closed on every path.
				if (sqlReader != null)
					sqlReader.Close();
			}

            // True also when the variation has no override row.
            return result;
        }

        /// <summary>
        /// Fills the caller's category and subcategory maps for the given parameters, querying once
        /// per id not already present. For example, three parameters with CategoryId 5 trigger one
        /// query. A parameter with id -1 triggers no query, and a query that returns no row adds
        /// nothing, so the next parameter with that id queries again.
        /// </summary>
        internal bool GetParametersCategories(IDictionary<string, ICAParameter> parameters, ref IDictionary<int, ICACategory> categories, ref IDictionary<int, ICACategory> subcategories)
        {
            // Language, zone and provider must all be set.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.zone == null)
                throw new InvalidOperationException("Property 'zone' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // False only after a DbException.
            bool result = true;
            // Reused for every query in the loop.
            DbDataReader sqlReader = null;

            // Only DbException is handled; argument errors raised inside propagate.
            try
            {
                // Checked inside the try, but as an ArgumentException it is not caught below.
                if (parameters == null)
                    throw new ArgumentException("Parameter 'parameters' cannot be null");

                // get the parameters categories
                foreach (KeyValuePair<string, ICAParameter> pEntry in parameters)
                {
                    // Looks the entry up again by its key; non-Parameter values become null here.
                    Parameter param = parameters[pEntry.Key] as Parameter;

                    // -1 marks a parameter without a category.
                    if (param.ParameterDataManager.CategoryId != -1)
                    {
                        // A null category map is rejected only when some parameter has a category.
                        if (categories == null)
                            throw new ArgumentException("Parameter 'categories' cannot be null");

                        // Already-known ids are not queried again, including ids present before
                        // the call.
                        if (!categories.ContainsKey(param.ParameterDataManager.CategoryId))
                        {
                            // execute the query
                            sqlReader = provider.GetParameterCategories(this.zone.Id, param.ParameterDataManager.Id, true, language.Caption);

                            // Manager for the category row.
                            IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);
                            // Propagates to the caller.
                            if (readerManager == null)
                                throw new InvalidOperationException("Cannot open the DataReaderManager");

                            // Only the first row is used.
                            if (sqlReader.Read())
                            {
                                Category category = new Category();

                                // The id comes from the parameter, not from the row, and becomes
                                // the map key.
                                category.Id = param.ParameterDataManager.CategoryId;
                                category.CategoryCode = readerManager.GetString("CategoryCode");
                                category.Caption = readerManager.GetName(ExternalQueriesName.ParameterCategory, language.Caption);
                                // Stored under the parameter's category id.
                                categories.Add(param.ParameterDataManager.CategoryId, category);
                            }

                            // Closed before the variable is reused for the next query.
                            sqlReader.Close();
                        }
                    }

                    // Same -1 convention for subcategories.
                    if (param.ParameterDataManager.SubcategoryId != -1)
                    {
                        // A null subcategory map is rejected only when some parameter has a
                        // subcategory.
                        if (subcategories == null)
                            throw new ArgumentException("Parameter 'subcategories' cannot be null");

                        // Each subcategory id is queried at most once while it stays in the map.
                        if (!subcategories.ContainsKey(param.ParameterDataManager.SubcategoryId))
                        {
                            // execute the query
                            sqlReader = provider.GetParameterCategories(this.zone.Id, param.ParameterDataManager.Id, false, language.Caption);

                            // The false flag asks the provider for the subcategory rather than the
                            // category.
                            IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(sqlReader, provider, this.providerType);

                            // First row only.
                            if (sqlReader.Read())
                            {
                                Category subcategory = new Category();

                                // Id taken from the parameter as the map key.
                                subcategory.Id = param.ParameterDataManager.SubcategoryId;
                                // Subcategory rows use the SubCategoryCode column.
                                subcategory.CategoryCode = readerManager.GetString("SubCategoryCode");
                                subcategory.Caption = readerManager.GetName(ExternalQueriesName.ParameterCategory, language.Caption);
                            
                                // Stored under the parameter's subcategory id.
                                subcategories.Add(param.ParameterDataManager.SubcategoryId, subcategory);
                            }

                            // Closed before the next iteration reuses the variable.
                            sqlReader.Close();
                        }
                    }
                }
            }
            catch (DbException e)
            {
                // Maps keep the entries added before the failure.
                Trace.WriteLine(e.Message);
                result = false;
            }

            // True also when no parameter had a category.
            return result;
        }

        /// <summary>
        /// Appends the localized options for one option id to the caller's collection, creating it
        /// when null and skipping options equal to one already present.
        /// </summary>
        internal bool GetParameterOptions(ref ICollection<ICAOption> optionsList, int optionId)
        {
            // Built without a reader; the manager runs its own options query.
            IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(provider, this.providerType);
            // Thrown before the collection is created or touched.
            if (readerManager == null)
                throw new InvalidOperationException("Cannot open the DataReaderManager");

			bool result = true;
            // The ref parameter lets the caller pass null and get a new list.
            if (optionsList == null)
                optionsList = new List<ICAOption>();

            // Only DbException is turned into a false result.
            try
            {
                // gets the parameter options
                IEnumerable<ICAOptionExtRecord> enumerableOption = readerManager.GetParameterOptions(optionId, language.Caption);

                // Each record becomes one Option, in the order the manager returns them.
                foreach (ICAOptionExtRecord option in enumerableOption)
                {
                    // OptionNumber is converted with Convert.ToInt32 and paired with the text and
                    // sort order.
                    Option p = new Option(Convert.ToInt32(option.OptionNumber), option.Text, option.OptionOrder);
                    // Uses Option's equality, so a repeated option is not added twice.
                    if (!optionsList.Contains(p))
                        optionsList.Add(p);
                }
            }
            catch (DbException e)
            {
                // Options added before the failure remain.
                Trace.WriteLine(e.Message);
                result = false;
            }

            // True also when the id has no options.
            return result;
        }

        /// <summary>
        /// Returns the localized help text for a help id in the ref string, opening the connection
        /// first and scheduling its delayed close afterwards, except for CSV providers.
        /// </summary>
        internal bool GetParametersHelp(ref string helpmessage, int helpId)
        {
            // Language and provider must be set; the zone is not used.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // CSV providers skip the open and close calls; other providers open now or cancel a
            // pending close.
            if (providerType != DataProviderType.CSV)
                OpenDatabaseConnection();

            // Manager built from the provider alone; it runs the help query itself.
            IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(this.provider, this.providerType);

            // False only after a DbException.
            bool result = true;
 
            // The help text is assigned only when GetHelp returns without throwing.
            try
			{
				// gets the help message
				helpmessage = readerManager.GetHelp(helpId, this.language.Caption);
			}
			catch (DbException e)
			{
				// On failure helpmessage keeps its incoming value.
				Trace.WriteLine(e.Message);
				result = false;
			}

            // Arms the five-second timer rather than closing at once, so a following lookup can
            // reuse the connection.
            if (providerType != DataProviderType.CSV)
                CloseDatabaseConnection();

            // The delayed close is scheduled before returning, even after a DbException.
            return result;
        }

        /// <summary>
        /// Returns the localized unit text for a unit id in the ref string, or an empty string when
        /// no record exists.
        /// </summary>
        internal bool GetUnits(int unitsId, ref string units)
        {
            // Language and provider must be set.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Unlike the help lookup, the deciding test here is whether the provider supports
            // extensions, not its type.
            if (!(this.provider is IExtDataProvider))
                OpenDatabaseConnection();

            // Manager built from the provider alone.
            IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(this.provider, this.providerType);

            // False only after a DbException.
            bool result = true;

			try
			{
				// gets the unit
                ICAUnitExtRecord unit = readerManager.GetUnitFromID(unitsId, this.language.Caption);
                // A missing unit record gives an empty string rather than null.
                units = (unit == null) ? string.Empty : unit.Text;
            }
			catch (DbException e)
			{
				// On failure units keeps its incoming value.
				Trace.WriteLine(e.Message);
				result = false;
			}

            // Same condition as the open above, so every open here is paired with a delayed close.
            if (!(this.provider is IExtDataProvider))
                CloseDatabaseConnection();

            // The close is scheduled before returning, also after a failure.
            return result;
        }

        #endregion

        #region MotorSelection

        /// <summary>
        /// Lists every series name returned by the series-list query; the out list is always
        /// assigned, and is empty on failure or when nothing matches.
        /// </summary>
        internal bool GetMotorInfoSeriesName(out List<string> seriesNames)
        {
            // The out list has not been assigned yet when this throws.
            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Assigned before the try, so a partial list is kept after a DbException.
            seriesNames = new List<string>();
            bool result = true;
            DbDataReader reader = null;

            try
            {
                // Empty series and code select the full series list.
                reader = this.provider.GetMotorData(string.Empty, string.Empty, MotorDataType.SeriesList);

                // Manager for named column access.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(reader, provider, this.providerType);

                // One name per row, in reader order.
                while (reader.Read())
                {
	   				string seriesName = readerManager.GetString("SeriesName");
                    seriesNames.Add(seriesName);
               }
            }
            catch (DbException e)
            {
                // Failure is traced; names read so far stay in the list.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Null when the query itself threw.
                if (reader != null)
                    reader.Close();
            }

            // True also when the list is empty.
            return result;
        }

        /// <summary>
        /// Returns one description for a motor characteristic: a localized name for the first group
        /// of types and the raw Description column for the second. Result is true only when the
        /// type is in one of the two groups and a row exists.
        /// </summary>
        internal bool GetMotorInformation(string seriesName, string code, MotorDataType motorCharacteristic, out string description)
        {
            // Language and provider must be set.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Assigned first so the out value is empty on every early or failed path.
            description = string.Empty;
            // Starts false, so any type outside the two groups, and any empty result, return
            // false.
            bool result = false;
            DbDataReader reader = null;
            // Declared outside the try; assigned right after the reader.
            IDataReaderManager readerManager = null;

            // The query runs for every characteristic, even those the switch ignores.
            try
            {
                // Series name, code and characteristic select the row.
                reader = this.provider.GetMotorData(seriesName, code, motorCharacteristic);
                readerManager = DataReaderManagerFactory.Instance.Create(reader, provider, this.providerType);

                switch (motorCharacteristic)
                {
                    // These eight types use the localized name query.
                    case MotorDataType.Overload:
                    case MotorDataType.PublicSeries:
                    case MotorDataType.DriveRegenerativeResistance:
                    case MotorDataType.ScaleCurrent:
                    case MotorDataType.MaximumHallSpeed:
                    case MotorDataType.MaximumMechanicalSpeed:
                    case MotorDataType.EncoderSystem:
                    case MotorDataType.RegenerativeResistance:

                        // First row only.
                        if (reader.Read())
                        {
                            // The localized name becomes the description.
                            description = readerManager.GetName(ExternalQueriesName.MotorInformation, this.language.Caption);
                            result = true;
                        }
                        break;

                    // These three types read the description column directly.
                    case MotorDataType.Hardware:
                    case MotorDataType.Template:
                    case MotorDataType.Encoder:

                        // First row only.
                        if (reader.Read())
                        {
                            // Not localized; stored as read.
                            description = readerManager.GetString("Description");
                            result = true;
                        }
                        break;
                }
            }
            catch (DbException e)
            {
                // False after a database failure, with the description left empty.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Reader closed on every path.
                if (reader != null)
                    reader.Close();
            }

            // True only when one of the two branches read a row.
            return result;
        }

        /// <summary>
        /// Reads the template name and localized description for one motor series. Result starts
        /// true, so a series with no row returns true with both outputs empty.
        /// </summary>
        internal bool GetMotorInfoData(string seriesName, out string template, out string description)
        {
            // Language and provider must be set.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Outputs are assigned first so they are empty on every path without a row.
            template = string.Empty;
            description = string.Empty;
            // Starts true, unlike GetMotorInformation and GetMotorInfoEncoder.
            bool result = true;
            DbDataReader reader = null;

            try
            {
                // The Series query is keyed only by series name.
                reader = this.provider.GetMotorData(seriesName, string.Empty, MotorDataType.Series);
                // Manager for named column access.
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(reader, provider, this.providerType);

                // First row only.
                if (reader.Read())
                {
                    template = readerManager.GetString("TemplateName");
                    // The description is localized with the current language caption.
                    description = readerManager.GetName(ExternalQueriesName.MotorDescription, this.language.Caption);
                    result = true;
                }
            }
            catch (DbException e)
            {
                // False only after a database failure.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Reader closed on every path.
                if (reader != null)
                    reader.Close();
            }

            // True also when the series does not exist.
            return result;
        }

        /// <summary>
        /// Reads whether an encoder is absolute and its localized description, for an encoder code
        /// within a series; true only when a row is found.
        /// </summary>
        internal bool GetMotorInfoEncoder(string code, string seriesName, out string description, out bool absoluteEncoder)
        {
            // Language and provider must be set.
            if (this.language == null)
                throw new InvalidOperationException("Property 'language' cannot be null.");

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Outputs start empty and false for every path without a row.
            description = string.Empty;
            absoluteEncoder = false;
            // Starts false, so an unknown code returns false.
            bool result = false;
            DbDataReader reader = null;

            try
            {
                // Note the argument order: series name first, then code.
                reader = this.provider.GetMotorData(seriesName, code, MotorDataType.EncoderType);
                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(reader, provider, this.providerType);

                if (reader.Read())
                {
                    // AbsoluteEncoder is read as a boolean column.
                    absoluteEncoder = readerManager.GetBool("AbsoluteEncoder");
                    description = readerManager.GetName(ExternalQueriesName.MotorEncoderDescription, this.language.Caption);
                    result = true;
                }
            }
            catch (DbException e)
            {
                // False after a database failure.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Reader closed on every path.
                if (reader != null)
                    reader.Close();
            }

            // True only when a row was read.
            return result;
        }

        #endregion MotorSelection

        #region Motors & Drives new

        /// <summary>
        /// Lists the current ratings of one device, with unit text in the given language. It uses
        /// the language argument rather than the stored language field. Result is true only when at
        /// least one row was read.
        /// </summary>
        internal bool GetDeviceCurrents(long deviceId, string language, out ICollection<ICADeviceCurrent> dataDeviceCurrents)
        {
            // Created before the provider check and always handed to the out parameter once the
            // query path completes.
            List<ICADeviceCurrent> deviceCurrentsList = new List<ICADeviceCurrent>();

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

            // Declared outside the try so the finally can close it.
            DbDataReader reader = null;
            // Starts false and becomes true on the first row read.
            bool result = false;

            try
            {
                // The language string is passed to the provider query as well.
                reader = this.provider.GetDeviceCurrents(deviceId, language);

                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(reader, provider, this.providerType);
                // Propagates; the out parameter is then never assigned.
                if (readerManager == null)
                    throw new InvalidOperationException("Cannot open the DataReaderManager");

                // One DeviceCurrent per row.
                while (reader.Read())
                {
                    DeviceCurrent deviceCurrent = new DeviceCurrent();

                    deviceCurrent.ID = readerManager.GetInt32("DeviceCurrentID");
                    // Code is read as a double.
                    deviceCurrent.Code = readerManager.GetDouble("Code");
                    deviceCurrent.Value = readerManager.GetDouble("Value");
                    deviceCurrent.INominal = readerManager.GetDouble("INominal");
                    deviceCurrent.IPeak = readerManager.GetDouble("IPeak");
                    // One unit text lookup per row, keyed by that row's UnitID.
                    deviceCurrent.Unit = readerManager.GetUnitText(readerManager.GetInt32("UnitID"), language);

                    deviceCurrentsList.Add(deviceCurrent);
                    // Set on every row, so a DbException after some rows is needed to turn it back
                    // to false.
                    result = true;
                }
            }
            catch (DbException e)
            {
                Trace.WriteLine(e.Message);
                // Rows read before the failure stay in the list even though the result is false.
                result = false;
            }
            finally
            {
                // Reader closed on every path.
                if (reader != null)
                    reader.Close();
            }

            // Assigned after the finally, so the caller gets the list even after a DbException.
            dataDeviceCurrents = deviceCurrentsList;

            // False means either no rows or a database failure.
            return result;
        }

        /// <summary>
        /// Lists the motors compatible with a device, including their electrical and mechanical
        /// specification, optional loop-tuning gains, availability and overvelocity level, and
        /// traces how long the lookup took. Result is true only when at least one row was read.
        /// </summary>
        internal bool GetDeviceMotors(long deviceId, string language, out ICollection<ICADeviceMotor> deviceMotors)
        {
            // Created before the provider check and assigned to the out parameter after the
            // finally.
            List<ICADeviceMotor> deviceMotorsList = new List<ICADeviceMotor>();

            if (this.provider == null)
                throw new InvalidOperationException("Property 'provider' cannot be null.");

			// Start time for the elapsed-seconds trace at the end.
			DateTime before = DateTime.Now;
            // Declared outside the try so the finally can close it.
            DbDataReader reader = null;
            // Becomes true on the first row read.
            bool result = false;

            try
            {
                // Device id and language select the rows.
                reader = this.provider.GetDeviceMotors(deviceId, language);

                IDataReaderManager readerManager = DataReaderManagerFactory.Instance.Create(reader, provider, this.providerType);
                // Propagates; the timing trace then does not run.
                if (readerManager == null)
                    throw new InvalidOperationException("Cannot open the DataReaderManager");

                // One DeviceMotor per row.
                while (reader.Read())
                {
                    DeviceMotor compatibleMotor = new DeviceMotor();

                    // A new specification object per motor; the following lines fill it through
                    // casts to the concrete type.
                    compatibleMotor.MotorSpecification = new DeviceMotorSpecification();
                    compatibleMotor.DeviceID = deviceId;
                    // The motor's ID is the specification id, not a separate motor id.
                    compatibleMotor.ID = readerManager.GetInt32("MotorSpecificationID");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).Name = readerManager.GetString("MotorName");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).INominal = readerManager.GetDouble("INominal");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).Type = (MotorType) readerManager.GetInt32("MotorType");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).IPeak = readerManager.GetDouble("IPeak");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).FNominal = readerManager.GetDouble("FNominal");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).FPeak = readerManager.GetDouble("FPeak");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).PolePitch = readerManager.GetDouble("PolePitch");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).PolePairs = readerManager.GetInt32("PolePairs");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).Mass = readerManager.GetDouble("Mass");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).RatedRMSCurrent = readerManager.GetDouble("RMSCurrent");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).PeakAbsoluteCurrent = readerManager.GetDouble("PeakAbsoluteCurrent");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).Inductance = readerManager.GetDouble("Inductance");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).Resistance = readerManager.GetDouble("Resistance");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).OverloadCurve = readerManager.GetDouble("OverloadCurve");
                    (compatibleMotor.MotorSpecification as DeviceMotorSpecification).HasLoopTuning = !readerManager.IsNull("ProportionalGain") || !readerManager.IsNull("IntegralGain");
                    // Gains are read only when at least one of the two gain columns is non-null;
                    // otherwise they keep their defaults.
                    if (compatibleMotor.MotorSpecification.HasLoopTuning)
                    {
                        (compatibleMotor.MotorSpecification as DeviceMotorSpecification).ProportionalGain = readerManager.GetInt32("ProportionalGain");
                        (compatibleMotor.MotorSpecification as DeviceMotorSpecification).IntegralGain = readerManager.GetInt32("IntegralGain");
                    }

                    // The Code column is read as an int, held as a long and then cast to
                    // MotorAvailability.
                    long availability = readerManager.GetInt32("Code");
                    // The localized availability text is read with the language argument.
                    compatibleMotor.AvailabilityDescription = readerManager.GetName(ExternalQueriesName.MotorAvailability, language);
                    compatibleMotor.Availability = (MotorAvailability) availability;
                    // Read as a double for every motor.
                    compatibleMotor.OvervelocityLevel = readerManager.GetDouble("OvervelocityLevel");

                    // Added only after every field was read without an exception.
                    deviceMotorsList.Add(compatibleMotor);
                    result = true;
                }
            }
            catch (DbException e)
            {
                // Motors read before the failure stay in the list.
                Trace.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                // Reader closed on every path.
                if (reader != null)
                    reader.Close();
            }

            // Assigned after the finally, so the caller gets the list even after a DbException.
            deviceMotors = deviceMotorsList;

			// Elapsed wall-clock seconds between the start time and now, traced on every path that
			// reaches here.
			Trace.TraceInformation("GetDeviceMotors executed in {0} seconds with pure DB Languages", DateTime.Now.Subtract(before).TotalSeconds);

            // False means either no rows or a database failure.
            return result;
        }

        #endregion

        #region Close implementation

        /// <summary>
        /// Closes the connection now and stops any pending delayed close; used by Dispose and by
        /// the timer.
        /// </summary>
        internal void CloseDatabaseConnectionForced()
        {
            // Checked outside the lock because locking on a null reference throws.
            if (this.provider != null)
            {
                // Same lock as OpenDatabaseConnection, so an open and this close never interleave.
                lock (provider)
                {
                    // Closing is skipped when the connection is already closed, so repeated calls
                    // are harmless.
                    if (this.provider != null && this.provider.IsOpen)
                        this.provider.Close();

                    // Stops a pending delayed close even when this call did not come from the
                    // timer, for example Dispose during the five-second wait.
                    this.providerTimer.Stop();
                    Trace.TraceInformation("DBCore - DB connection closed.");
                }
            }
        }
        #endregion

        #region private Members

        // Validates masks of current model of application against masks of parameter from db data
        private static bool ValidateMasks(int appMask)
        {
            // no current app is set
            if (DeviceFactory.Instance.CurrentApplication == null)
            {
                // Without a current application every row is accepted.
                Trace.WriteLine("DeviceFactory CurrentApplication isn't set. This could detract the drive performance");
                // True lets the caller keep the row.
                return true;    // continue
            }

            // Selects bit Id-1 of the mask; the 0.5 before the cast rounds the double. For Id 1,
            // 2^0 + 0.5 = 1.5 truncates to 1, and for Id 4, 2^3 + 0.5 = 8.5 truncates to 8.
            long idMask = (long) (Math.Pow(2, DeviceFactory.Instance.CurrentApplication.Id - 1) + 0.5);
            // For appMask 10 (binary 1010), Id 4 gives 10 & 8 = 8, so true, while Id 1 gives 10 &
            // 1 = 0, so false.
            return (appMask & idMask) != 0;
        }

        /// <summary>
        /// Raised once, on a thread-pool thread, five seconds after the last
        /// CloseDatabaseConnection unless an open stopped the timer.
        /// </summary>
        private void OnProviderTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Uses the locked forced close, so it cannot run in the middle of
            // OpenDatabaseConnection.
            this.CloseDatabaseConnectionForced();
        }
        #endregion private Members
    }
}
