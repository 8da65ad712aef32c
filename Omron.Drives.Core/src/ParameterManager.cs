/*
 * Coordinates reading, writing, comparing and resetting a device's parameters, which are held in
 * Device.Parameters and keyed by index name. The upload, compare and download entry points each
 * build a list of index names and pass it to ReadParameter or the virtual DownloadParameter. Those
 * two methods filter the names, order them with a sort strategy, run ParameterStrategy pre- and
 * post-processing around the per-parameter communication calls, and mark the device Busy until
 * they finish. Read results go out through ParameterChanged and ParameterBulkActionExecuted, and
 * communication failures become ParameterCommandError notifications unless IgnoreParameterError is
 * set. Monitor updates from the communication manager are forwarded as ParameterMonitorChanged,
 * and parameters that need a restart after a reset or download can be listed in a message box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using System.Resources;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.Scripting;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Manager responsable for managing device parameters.
    /// </summary>
    public class ParameterManager : ICoreParameterManager
    {
        /// <summary>
        /// Number of columns of the restart parameters message
        /// </summary>
        protected const int NotifyColCount = 7;
        /// <summary>
        /// Commit interval used during a download. A commit is attempted whenever the running count
        /// of written parameters is a multiple of this value, so with 250 writes the counts 0, 100
        /// and 200 trigger commits.
        /// </summary>
        private const int CommitCount = 100;

        /// <summary>
        /// Length of the each columns of the restart parameters message
        /// </summary>
        private const int NotifyColLength = 12;

        /// <summary>
        /// Backing field for EnableTransferWarning. The getter reloads the device options before
        /// returning it.
        /// </summary>
        private bool enableTransferWarning = false;

        /// <summary>
        /// Backing field for AutoDownload. The property getter reloads the device options first,
        /// but ResetParameter reads this field directly, so no settings are loaded on that path.
        /// </summary>
        private bool autoDownload = false;

        /// <summary>
        /// Backing field for ResetSelectionMode. When it is true, DownloadParameter shows no
        /// restart message.
        /// </summary>
        private bool resetSelectionMode;

        /// <summary>
        /// Backing field for ShowRestartMessage. It starts as true and is checked by both the reset
        /// path and the download path before the restart message is shown.
        /// </summary>
        private bool showRestartMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterManager"/> class.
        /// </summary>
        /// <param name="dev">The dev.</param>
        public ParameterManager(ICoreDevice dev)
        {
            // The device must exist before anything else runs, because the strategy factory and
            // the event subscription below both dereference it.
            if (dev == null)
            {
                throw new ArgumentNullException("dev", "dev cannot be null.");
            }              

            this.Device = dev;
            // The strategy may come back null. Every later use of ParameterStrategy checks for
            // null, so a device without a strategy simply skips the pre- and post-processing
            // steps.
            ParameterStrategy = ParameterStrategyFactory.Instance.Create(this.Device);                
            this.IgnoreParameterError = false;
            // Monitor updates raised by the communication manager are re-raised through this
            // manager's own ParameterMonitorChanged event. The subscription lasts as long as the
            // CommManager instance does, because this class never unsubscribes.
            this.Device.CommManager.ParameterMonitorChanged += new EventHandler<ParameterChangedEventArgs>(OnParameterMonitorChanged);
            this.DisableTemporallyAutodownload = false;
            this.enableTransferWarning = false;
            this.resetSelectionMode = false;
            this.showRestartMessage = true;
        }

        /// <summary>
        /// Occurs when the [parameter changed]. It is not raised if the reading action is
        /// REVERT FROM DRIVE or for monitored parameters
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        /// <summary>
        /// Occurs when the [parameter monitor changed].
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterMonitorChanged;

        /// <summary>
        ///  Occurs when a parameter error in download was occurred
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterCommandError;

        /// <summary>
        ///  Occurs when a bulk action was executed on parameters.
        /// </summary>
        public event EventHandler<BulkActionEventArgs> ParameterBulkActionExecuted;

        /// <summary>
        ///  Get and set if the control must ignore autodownload for the next operations
        /// </summary>
        public bool DisableTemporallyAutodownload { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [serialize mode].
        /// </summary>
        /// <value><c>true</c> if [serialize mode]; otherwise, <c>false</c>.</value>
        public bool SerializeMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [download when exit].
        /// </summary>
        /// <value><c>true</c> if [download when exit]; otherwise, <c>false</c>.</value>
        public bool AutoDownload
        {
            get
            {
                // Loads the device options before returning the flag, so every read of the
                // property costs a settings load when the device exposes options.
                LoadDeviceSettings();

                return this.autoDownload;
            }
            set
            {
                this.autoDownload = value;
            }
        }

        /// <summary>
        /// Get o set if reserved parameters must ve shown
        /// </summary>
        public bool ShowReservedParameters { get; set; }

        /// <summary>
        /// Get o set if hidden parameters must be shown
        /// </summary>        
        public bool ShowHiddenParameters { get; set; }

        /// <summary>
        /// Get o set if enable transfer warning
        /// </summary>
        public bool EnableTransferWarning 
        {
            get
            {
                // Refreshes the device options on each read, the same way AutoDownload does.
                LoadDeviceSettings();

                return this.enableTransferWarning;
            }
            
            set
            {
                this.enableTransferWarning = value;
            }
        }

        /// <summary>
        /// Get o set if when reading parameters is enable to modify this parameters whem loaded maintaining a readonly state for reserved parameters
        /// </summary>
        public bool AllowOutOfRange { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether allow download invalid.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow download invalid]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowDownloadInvalid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore parameter errors].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [ignore parameter errors]; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreParameterError { get; set; }

        /// <summary>
        /// Gets or sets the parameter strategy.
        /// </summary>
        /// <value>The parameter strategy.</value>
        public IParameterStrategy ParameterStrategy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [reset selection mode].
        /// </summary>
        /// <value><c>true</c> if [reset selection mode]; otherwise, <c>false</c>.</value>
        public bool ResetSelectionMode
        {
            get { return this.resetSelectionMode;}
            set { this.resetSelectionMode = value;}        
        }   

        /// <summary>
        /// Get or set if it must show the restart message.
        /// </summary>
        /// <value><c>true</c> if it must show the restart message; otherwise, <c>false</c>.</value>
        public bool ShowRestartMessage
        {
            get { return this.showRestartMessage; }
            set { this.showRestartMessage = value; }
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        protected ICoreDevice Device { get; private set; }

        /// <summary>
        /// Resets parameters to their defaults by assigning through the scripting Value setter
        /// rather than CurrentValue. When userReset is true, the strategy may first rework the list
        /// and parameters flagged NotReset are kept. When userReset is false, every parameter in
        /// the list is reset and the strategy is not consulted. Per-parameter failures are logged
        /// and do not stop the loop.
        /// </summary>
        public void ResetToDefaults(bool userReset)
        {
            // Works on a copy of the parameter values, so the strategy can replace or reorder the
            // list through ref without touching the device dictionary.
            var pars = new List<IParameter>(this.Device.Parameters.Values.Cast<IParameter>());

            if (ParameterStrategy != null)
            {
                if (userReset)
                {
                    this.ParameterStrategy.ResetToDefault(ref pars);                   
                }              
            }

            foreach (Parameter par in pars)
            {
                try
                {
                    // Skip rule: a parameter is kept only when this is a user reset and its data
                    // manager marks it NotReset. For example, userReset = false with NotReset =
                    // true still resets the parameter.
                    if (!par.ParameterDataManager.NotReset || !userReset)
                    {
                        ((IScriptParameter)par).Value = par.Default;
                    }                    
                }
                catch (Exception ex)
                {                    
                    this.Device.Logger.LogError("ParameterManager", string.Format(CultureInfo.InvariantCulture,
                                                                      "Cannot reset parameter {0} to default. Please check if DB is correctly.", par.Index), ex);                    
                }
            }

            // Once the values are reset, the drive rules are reinitialized with the None rule
            // name, if the device has rules.
            if (this.Device.Rules != null)
            {
                this.Device.Rules.InitializeRule(DriveRules.DriveRulesNames.None);
            }
        }

        /// <summary>
        /// Resets all parameters to their default values.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        public void ResetParameter(ICAProgressMonitor monitor)
        {
            // The monitor is not passed on. The full reset runs ResetToDefaults(true) with no
            // progress reporting.
            ResetToDefaults(true);
        }

        /// <summary>
        /// Passes checkReset = false, so this overload never shows the restart message.
        /// </summary>
        public void ResetParameter(string[] indexNames, ICAProgressMonitor monitor)
        {
            ResetParameter(indexNames, monitor, false);
        }

        /// <summary>
        /// Resets a specific kind of parameter to its default value.
        /// </summary>
        /// <param name="indexNames">The parameters indexNames.</param>
        /// <param name="monitor">The monitor.</param>
        /// <param name="checkReset">Flag indicating if the method has to check that the parameter needs to be
        /// reset or has to reset it whatever it is</param>
        public void ResetParameter(string[] indexNames, ICAProgressMonitor monitor, bool checkReset)
        {
            // Resets the named parameters through CurrentValue and collects the indexes of those
            // that report NeedsRestart, so they can be listed afterwards. Every name is checked
            // before any value changes, so a single unknown name aborts the whole call.
            List<string> paramsThatNeedRestart = new List<string>();
            if (indexNames == null)
            {
                throw new ArgumentNullException("indexNames", "indexNames cannot be null.");
            }
            if (monitor != null)
            {
                monitor.BeginTask(Resources.Core_ResetParameters, indexNames.Length);
            }

            List<IParameter> pars = new List<IParameter>();

            // Validation pass. If a name is missing, the task is ended and
            // InvalidOperationException is thrown before any parameter is reset.
            foreach (var index in indexNames)
            {
                if (this.Device.Parameters.ContainsKey(index))
                {
                    pars.Add(this.Device.Parameters[index] as IParameter);
                }
                else
                {
                    if (monitor != null)
                    {
                        monitor.EndTask();
                    }

                    throw new InvalidOperationException("index " + index + " does not exists.");
                }
            }

            // The strategy can change the list through ref before the loop, for example by adding
            // or dropping parameters.
            if (ParameterStrategy != null)
            {
                this.ParameterStrategy.ResetToDefault(ref pars);
            }

            // The loop stops at the first cancellation it sees. Progress counts each parameter
            // that is reached, including ones that are skipped as non-editable or NotReset.
            foreach (Parameter par in pars)
            {
                if (monitor != null && monitor.Canceled)
                {
                    break;
                }

                if (monitor != null)
                {
                    monitor.Subtask(par.Index);
                    monitor.Worked(1);
                }

                // Only editable parameters that are not flagged NotReset are reset. In this
                // overload checkReset does not affect this filter; it only gates the restart
                // message below.
                if (par.IsEditable)
                {
                    if (par.ParameterDataManager.NotReset == false)
                    {
                        try
                        {
                            par.CurrentValue = par.DefaultValue;
                            // Pauses one second after each reset value, so resetting 20 eligible
                            // parameters takes at least 20 seconds.
                            System.Threading.Thread.Sleep(1000);

                            if (par.NeedsRestart)
                            {
                                if (!paramsThatNeedRestart.Contains(par.Index))
                                {
                                    paramsThatNeedRestart.Add(par.Index);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Device.Logger.LogError("ParameterManager", string.Format(CultureInfo.InvariantCulture,
                                                                "Cannot reset parameter {0} to default. Please check if DB is correctly.", par.Index), ex);                            
                       }
                    }
                }
            }

            var device = this.Device as ICADevice;
            // The restart message needs all of the following: auto download enabled, at least one
            // collected index, a device that implements ICADevice with a message service, and both
            // checkReset and ShowRestartMessage set.
            if (this.autoDownload &&
                paramsThatNeedRestart.Any() &&
                device != null &&
                device.Messages != null)
            {
                if (checkReset && this.showRestartMessage)
                {
                    NotifyRestartMessage(paramsThatNeedRestart, device);
                }                
            }

            if (monitor != null)
            {
                monitor.EndTask();
            }
        }

        /// <summary>
        /// Uploads all Edit parameters from device. This is a time consuming action.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <remarks>The method uploads from the device all parameters having the Type property 
        /// equal to <see cref="ParameterType.Edit"/>.</remarks>
        public void UploadParameter(ICAProgressMonitor monitor)
        {            
            // Selects every uploadable Edit parameter and reads it with synchronizeValue = true,
            // so CurrentValue is overwritten with the value read from the drive.
            List<string> list = new List<string>();
            foreach (var par  in this.Device.Parameters)
            {
                if (par.Value.IsUploadable && par.Value.Type == ParameterType.Edit)
                {
                    list.Add(par.Key);
                }

            }

            ReadParameter(list.ToArray(), monitor, true);
        }

        /// <summary>
        /// Uses the same selection as UploadParameter but passes false to ReadParameter. Only
        /// DriveValue is refreshed, CurrentValue is left alone, and the strategy's compare hooks
        /// run instead of its upload hooks.
        /// </summary>
        public void UploadParameterDriveValue(ICAProgressMonitor monitor)
        {
            List<string> list = new List<string>();
            foreach (var par in this.Device.Parameters)
            {
                if (par.Value.IsUploadable && par.Value.Type == ParameterType.Edit)
                {
                    list.Add(par.Key);
                }

            }

            ReadParameter(list.ToArray(), monitor, false);
        }

        /// <summary>
        /// Uploads the specific Edit parameter from device.
        /// </summary>
        /// <param name="indexNames">The pars.</param>
        /// <param name="monitor">The monitor.</param>
        public void UploadParameter(string[] indexNames, ICAProgressMonitor monitor)
        {
            // Reads with synchronization, so CurrentValue takes the drive value. ReadParameter
            // silently drops names that are unknown or not uploadable.
            ReadParameter(indexNames, monitor, true);
        }

        /// <summary>
        /// Downloads all downloadable parameters to the device. This is a long and resource intensive action.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <remarks>The method downloads all parameters having the Type property 
        /// equal to <see cref="ParameterType.Edit"/>, the Enabled property set to true 
        /// and/or the IsValid property (which is dependent on the current value of the parameter)
        /// depending on the value of <see cref="AllowDownloadInvalid"/>.</remarks>
        public void DownloadParameter(ICAProgressMonitor monitor)
        {
            DownloadParameter(monitor, false);
        }

        /// <summary>
        /// Builds the list of downloadable Edit parameters and writes them. Enabled state and
        /// validity are checked later, in the index-based overload.
        /// </summary>
        public void DownloadParameter(ICAProgressMonitor monitor, bool notifyRestartPower)
        {
            List<string> list = new List<string>();
            foreach (var par in this.Device.Parameters)
            {
                if (par.Value.IsDownloadable && par.Value.Type == ParameterType.Edit)
                {
                    list.Add(par.Key);
                }
            }

            DownloadParameter(list.ToArray(), monitor, notifyRestartPower);
        }


        /// <summary>
        /// Downloads the specific parameter to the device.
        /// </summary>
        /// <param name="indexNames">The pars.</param>
        /// <param name="monitor">The monitor.</param>
        public void DownloadParameter(string[] indexNames, ICAProgressMonitor monitor)
        {
            DownloadParameter(indexNames, monitor, false);
        }
        
        /// <summary>
        /// Writes the named parameters to the device in sorted order, committing periodically and
        /// at the end, and collects those that need a power restart. Sorting and strategy
        /// pre-processing happen before any write. The device connection state is set to Busy and
        /// restored on both normal exit and an unexpected exception. Post-processing runs unless an
        /// unexpected exception is rethrown.
        /// </summary>
        public virtual void DownloadParameter(string[] indexNames, ICAProgressMonitor monitor, bool notifyRestartPower)
        {
            List<IParameter> pars;

            if (indexNames == null)
            {
                throw new ArgumentNullException("indexNames", "Argument 'indexNames' cannot be null.");
            }
            List<string> paramsThatNeedRestart = new List<string>();
            bool commit = false;
            bool abort = false;               
            
            int count = 0;
            
            // The current connection state is saved so it can be restored later; the device
            // reports Busy while the download runs.
            var intialConnectionState = this.Device.ConnectionState;
            this.Device.ConnectionState = ConnectionType.Busy;

            var start = DateTime.Now;
            pars = new List<IParameter>();
            // Filtering pass. Unknown or empty names are only traced, and disabled or
            // non-downloadable parameters are dropped without any notice.
            foreach (var delegateParIndex in indexNames)
            {
                if (!string.IsNullOrEmpty(delegateParIndex) && this.Device.Parameters.ContainsKey(delegateParIndex))
                {
                    var delegatePar = this.Device.Parameters[delegateParIndex] as Parameter;

                    if (delegatePar.IsDownloadable && delegatePar.Enabled)
                    {
                        // An invalid value is refused unless AllowDownloadInvalid is set. The
                        // refusal is reported as a ParameterCommandError and the parameter is left
                        // out of the list.
                        if (!delegatePar.IsValid && !this.AllowDownloadInvalid)
                        {
                            this.RaiseParameterError(
                               string.Format(
                                 CultureInfo.InvariantCulture, "Parameter {0} out of range.",                                  
                                 delegatePar.Index));
                                
                        }
                        else
                        {
                            pars.Add(delegatePar as IParameter);
                        }
                    }
                }
                else
                {
                    Trace.TraceWarning("Parameter " + delegateParIndex + " not found.");
                }
            }

            // The progress total is the number of parameters left after filtering, not the number
            // of names passed in.
            if (monitor != null)
            {
                monitor.BeginTask(Resources.Core_WriteParameters, pars.Count);
            }

            // The sort strategy is chosen by connection type and receives the list itself, so the
            // write order is whatever order it leaves pars in.
            var strategy = Omron.Drives.DeviceParametersSortStrategy.Factory.Create(this.Device.Connection, pars);
            strategy.SortDeviceParameters();

            // Pre-processing can alter the list through ref before any parameter is written.
            this.PerformParameterStrategy(
                ParameterStrategyFunction.PreProcessDownload, 
                ref pars,
                true);

            foreach (var par in pars)
            {
                if (monitor != null)
                {
                    monitor.Subtask(par.Index);
                }

                // Losing the connection ends the loop without setting abort, so the final commit,
                // the timing trace and post-processing still run.
                if (!this.Device.CommManager.IsOnline)
                {
                    break;
                }

                if (par.Type == ParameterType.Edit)
                {
                    Trace.TraceInformation("Write Edit Parameter " + par.Index);

                    try
                    {                        
                        this.Device.CommManager.WriteParameter(par as Parameter);

                        // A commit is attempted after any parameter with a positive DownloadOrder,
                        // and whenever the successful-write count is a multiple of CommitCount.
                        // Because count starts at 0, the first successful write always commits.
                        // Example: with all DownloadOrder values at 0, commits happen after writes
                        // number 1, 101, 201 and so on.
                        if (par.DownloadOrder > 0 || count % CommitCount == 0)
                        {
                            // After a DeviceStateException has set commit, no further commits are
                            // attempted, either in the loop or at the end.
                            if (!commit)
                            {
                                CommitParameters();
                                if (this.ParameterStrategy != null)
                                {
                                    // After each commit the strategy gets a chance to process the
                                    // list. Its ref argument is the same pars variable the foreach
                                    // is enumerating.
                                    this.ParameterStrategy.ProcessDownload(ref pars);
                                }
                            }                            
                        }

                        // The counter only advances when the write and any commit succeeded. A
                        // failed write leaves it unchanged, which shifts the next commit point.
                        count++;

                        if (par.NeedsRestart)
                        {
                            if (!paramsThatNeedRestart.Contains(par.Index))
                            {
                                paramsThatNeedRestart.Add(par.Index);
                            }
                        }
                    }
                    catch (CommProviderException ex)
                    {
                        // Communication and option-board failures are logged and reported, and the
                        // download continues with the next parameter.
                        string message = string.Format("Error writing parameter {0}.", par.Index);
                        this.Device.Logger.LogError("ParameterManager", message, ex);
                        RaiseParameterError(message);
                        
                    }
                    catch (OptionBoardException ex)
                    {
                        string message = string.Format("Error writing parameter {0}.", par.Index);
                        this.Device.Logger.LogError("ParameterManager", message, ex);
                        RaiseParameterError(message);
                    }
                    catch (DeviceStateException ex)
                    {
                        // A device in the wrong state stops all later commits. The writes already
                        // sent stay on the device uncommitted, and the user is told to switch to
                        // commissioning mode.
                        commit = true;                      
                        
                        RaiseParameterError(string.Format("Please set the device to commissioning mode in order to save the parameter changes permanently, {0}", ex.Message));                        
                    }
                    catch (Exception ex)
                    {
                        // Any other exception ends the download. The progress task is closed, the
                        // connection state restored and the error reported before rethrowing, so
                        // post-processing and the restart message are skipped.
                        if (monitor != null)
                        {
                            monitor.EndTask();
                        }

                        this.Device.ConnectionState = intialConnectionState;

                        RaiseParameterError(ex.Message);

                        throw ex;
                    }                    
                }
                else if (par.Type == ParameterType.Monitor)
                {
                    // Monitor and control parameters can reach this point only if pre-processing
                    // adds them, because the filter itself does not check Type. They are traced
                    // and never written.
                    Trace.TraceError("Download of monitoring parameter " + par.Index + " not allowed.");
                }
                else
                {
                    Trace.TraceError("Download control parameter" + par.Index + " not allowed.");
                }

                // Cancellation is checked before Worked, so the parameter being processed when the
                // user cancels is not counted as progress.
                if (monitor != null)
                {
                    if (monitor.Canceled)
                    {
                        abort = true;
                        break;
                    }
                    monitor.Worked(1);
                }
            }

            if (!abort)
            {
                // The final commit runs only when the download was not cancelled and no
                // DeviceStateException occurred. CommitParameters in this class catches its own
                // exceptions, so these handlers matter for overrides that let exceptions through.
                if (!commit)
                {
                    try
                    {
                        CommitParameters();
                    }
                    catch (DeviceStateException ex)
                    {
                        commit = true;
                        RaiseParameterError(string.Format("Please set the device to commissioning mode in order to save the parameter changes permanently, {0}", ex.Message));                        
                    }
                    catch (Exception ex)
                    {
                        RaiseParameterError(string.Format("Error saving the parameter changes permanently, {0}", ex.Message));                        
                    }
                }

                Trace.WriteLine("Downloaded " + pars.Count + " Parameters in " +
                    DateTime.Now.Subtract(start).TotalMilliseconds + " ms");
            }
            else
            {
                Trace.TraceInformation("Download canceled.");
            }

            // Post-processing runs whether the download finished, was cancelled or stopped because
            // the device went offline.
            this.PerformParameterStrategy(
                ParameterStrategyFunction.PostProcessDownload,
                ref pars,
                true);

            var device = this.Device as ICADevice;
            // The restart message requires the caller to request it, at least one collected index,
            // an ICADevice with a message service, ResetSelectionMode off and ShowRestartMessage
            // on.
            if (notifyRestartPower && paramsThatNeedRestart.Any() &&
                device != null &&
                device.Messages != null && !this.ResetSelectionMode && this.showRestartMessage)
            {               
                NotifyRestartMessage(paramsThatNeedRestart, device);
            }

            if (monitor != null)
            {
                monitor.EndTask();
            }

            this.Device.ConnectionState = intialConnectionState;
        }

        /// <summary>
        /// Shows the message listing the parameters that need a restart.
        /// </summary>
        /// <param name="parametersThatNeedRestart">The parameters that need a restart.</param>
        /// <param name="device">The device.</param>
        private void NotifyRestartMessage(List<string> parametersThatNeedRestart, ICADevice device)
        {
            // Sorts the caller's list in place and reads element 0 without checking, so the list
            // must not be empty; both callers check Any() first.
            parametersThatNeedRestart.Sort();
            int numberOfParametersPerLine = 1;
            StringBuilder sb = new StringBuilder(Resources.Core_NotifyRestartText + "  " + parametersThatNeedRestart[0]);

            for (int indexOfParameterName = 1;
                 indexOfParameterName < parametersThatNeedRestart.Count;
                 indexOfParameterName++)
            {
                sb.Append(", ");
                // The counter is compared before it is incremented, starting at 1. A line break
                // comes before the names at positions 7, 14 and so on (counting from 0), so every
                // line holds 7 names; with 10 names they split 7 and 3. Each continuation line
                // starts with two spaces.
                if (numberOfParametersPerLine++%NotifyColCount == 0)
                {
                    sb.AppendLine();
                    sb.Append("  ");
                }
                sb.Append(parametersThatNeedRestart[indexOfParameterName]);
            }
            // The message uses a single OK button with a warning icon, so nothing is returned to
            // the caller.
            device.Messages.Show(
                Resources.Core_NotifyRestartTitle,
                sb.ToString(),
                CAMessageBoxButtons.OK,
                CAMessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Compare the non edit parameter set in the drive.
        /// </summary>
        /// <param name="monitor">The progress monitor.</param>
        public void CompareParameter(ICAProgressMonitor monitor)
        {
            List<string> list = new List<string>();
            foreach (var par in this.Device.Parameters)
            {
                if (par.Value.IsUploadable && par.Value.Type == ParameterType.Edit)
                {
                    list.Add(par.Key);
                }
            }

            // Reads without synchronizing, so only DriveValue changes and the strategy's compare
            // hooks run. The selection is the same as in UploadParameter.
            ReadParameter(list.ToArray(), monitor, false);
        }

        /// <summary>
        /// Compare the specific edit parameter set in the drive.
        /// </summary>
        /// <param name="indexNames">The Parameters.</param>
        /// <param name="monitor">The progress monitor.</param>
        public void CompareParameter(string[] indexNames, ICAProgressMonitor monitor)
        {
            ReadParameter(indexNames, monitor, false);
        }
        
        /// <summary>
        /// Returns every parameter whose Roles collection contains the role, in dictionary
        /// enumeration order. The result is an empty list when nothing matches.
        /// </summary>
        public IList<ICAParameter> FindParametersByRole(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");
            }

            List<ICAParameter> list = new List<ICAParameter>();
            foreach (var par in this.Device.Parameters)
            {
                if (par.Value.Roles.Contains(role))
                {
                    list.Add(par.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first match from FindParametersByRole, or null when no parameter has the
        /// role.
        /// </summary>
        public ICAParameter FindParameterByRole(string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");
            }


            var pars = FindParametersByRole(role);

            foreach (var par in pars)
            {
                return par;
            }

            return null;
        }        

        /// <summary>
        /// Only Monitor parameters are handed to the communication manager. The return value tells
        /// the caller whether monitoring was started, so any other type returns false and nothing
        /// happens.
        /// </summary>
        public bool StartMonitoringParameter(ICAParameter par)
        {
            if (par == null)
            {
                throw new ArgumentNullException("par", "pars cannot be null.");
            }
            
            if (par.Type == ParameterType.Monitor)
            {
                this.Device.CommManager.MonitorParameter(par as Parameter);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method never throws. A null argument and any failure inside UnmonitorParameter are
        /// caught and written to the trace only.
        /// </summary>
        public void StopMonitoringParameter(ICAParameter par)
        {
            if (this.Device == null)
            {
                return;
            }

            try
            {
                if (par == null)
                {
                    throw new ArgumentNullException("par", "pars cannot be null.");
                }

                if (par.Type == ParameterType.Monitor)
                {
                    this.Device.CommManager.UnmonitorParameter(par as Parameter);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Wraps a single parameter in a one-element list and raises ParameterChanged, with the
        /// device as sender.
        /// </summary>
        public void RaiseParameterChanged(ICAParameter par)
        {
            if (par == null)
            {
                throw new ArgumentNullException("par", "par cannot be null.");
            }
            List<ICAParameter> pars = new List<ICAParameter>();
            pars.Add(par);
            
            RaiseParameterChanged(pars);
        }

        /// <summary>
        /// Commits the values written so far through the communication manager. Any exception
        /// becomes a ParameterCommandError, or is dropped when IgnoreParameterError is set, so
        /// callers in this class never see it thrown.
        /// </summary>
        public virtual void CommitParameters()
        {
            try
            {
                this.Device.CommManager.Commit();
            }
            catch (Exception ex)
            {
                RaiseParameterError(ex.Message);
            }
        }

        /// <summary>
        /// Every event raised by this class passes the Device, not the manager, as sender. A null
        /// collection throws even when nobody is subscribed.
        /// </summary>
        protected internal void RaiseParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            if (pars == null)
            {
                throw new ArgumentNullException("pars", "pars cannot be null.");
            }

            if (this.ParameterMonitorChanged != null)
            {
                this.ParameterMonitorChanged(this.Device, new ParameterChangedEventArgs(pars));
            }
        }

        /// <summary>
        /// Raised at the end of ReadParameter with the parameters whose drive value changed. It is
        /// raised even when that collection is empty.
        /// </summary>
        protected internal void RaiseParameterChanged(ICollection<ICAParameter> pars)
        {
            if (pars == null)
            {
                throw new ArgumentNullException("pars", "pars cannot be null.");
            }

            if (this.ParameterChanged != null)
            {
                this.ParameterChanged(this.Device, new ParameterChangedEventArgs(pars));
            }
        }

        /// <summary>
        /// Raises the bulk-action event with the given action. ReadParameter uses it to report
        /// Upload only when at least one CurrentValue was changed.
        /// </summary>
        protected internal void RaiseParameterActionChanged(ParameterAction action, ICollection<ICAParameter> pars)
        {
            if (pars == null)
            {
                throw new ArgumentNullException("pars", "pars cannot be null.");
            }

            if (this.ParameterBulkActionExecuted != null)
            {
                this.ParameterBulkActionExecuted(this.Device, new BulkActionEventArgs(pars, action));
            }
        }

        protected internal void RaiseParameterError(string message)
        {
            // With IgnoreParameterError set, errors are dropped entirely. They are not queued or
            // logged here.
            if (!this.IgnoreParameterError)
            {
                if (this.ParameterCommandError != null)
                {
                    // The event arguments carry no parameter collection, only the message text.
                    ParameterChangedEventArgs args = new ParameterChangedEventArgs(null);
                    args.Message = message;
                    this.ParameterCommandError(this.Device, args);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="function">Function that indicates what strategy should be applied.</param>
        /// <param name="parameterList">Reference to parameter list that strategy will be apply.</param>
        /// <param name="synchronizeValue">Indicates that CurrentValue has to be synchronized with DriveValue.</param>
        protected void PerformParameterStrategy(ParameterStrategyFunction function, ref List<IParameter> parameterList,
            bool synchronizeValue)
        {
            // Runs one strategy hook chosen by function. For the upload functions,
            // synchronizeValue chooses between the Upload and Compare variants; the download
            // functions ignore it.
            if (this.ParameterStrategy == null)
            {
                return;
            }

            // SerializeMode is forced to true while the hook runs and put back to its previous
            // value in the finally block, even when the hook throws.
            bool serializeMode = this.SerializeMode;
            this.SerializeMode = true;

            try
            {
                switch (function)
                {
                    case ParameterStrategyFunction.PreProcessDownload:
                        this.ParameterStrategy.PreProcessDownload(ref parameterList);
                        break;
                    case ParameterStrategyFunction.PreProcessUpload:
                        if (synchronizeValue)
                        {
                            this.ParameterStrategy.PreProcessUpload(ref parameterList);
                        }
                        else
                        {
                            this.ParameterStrategy.PreProcessCompare(ref parameterList);
                        }
                        break;
                    case ParameterStrategyFunction.PostProcessDownload:
                        this.ParameterStrategy.PostProcessDownload(ref parameterList);
                        break;
                    case ParameterStrategyFunction.PostProcessUpload:
                        if (synchronizeValue)
                        {
                            this.ParameterStrategy.PostProcessUpload(ref parameterList);
                        }
                        else
                        {
                            this.ParameterStrategy.PostProcessCompare(ref parameterList);
                        }
                        break;
                }
            }
            catch (WrongComparisonModeException)
            {
                // WrongComparisonModeException is the only exception that escapes; ReadParameter
                // depends on this to stop a read before it starts.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure becomes a ParameterCommandError whose text starts with the
                // function's enum name, for example "PostProcessUpload could not be completed."
                // followed by the exception message.
                this.RaiseParameterError(
                    Enum.GetName(typeof(ParameterStrategyFunction), function) +
                    " could not be completed." + ex.Message);
            }
            finally
            {
                this.SerializeMode = serializeMode;
            }
        }

        /// <summary>
        /// Reads the parameter.
        /// </summary>
        /// <param name="indexNames">The pars.</param>
        /// <param name="monitor">The monitor.</param>
        /// <param name="synchronizeValue">if true, current value will be synchronize with drive value.</param>
        protected virtual void ReadParameter(string[] indexNames, ICAProgressMonitor monitor, bool synchronizeValue)
        {
            List<IParameter> pars;

            if (indexNames == null)
            {
                throw new ArgumentNullException("indexNames", "Argument 'indexNames' cannot be null.");
            }
            // The progress total is the number of names passed in, including any that the filter
            // below drops.
            if (monitor != null)
            {
                monitor.BeginTask(Resources.Core_ReadParameters, indexNames.Length);
            }

            bool abort = false;           
            // Connection state, SerializeMode and AllowOutOfRange are all saved so the read can
            // run as Busy, in serialize mode and with out-of-range values allowed, and then
            // restored afterwards.
            var initialConnectionState = this.Device.ConnectionState;

            this.Device.ConnectionState = ConnectionType.Busy;

            var start = DateTime.Now;
            int read = 0;
            var serializeMode = this.SerializeMode;
            this.SerializeMode = true;

            var allowOutOfRange = this.AllowOutOfRange;
            this.AllowOutOfRange = true;

            // updatePars collects parameters whose CurrentValue was changed by synchronization.
            // updateMonitorPars collects parameters whose DriveValue changed during the read.
            var updatePars = new List<ICAParameter>();
            var updateMonitorPars = new List<ICAParameter>();

            pars = new List<IParameter>();
            foreach (var parIndex in indexNames)
            {
                // Unknown, empty, non-Parameter or non-uploadable names are dropped without any
                // trace.
                if (!string.IsNullOrEmpty(parIndex) && this.Device.Parameters.ContainsKey(parIndex))
                {
                    var delegatePar = this.Device.Parameters[parIndex] as Parameter;

                    if (delegatePar != null && delegatePar.IsUploadable)
                    {
                        pars.Add(delegatePar);
                    }
                }
            }

            // The sort strategy works on the copy list1, and pars is rebuilt from it afterwards,
            // so the read follows the order the strategy leaves there.
            var list1 = new List<IParameter>(pars.Cast<IParameter>());
            var strategy = Omron.Drives.DeviceParametersSortStrategy.Factory.Create(this.Device.Connection, list1);
            strategy.SortDeviceParameters();
            
            pars = new List<IParameter>(list1);

            try
            {
                // A WrongComparisonModeException from the pre-upload step aborts the read before
                // any value is touched. The state is restored here because the rest of the method
                // is skipped, including SerializeMode and AllowOutOfRange.
                this.PerformParameterStrategy(ParameterStrategyFunction.PreProcessUpload, ref pars, synchronizeValue);
            }
            catch (WrongComparisonModeException)
            {
                if (monitor != null)
                {
                    monitor.EndTask();
                }
                this.Device.ConnectionState = initialConnectionState;
                this.SerializeMode = serializeMode;
                this.AllowOutOfRange = allowOutOfRange;
                throw;
            }

            // The foreach casts each element to Parameter, so the list coming out of
            // pre-processing must hold Parameter instances.
            foreach (Parameter par in pars)
            {
                if (monitor != null)
                {
                    monitor.Subtask(par.Index);
                }

                // Going offline ends the loop without setting abort, so the timing trace,
                // post-processing and the change events still run for what was read.
                if (!this.Device.CommManager.IsOnline)
                {
                    break;
                }

                if (par.Type == ParameterType.Edit)
                {
                    try
                    {
                        // DriveValue is captured before the read so it can be compared once the
                        // communication manager has updated it.
                        double driveValue = par.DriveValue;
                        this.Device.CommManager.ReadParameter(par);

                        // With synchronization on, CurrentValue is overwritten with the drive
                        // value. Example: CurrentValue 10 and a new DriveValue of 12 adds the
                        // parameter to updatePars and sets CurrentValue to 12.
                        if (synchronizeValue)
                        {
                            if (par.CurrentValue != par.DriveValue)
                            {
                                updatePars.Add(par);
                            }
                            par.CurrentValue = par.DriveValue;
                        }

                        // Exact double comparison: any change in DriveValue at all, even one from
                        // a value that was never read before, puts the parameter in the
                        // ParameterChanged list.
                        if (par.DriveValue != driveValue)
                        {
                            updateMonitorPars.Add(par);
                        }
                    }
                    catch (OptionBoardException ex)
                    {
                        this.Device.Logger.LogError("ParameterManager", "Error reading parameter " + par.Index, ex);
                        this.RaiseParameterError("Error reading parameter " + par.Index);
                    }
                    catch (CommProviderException ex)
                    {
                        this.Device.Logger.LogError("ParameterManager", "Error reading parameter " + par.Index, ex);
                        this.RaiseParameterError("Error reading parameter " + par.Index);
                    }
                    catch (Exception ex)
                    {
                        // Unexpected exceptions are rethrown only when a monitor was supplied.
                        // Without a monitor the exception is absorbed and the loop goes on to the
                        // next parameter.
                        if (monitor != null)
                        {
                            monitor.EndTask();

                            this.Device.ConnectionState = initialConnectionState;
                            this.SerializeMode = serializeMode;
                            this.AllowOutOfRange = allowOutOfRange;
                            this.RaiseParameterError(ex.Message);
                            throw ex;
                        }
                    }
                    // read counts Edit parameters that were attempted, including those whose read
                    // failed, and is used only in the timing trace.
                    read++;
                }
                else if (par.Type == ParameterType.Monitor)
                {
                    Trace.TraceWarning("Read Parameter " + par.Index + " cannot be uploaded.");
                }
                else
                {
                    Trace.TraceError("Read of control parameter " + par.Index + " not allowed.");
                }

                // Worked runs before the cancellation check here, the opposite order to
                // DownloadParameter, so the parameter that was just processed is counted.
                if (monitor != null)
                {
                    monitor.Worked(1);
                    if (monitor.Canceled)
                    {
                        abort = true;
                        break;
                    }
                }
            }

            // These flags are restored here on the normal path. The rethrow paths above restore
            // SerializeMode and AllowOutOfRange before leaving.
            this.SerializeMode = serializeMode;
            this.AllowOutOfRange = allowOutOfRange;

            if (!abort)
            {
                Trace.WriteLine("Read " + read + " Parameters in " +
                                DateTime.Now.Subtract(start).TotalMilliseconds + " ms");
            }
            else
            {
                Trace.TraceInformation("Read Parameter canceled.");
            }

            // Post-processing runs after the flags are restored and after a cancellation, using
            // the same synchronizeValue to choose between the upload and compare hooks.
            this.PerformParameterStrategy(
                ParameterStrategyFunction.PostProcessUpload,
                ref pars,
                synchronizeValue);

            if (monitor != null)
            {
                monitor.EndTask();
            }
            this.Device.ConnectionState = initialConnectionState;
            // ParameterChanged is raised after the connection state is restored, so handlers see
            // the device in its original state.
            this.RaiseParameterChanged(updateMonitorPars);

            // The bulk Upload event fires only when synchronization changed at least one
            // CurrentValue, so compare reads never raise it.
            if (updatePars.Count > 0)
            {
                this.RaiseParameterActionChanged(ParameterAction.Upload, updatePars);
            }
        }

        /// <summary>
        /// Forwards the communication manager's monitor updates, replacing the sender with the
        /// device. A null Parameters collection throws ArgumentNullException.
        /// </summary>
        private void OnParameterMonitorChanged(object sender, ParameterChangedEventArgs e)
        {
            RaiseParameterMonitorChanged(e.Parameters);
        }

        /// <summary>
        /// Load the options stored in the devices collection of options
        /// </summary>
        private void LoadDeviceSettings()
        {
            // Options are loaded only when the device implements ICADevice and has an options
            // object; otherwise the cached flags are returned unchanged.
            var device = this.Device as ICADevice;

            if (device != null && device.Options != null)
            {
                device.Options.LoadSettings(device);
            }
        }
    }
}
