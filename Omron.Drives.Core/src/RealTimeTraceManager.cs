/*
 * Records real-time trace data from drive monitor signals, and can wait for a trigger on one or
 * two of those signals before capture begins. The constructor builds one monitor context from the
 * parameters with role MONITORINGS. It then creates a TracePlotRTT for each of those parameters
 * that the device also holds. Last, it creates or reuses seven MONTRG trigger parameters whose
 * selection lists name those traces, so the three initialize calls depend on their order.
 * StartTrace either starts receiving and capturing on the traces at once, or first watches the
 * selected trigger signals until the chosen A/B combination holds, then switches to normal
 * capture. StopTrace removes the subscriptions and sets the state from whether any points were
 * recorded, and disposal deletes the temporary folder used by the traces' file managers.
 */
namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Drives.BaseClasses;

    /// <summary>
    /// Defines real time trace manager.
    /// </summary>
    public class RealTimeTraceManager : TraceManagerBase
    {
        /// <summary>
        /// The monitoring refresh time in milliseconds.
        /// </summary>
        private const int MonitoringRefreshTime = 250;

        /// <summary>
        /// The trigger edge option id.
        /// </summary>
        private const int TriggerEdgeOptionId = 6529;

        /// <summary>
        /// The trigger combination option id.
        /// </summary>
        private const int TriggerCombinationOptionId = 6508;

        /// <summary>
        /// CxDbl directory
        /// </summary>
        private readonly string CxdblDirectory = @"cxdbl\";

        /// <summary>
        /// The monitor manager.
        /// </summary>
        private readonly MonitorManager monitorManager;

        /// <summary>
        /// Holds the map from the function parameter index to the trace.
        /// </summary>
        private readonly Dictionary<string, ICATracePlot> signalMap = new Dictionary<string, ICATracePlot>() { };

        /// <summary>
        /// The monitor context.
        /// </summary>
        private MonitorContext monitorContext;

        /// <summary>
        /// The index of the selected trigger A monitor.
        /// </summary>
        private string indexSelectedMonitorA;

        /// <summary>
        /// The index of the selected trigger B monitor.
        /// </summary>
        private string indexSelectedMonitorB;

        /// <summary>
        /// The flag that indicates if the trigger A condition is met.
        /// </summary>
        private bool selectionACondition = false;

        /// <summary>
        /// The flag that indicates if the trigger B condition is met.
        /// </summary>
        private bool selectionBCondition = false;

        /// <summary>
        /// The previous value of trigger A.
        /// </summary>
        private double selectionAOldValue = 0.0; 

        /// <summary>
        /// The previous value of trigger B.
        /// </summary>
        private double selectionBOldValue = 0.0; 
        
        /// <summary>
        /// The trigger parameters were initialized with success
        /// </summary>
        private bool triggersInitialized = false;

        /// <summary>
        /// Trigger combination parameter.
        /// </summary>
        private ICAParameter paramTrgCombination;
        
        /// <summary>
        /// Trigger selection A parameter.
        /// </summary>
        private ICAParameter paramTrgSelA;

        /// <summary>
        /// Trigger edge A parameter.
        /// </summary>
        private ICAParameter paramTrgEdgeA;

        /// <summary>
        /// Trigger level A parameter.
        /// </summary>
        private ICAParameter paramTrgLvlA;

        /// <summary>
        /// Trigger selection B parameter.
        /// </summary>
        private ICAParameter paramTrgSelB;

        /// <summary>
        /// Trigger edge B parameter.
        /// </summary>
        private ICAParameter paramTrgEdgeB;

        /// <summary>
        /// Trigger level B parameter.
        /// </summary>
        private ICAParameter paramTrgLvlB;

        /// <summary>
        /// Initializes a new instance of the <see cref="RealTimeTraceManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public RealTimeTraceManager(ICoreDevice device)
            : base(device as ICADevice)
        {
            // Marks this manager as a real-time trace; the monitor manager is created with the 250
            // ms refresh time and must exist before InitializeMonitors registers the context with
            // it.
            this.TraceType = TraceFunctionType.RealTime;
            this.monitorManager = new MonitorManager(device, MonitoringRefreshTime);
            // Order matters: InitializeMonitors fills the monitorContext field that
            // InitializeTraces walks, and InitializeTraces fills CurrentTraceCapture.Traces, from
            // which InitializeParameters builds the trigger A and B selection options. Swapping
            // them would fail on a null context or leave the selection lists empty.
            this.InitializeMonitors();
            this.InitializeTraces();
            this.InitializeParameters();
            this.SaveDriveParametersAfterProcess = true;
        }

        /// <summary>
        /// Gets the temporary files directory.
        /// </summary>
        public string TemporaryFilesDirectory { get; protected set; }

        /// <summary>
        /// Gets the map of Function index and Monitoring item.
        /// </summary>
        protected virtual Dictionary<string, string> FunctionMap { get { return null; } }

        /// <summary>
        /// Starts the trace manager.
        /// </summary>
        public override void StartTrace()
        {
            // Without an online device nothing is started: the state becomes Error and the monitor
            // context stays disabled.
            if (!this.Device.IsOnline)
            {
                this.State = StateType.Error;
                return;
            }

            // The state is set to Running before monitoring begins, because
            // OnTracePlotPropertyChanged only starts or stops capture on a trace while the state
            // is Running.
            this.State = StateType.Running;
            // Trigger mode is chosen only when MONTRGCOMBO is non-zero and all seven trigger
            // parameters were set up; otherwise the enabled traces record from the start. In both
            // branches the MONITORINGS context is enabled afterwards, so polling begins only once
            // the subscriptions and MonitoringEnabled flags are in place.
            if (this.IsTriggerEnabled())
            {
                this.StartMonitoringWithTrigger();
            }
            else
            {
                this.StartMonitoringWithoutTrigger();
            }

            // Start monitor
            this.monitorManager.EnableDisableMonitorContext("MONITORINGS", true);
        } 

        /// <summary>
        /// Stops the trace manager.
        /// </summary>
        public override void StopTrace()
        {
            // Stop monitor
            this.monitorManager.EnableDisableMonitorContext("MONITORINGS", false);

            // Stop trace
            foreach (TracePlotRTT trace in this.CurrentTraceCapture.Traces)
            {
                // Every trace is stopped, whether it got as far as receiving or was only waiting
                // for a trigger. The TracePlotRTT cast in the loop relies on InitializeTraces
                // adding only TracePlotRTT instances.
                trace.StopReceive();
                trace.StopCapturing();
                
                // Both handlers are removed on every trace. Removing a handler that was never
                // attached does nothing for .NET events, so this holds after either start path and
                // after a trigger fired.
                trace.PropertyChanged -= this.OnTracePlotPropertyChanged;
                if (trace.MonitorProperty != null)
                {
                    trace.MonitorProperty.PropertyChanged -= this.MonitorPropertyPropertyChanged;
                }
            }

            // Ends the task begun by the start path that ran last (trigger wait or recording). The
            // capture parameters are then filled, and the state becomes HasTraces if at least one
            // trace holds points, otherwise Error, as when every trace stayed empty.
            this.TaskMonitor.EndTask();
            this.FillTraceCaptureParameters(this.CurrentTraceCapture);

            // Update state
            this.State = this.CurrentTraceCapture.Traces.Any(element => element.NumberOfTraceItems > 0) ? StateType.HasTraces : StateType.Error;
        }

        /// <summary>
        /// Called when the parameter value has changed.
        /// </summary>
        /// <param name="parameters">The parameter.</param>
        protected override void OnParameterValueChanged(ICollection<ICAParameter> parameters)
        {
            // The base class handles the change first. Then any changed parameter whose index is a
            // key of signalMap, which holds function parameter indexes from FunctionMap, updates
            // the description of its linked trace.
            base.OnParameterValueChanged(parameters);

            foreach (ICAParameter parameter in parameters)
            {
                if (this.signalMap.ContainsKey(parameter.Index))
                {
                    TracePlotBase trace = this.signalMap[parameter.Index] as TracePlotBase;
                    // signalMap stores ICATracePlot, and only TracePlotBase instances carry
                    // FunctionDescription, so other traces are skipped.
                    if (trace != null)
                    {
                        trace.FunctionDescription = TraceHelper.GetSelectedOption(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the class
        /// </summary>
        /// <param name="disposing">disposing it the method call was made in the Dispose method</param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; the temporary folder is only removed when disposing is
            // true.
            base.Dispose(disposing);

            if (disposing)
            {
                try
                {
                    // Removes the whole per-instance folder, including any files written into it.
                    // Directory.Exists returns false for a null path, so a manager whose folder
                    // was never created skips the delete. Any exception from the delete is caught,
                    // so disposal does not throw from here.
                    if (Directory.Exists(this.TemporaryFilesDirectory))
                    {
                        Directory.Delete(this.TemporaryFilesDirectory, true);
                    }
                }
                catch (Exception ex)
                {
                    string.Format(CultureInfo.InvariantCulture, "Deleting temporary files directory {0} failed. Error: {1}.", this.TemporaryFilesDirectory, ex.Message);
                }
            }
        }

        /// <summary>
        /// Clones the parameters.
        /// </summary>
        /// <param name="parametersToClone">The parameters.</param>
        /// <returns>The cloned collection of parameters.</returns>
        protected override Collection<ICAParameter> CloneParameters(ICollection<ICAParameter> parametersToClone)
        {
            // Builds a new collection of clones. Entries that are not concrete Parameter objects
            // are left out, so the result can be shorter than the input.
            Collection<ICAParameter> cloned = new Collection<ICAParameter>();
            foreach (ICAParameter parameter in parametersToClone)
            {
                Parameter p = parameter as Parameter;
                if (p != null)
                {
                    Parameter pClone = p.Clone();
                    // Cloned monitor-type parameters are made read-only through their data
                    // manager, so the copy of a monitor value cannot be edited.
                    if (pClone.Type == ParameterType.Monitor) 
                    {
                        pClone.ParameterDataManager.ReadOnly = true;
                    }

                    cloned.Add(pClone);
                }
            }

            return cloned;
        }

        /// <summary>
        /// Tests if combination of the both triggers is reached.
        /// </summary>
        /// <param name="combinationValue">The combination trigger value.</param>
        /// <param name="conditionA">The trigger A condition.</param>
        /// <param name="conditionB">The trigger B condition.</param>
        /// <returns>True any more if the condition is met.</returns>
        private static bool TestCombinationCondition(TriggerCombination combinationValue, bool conditionA, bool conditionB)
        {
            // Maps the MONTRGCOMBO value to how the A and B flags combine. Example: TriggerAandB
            // with A true and B still false gives false, while TriggerAorB with the same flags
            // gives true. Disabled, and any value outside the enum, keep the default true.
            bool combinationOK = true;

            switch (combinationValue)
            {
                case TriggerCombination.Disabled:
                    combinationOK = true;
                    break;

                case TriggerCombination.TriggerA:
                    combinationOK = conditionA;
                    break;

                case TriggerCombination.TriggerB:
                    combinationOK = conditionB;
                    break;

                case TriggerCombination.TriggerAandB:
                    combinationOK = conditionA && conditionB;
                    break;

                case TriggerCombination.TriggerAorB:
                    combinationOK = conditionA || conditionB;
                    break;
            }

            return combinationOK;
        }
        
        /// <summary>
        /// Tests if the selection condition is reached.
        /// </summary>
        /// <param name="triggerCondition">The trigger condition.</param>
        /// <param name="triggerLevelValue">The trigger level.</param>
        /// <param name="value">The current value of the monitor signal.</param>
        /// <param name="oldValue">The old value of the monitor signal.</param>
        /// <returns>True any more if the condition is met.</returns>
        private static bool TestSelectionCondition(TriggerCondition triggerCondition, double triggerLevelValue, double value, double oldValue)
        {
            // Evaluates one sample against the level. The edge conditions also use the previous
            // sample, while the others look only at the current value. Any value outside the enum
            // keeps the default true.
            bool selectionOK = true;

            switch (triggerCondition)
            {
                case TriggerCondition.Rise:
                    // Rise needs the level to lie between the previous and the current sample,
                    // with a strict increase. With level 10: old 8 and new 12 gives true, and old
                    // 10 and new 12 also gives true. StartMonitoringWithTrigger seeds the old
                    // value with the level, so a first sample above the level already counts as a
                    // rise.
                    selectionOK = oldValue <= triggerLevelValue && triggerLevelValue <= value && oldValue < value;
                    break;

                case TriggerCondition.Fall:
                    // Fall needs the level to lie between the previous and the current sample, and
                    // the signal must strictly decrease. With level 10: old 12 and new 8 gives
                    // true, and old 15 and new 12 gives false.
                    selectionOK = oldValue >= triggerLevelValue && triggerLevelValue >= value && oldValue > value;
                    break;

                case TriggerCondition.Equal:
                    // Exact floating-point equality: a level of 10 matches only a sample of
                    // exactly 10.0, so a signal stepping from 9.9 to 10.1 does not satisfy Equal.
                    selectionOK = value == triggerLevelValue;
                    break;

                case TriggerCondition.NotEqual:
                    selectionOK = value != triggerLevelValue;
                    break;

                case TriggerCondition.Greater:
                    // Greater and Smaller are strict, so a sample equal to the level satisfies
                    // neither.
                    selectionOK = value > triggerLevelValue;
                    break;

                case TriggerCondition.Smaller:
                    selectionOK = value < triggerLevelValue;
                    break;
            }

            return selectionOK;
        }

        /// <summary>
        /// Gets the temporary files directory. If it is not set yet, it will be created.
        /// </summary>
        private string GetTemporaryFilesDirectory()
        {
            // The folder is created on the first call only; later calls return the stored path.
            if (string.IsNullOrEmpty(this.TemporaryFilesDirectory))
            {
                this.CreateTemporaryFileDirectory();
            }

            return this.TemporaryFilesDirectory;
        }

        /// <summary>
        /// Creates the temporary file directory.
        /// </summary>
        private void CreateTemporaryFileDirectory()
        {
            // Path.GetTempPath ends with a directory separator, so the sub-folder name is appended
            // directly.
            string baseDir = Path.GetTempPath() + this.CxdblDirectory;
            // Example: assembly version 3.2.1 gives <temp>cxdbl\3.2\1\RTT\<guid>\. The major.minor
            // and build segments group folders by assembly version. The new GUID gives each
            // manager instance its own folder, which Dispose deletes as a whole.
            string versionNumber = this.GetType().Assembly.GetName().Version.Major.ToString() + "." + this.GetType().Assembly.GetName().Version.Minor.ToString();
            string buildNumber = this.GetType().Assembly.GetName().Version.Build.ToString();
            string uniqueID = Guid.NewGuid().ToString();

            // The path is stored before the create attempt, so it stays set even when creation
            // throws and the error is caught below.
            this.TemporaryFilesDirectory = baseDir
                                         + versionNumber
                                         + @"\"
                                         + buildNumber
                                         + @"\"
                                         + "RTT"
                                         + @"\"
                                         + uniqueID
                                         + @"\";

            try
            {
                if (!Directory.Exists(this.TemporaryFilesDirectory))
                {
                    Directory.CreateDirectory(this.TemporaryFilesDirectory);
                }
            }
            catch(Exception ex)
            {
                string.Format(CultureInfo.InvariantCulture, "Opening temporary files directory {0} failed. Error: {1}.", this.TemporaryFilesDirectory, ex.Message);
            }
        }

        /// <summary>
        /// Initializes the monitor context based on the specified role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>The monitor context.</returns>
        private ICAMonitorContext InitializeMonitorContext(string role)
        {
            // Each parameter carrying the given role becomes one monitor property, in the order
            // the parameter manager returns them.
            System.Collections.Generic.ICollection<ICAParameter> monitorList = this.Device.ParameterManager.FindParametersByRole(role);
            // The context is kept in the monitorContext field as well as returned, because
            // InitializeTraces later iterates its properties to build the traces.
            this.monitorContext = new MonitorContext();
            this.monitorContext.Role = role;
            this.monitorContext.ContextType = MonitorContext.MonitorContextType.RealTrace;

            foreach (ICAParameter parameter in monitorList)
            {
                // Each property is a RealTimeTraceMonitorProperty with the parameter's index,
                // short description and unit; a null or empty unit becomes an empty string. The
                // index is what later ties a value notification back to a trace and to the trigger
                // selections.
                MonitorProperty monitorProperty = new RealTimeTraceMonitorProperty();
                monitorProperty.Description = parameter.ShortDescription;
                monitorProperty.Index = parameter.Index;
                monitorProperty.Options = !string.IsNullOrEmpty(parameter.Unit) ? parameter.Unit : string.Empty;
                this.monitorContext.Properties.Add(monitorProperty);
            }

            return this.monitorContext;
        }

        /// <summary>
        /// Initializes the monitors.
        /// </summary>
        private void InitializeMonitors()
        {
            // The role name MONITORINGS is also the key under which StartTrace and StopTrace
            // enable and disable this one context.
            MonitorContextItem monitorContextItem = new MonitorContextItem(this.InitializeMonitorContext("MONITORINGS"));
            this.monitorManager.AddMonitorItem("MONITORINGS", monitorContextItem);
        }

        /// <summary>
        /// Initializes the trigger parameters.
        /// </summary>
        private void InitializeParameters()
        {
            // Starts from not-initialized so a failed setup leaves the triggers off. Each helper
            // returns the device's existing parameter of that index, reconfigured, or a new one,
            // and returns null if configuring threw.
            this.triggersInitialized = false;
            this.paramTrgCombination = this.InitializeTriggerCombinationParameter();
            this.paramTrgSelA = this.InitializaTriggerSelectionAParameter();
            this.paramTrgLvlA = this.InitializeTriggerLevelAParameter();
            this.paramTrgEdgeA = this.InitializeTriggerEdgeAParameter();
            this.paramTrgSelB = this.InitializeTriggerSelectionBParameter();
            this.paramTrgLvlB = this.InitializeTriggerLevelBParameter();
            this.paramTrgEdgeB = this.InitializeTriggerEdgeBParameter();

            //// Add trigger to parameters collection
            if (this.paramTrgCombination != null &&
                this.paramTrgSelA != null && this.paramTrgLvlA != null && this.paramTrgEdgeA != null &&
                this.paramTrgSelB != null && this.paramTrgLvlB != null && this.paramTrgEdgeB != null)
            {
                // The triggers count as usable only when all seven parameters exist. Each is added
                // to the device parameters only if its index is not there yet, since a reused
                // parameter is already present and each index must appear once.
                this.triggersInitialized = true;
                if (!this.Device.Parameters.ContainsKey(this.paramTrgCombination.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgCombination.Index, this.paramTrgCombination);
                }

                if (!this.Device.Parameters.ContainsKey(this.paramTrgSelA.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgSelA.Index, this.paramTrgSelA);
                }

                if (!this.Device.Parameters.ContainsKey(this.paramTrgLvlA.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgLvlA.Index, this.paramTrgLvlA);
                }

                if (!this.Device.Parameters.ContainsKey(this.paramTrgEdgeA.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgEdgeA.Index, this.paramTrgEdgeA);
                }

                if (!this.Device.Parameters.ContainsKey(this.paramTrgSelB.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgSelB.Index, this.paramTrgSelB);
                }

                if (!this.Device.Parameters.ContainsKey(this.paramTrgLvlB.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgLvlB.Index, this.paramTrgLvlB);
                }

                if (!this.Device.Parameters.ContainsKey(this.paramTrgEdgeB.Index))
                {
                    this.Device.Parameters.Add(this.paramTrgEdgeB.Index, this.paramTrgEdgeB);
                }
            }
            else
            {
                // If any one failed, all seven are cleared together. With triggersInitialized
                // false, IsTriggerEnabled returns false and CheckTriggerCondition returns at once,
                // so a partial set is never read.
                this.paramTrgCombination = null;
                this.paramTrgSelA = null;
                this.paramTrgLvlA = null;
                this.paramTrgEdgeA = null;
                this.paramTrgSelB = null;
                this.paramTrgLvlB = null;
                this.paramTrgEdgeB = null;
            }
        }

        /// <summary>
        /// Initializes trigger edge B parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializeTriggerEdgeBParameter()
        {
            // Reuses the device's MONTRGBEDGE if there is one, otherwise creates a new parameter.
            // In both cases the settings below overwrite its role, index, description, options and
            // address.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGBEDGE") ? this.Device.Parameters["MONTRGBEDGE"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    // Control, the validation flag, the single MONTRG role, the index, the
                    // description and an empty address are set the same way on all seven trigger
                    // parameters. The edge parameter also loads its choice list from the shared
                    // edge option id via SetOptions.
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGBEDGE";
                    param.ParameterDataManager.ShortDescription = Resources.Core_TriggerEdgeBName;
                    param.ParameterDataManager.OptionId = TriggerEdgeOptionId;
                    param.ParameterDataManager.SetOptions();
                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                // Any exception while configuring yields null, which makes InitializeParameters
                // drop all seven trigger parameters.
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Initializes the trigger level B parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializeTriggerLevelBParameter()
        {
            // The level parameters get no option list. Their current value is read as a plain
            // number in CheckTriggerCondition and also seeds the previous-sample values when a
            // triggered start begins.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGBLVL") ? this.Device.Parameters["MONTRGBLVL"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGBLVL";
                    param.ParameterDataManager.ShortDescription = Resources.Core_TriggerLevelBName;
                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Initializes trigger selection B parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializeTriggerSelectionBParameter()
        {
            // Options are rebuilt from the traces present at this point. Option value i is the
            // trace's position, and the caption is the monitored index, a '-', then the signal
            // description. Example: a trace for index P1 described as Speed gives caption
            // P1-Speed, and StartMonitoringWithTrigger later takes P1 from it as the signal to
            // watch.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGBSEL") ? this.Device.Parameters["MONTRGBSEL"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGBSEL";
                    param.ParameterDataManager.ShortDescription = Resources.Core_TriggerSelectionBName;
                    param.ParameterDataManager.Options.Clear();
                    // With no traces the option list is left empty, so no signal can be selected.
                    for (int i = 0; i < this.CurrentTraceCapture.Traces.Count; i++)
                    {
                        string caption = this.CurrentTraceCapture.Traces[i].MonitoredParameter.Index + "-" + this.CurrentTraceCapture.Traces[i].SignalDescription;
                        param.ParameterDataManager.Options.Add(new Option(i, caption, i));
                    }

                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Initializes trigger edge A parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializeTriggerEdgeAParameter()
        {
            // Same setup as the B edge parameter, for trigger A, with the same edge option list.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGAEDGE") ? this.Device.Parameters["MONTRGAEDGE"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGAEDGE";
                    param.ParameterDataManager.ShortDescription = Resources.Core_TriggerEdgeAName;
                    param.ParameterDataManager.OptionId = TriggerEdgeOptionId;
                    param.ParameterDataManager.SetOptions();
                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Initializes trigger level A parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializeTriggerLevelAParameter()
        {
            // Same setup as the B level parameter, for trigger A.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGALVL") ? this.Device.Parameters["MONTRGALVL"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGALVL";
                    param.ParameterDataManager.ShortDescription = Resources.Core_TriggerLevelAName;
                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Initializes the trigger selection A parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializaTriggerSelectionAParameter()
        {
            // Uses the same caption scheme as selection B, so both selections offer the same list
            // of traces in the same order.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGASEL") ? this.Device.Parameters["MONTRGASEL"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGASEL";
                    param.ParameterDataManager.ShortDescription = Resources.Core_TriggerSelectionAName;
                    param.ParameterDataManager.Options.Clear();
                    for (int i = 0; i < this.CurrentTraceCapture.Traces.Count; i++)
                    {
                        string caption = this.CurrentTraceCapture.Traces[i].MonitoredParameter.Index + "-" + this.CurrentTraceCapture.Traces[i].SignalDescription;
                        param.ParameterDataManager.Options.Add(new Option(i, caption, i));
                    }

                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Initializes trigger combination parameter.
        /// </summary>
        /// <returns>Resulting parameter.</returns>
        private ICAParameter InitializeTriggerCombinationParameter()
        {
            // Its current value is cast to TriggerCombination in CheckTriggerCondition and
            // compared with 0 in IsTriggerEnabled. So 0 means no trigger, and 1 to 4 select A, B,
            // A and B, and A or B, in enum order.
            ICAParameter parameter = this.Device.Parameters.ContainsKey("MONTRGCOMBO") ? this.Device.Parameters["MONTRGCOMBO"] : new Parameter(this.Device);
            try
            {
                Parameter param = parameter as Parameter;
                if (param != null)
                {
                    param.ParameterDataManager.Control = 13;
                    param.ParameterDataManager.ExecuteValidationRules = false;
                    param.ParameterDataManager.Roles.Clear();
                    param.ParameterDataManager.Roles.Add("MONTRG");
                    param.ParameterDataManager.Index = "MONTRGCOMBO";
                    param.ParameterDataManager.ShortDescription = Resources.Core_MultiTriggerName;
                    param.ParameterDataManager.OptionId = TriggerCombinationOptionId;
                    param.ParameterDataManager.SetOptions();
                    param.ParameterDataManager.Address = new Address() { DeviceAddress = string.Empty, HexAddress = string.Empty, IsDigital = false, MaskAddress = string.Empty };
                }
            }
            catch (Exception)
            {
                parameter = null;
            }

            return parameter;
        }

        /// <summary>
        /// Gets the corresponding function index based on the parameter index from the function map.
        /// </summary>
        /// <param name="parameterIndex">The parameter index.</param>
        /// <returns>The function index.</returns>
        private string GetFunctionIndex(string parameterIndex)
        {
            // Returns an empty string when there is no map (FunctionMap is null in this class) or
            // no entry for the index. Derived classes can supply a map by overriding FunctionMap.
            string result = string.Empty;

            if (this.FunctionMap != null && this.FunctionMap.ContainsKey(parameterIndex))
            {
                result = this.FunctionMap[parameterIndex];
            }

            return result;
        }

        /// <summary>
        /// Initializes the trace.
        /// </summary>
        private void InitializeTraces()
        {
            ICAParameter parameter;
            // Only monitor properties whose index is also a device parameter get a trace; the
            // others are skipped without a message.
            foreach (ICAMonitorProperty monitorProperty in this.monitorContext.Properties)
            {
                if (this.Device.Parameters.TryGetValue(monitorProperty.Index, out parameter))
                {
                    try
                    {
                        // The next line assigns the GetTemporaryFilesDirectory method itself, not
                        // a string, so the temporary folder is created only when the file manager
                        // first calls it.
                        ICATracePlot trace = new TracePlotRTT(parameter, monitorProperty);
                        (trace as TracePlotRTT).FileManager.OutputFolder = this.GetTemporaryFilesDirectory;

                        // For editable monitored parameters, the trace's signal value starts as
                        // the parameter's current value.
                        if (trace.MonitoredParameter.IsEditable)
                        {
                            trace.SignalValue = trace.MonitoredParameter.CurrentValue;
                        }

                        // When FunctionMap links this monitor to a device function parameter, the
                        // trace is stored in signalMap under that function index so
                        // OnParameterValueChanged can refresh it. Its description starts as the
                        // caption of the option matching the function's current value, and is left
                        // unchanged if none matches. If two monitors map to the same function
                        // index, the later one replaces the earlier.
                        string functionIndex = this.GetFunctionIndex(parameter.Index);
                        ICAParameter functionParameter;
                        if (!string.IsNullOrEmpty(functionIndex) && this.Device.Parameters.TryGetValue(functionIndex, out functionParameter))
                        {
                            this.signalMap[functionIndex] = trace;
                            if (functionParameter.Options.Count > 0)
                            {
                                foreach (ICAOption option in functionParameter.Options)
                                {
                                    if (option.Value == functionParameter.CurrentValue)
                                    {
                                        ((TracePlotBase)trace).FunctionDescription = option.Caption;
                                        break;
                                    }
                                }
                            }
                        }

                        this.CurrentTraceCapture.Traces.Add(trace);
                    }
                    catch (Exception ex)
                    {
                        // A trace that fails to construct is skipped. The error is logged and a
                        // warning naming the monitor index is shown, where a logger and message
                        // service exist, and the remaining monitors still get traces.
                        if (this.Logger != null)
                        {
                            this.Logger.LogError("RealTimeTrace", ex.Message);
                        }

                        if (this.Device.Messages != null)
                        {
                            this.Device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), Resources.RealTimeTraceManager_CreateTraceError + monitorProperty.Index , CAMessageBoxButtons.OK, CAMessageBoxIcon.Warning);
                        }
                    }
                }
            }

            // Sorted before the styles are assigned, so positions 0 and 2 below refer to the
            // sorted order. The trigger selection options built afterwards also follow this order.
            this.CurrentTraceCapture.Traces.Sort();

            // Set Read-Only to false
            int i = 0;
            // Every trace becomes editable and selected. The first sorted trace is marked
            // IsSelectedRight and the third IsSelectedLeft, so with fewer than three traces no
            // trace gets IsSelectedLeft.
            foreach (ICATracePlot trace in this.CurrentTraceCapture.Traces)
            {
                trace.Style.IsReadOnly = false;
                trace.Style.IsSelected = true;
                trace.Style.IsSelectedRight = (i == 0);
                trace.Style.IsSelectedLeft = (i == 2);
                i++;
            }
        }

        /// <summary>
        /// Determines whether this instance's trigger is enabled.
        /// </summary>
        /// <returns>True if the trigger is enabled, otherwise false.</returns>
        private bool IsTriggerEnabled()
        {
            // The combination value is cast to int, so any non-zero value counts as enabled. A
            // missing MONTRGCOMBO, or a failed trigger setup, means no trigger.
            bool isTriggerEnabled = false;

            if (this.Device.Parameters.ContainsKey("MONTRGCOMBO"))
            {
                isTriggerEnabled = (int)this.Device.Parameters["MONTRGCOMBO"].CurrentValue != 0;
            }

            return isTriggerEnabled && this.triggersInitialized;
        }

        /// <summary>
        /// Checks the trigger conditions.
        /// </summary>
        /// <param name="index">The parameter index.</param>
        /// <param name="value">The parameter value.</param>
        private void CheckTriggerCondition(string index, double value)
        {
            // Returns early when InitializeParameters failed, because the trigger parameter fields
            // are then null.
            if (!this.triggersInitialized)
            {
                return;
            }

            // Check trigger A condition
            if (index == this.indexSelectedMonitorA && !this.selectionACondition)
            {
                // Each condition latches: once A holds it is no longer re-evaluated, and its
                // previous value stops updating. A sample for any other index leaves A untouched.
                // Example with Rise and level 10: the seeded old value is 10, so a sample of 8
                // gives false and stores 8, then a sample of 12 sets A.
                double triggerLevelValue = this.paramTrgLvlA.CurrentValue;
                TriggerCondition trigCondition = (TriggerCondition)this.paramTrgEdgeA.CurrentValue;
                this.selectionACondition = TestSelectionCondition(trigCondition, triggerLevelValue, value, this.selectionAOldValue);
                this.selectionAOldValue = value;
            }

            // Check trigger B condition
            if (index == this.indexSelectedMonitorB && !this.selectionBCondition)
            {
                // B follows the same latching as A, with its own level, edge and previous value.
                // When both selections name the same signal, one sample updates both.
                double triggerLevelValue = this.paramTrgLvlB.CurrentValue;
                TriggerCondition trigCondition = (TriggerCondition)this.paramTrgEdgeB.CurrentValue;
                this.selectionBCondition = TestSelectionCondition(trigCondition, triggerLevelValue, value, this.selectionBOldValue);
                this.selectionBOldValue = value;
            }

            // The combination is tested on every notification, including ones that changed neither
            // flag. As soon as it holds, the trigger subscriptions are removed from every trace,
            // so no further sample comes back here.
            bool combinationOk = TestCombinationCondition((TriggerCombination)this.paramTrgCombination.CurrentValue, this.selectionACondition, this.selectionBCondition);
            if (combinationOk)
            {
                // Stop trigger
                foreach (TracePlotRTT trace in this.CurrentTraceCapture.Traces)
                {
                    if (trace.MonitorProperty != null)
                    {
                        trace.MonitorProperty.PropertyChanged -= this.MonitorPropertyPropertyChanged;
                    }
                }

                // Launch without trigger
                this.TaskMonitor.EndTask();
                // The trigger-wait task is ended and normal recording starts. ClearPoints in that
                // method discards anything gathered while waiting.
                this.StartMonitoringWithoutTrigger();
            }
        }

        /// <summary>
        /// Monitor property has changed callback.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void MonitorPropertyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the Value property are handled. Value is cast to MonitorResponse,
            // and its numeric Value is passed on together with the property's index.
            MonitorProperty property = sender as MonitorProperty;
            if (property != null && e != null && !string.IsNullOrEmpty(e.PropertyName) && e.PropertyName == "Value")
            {
                this.CheckTriggerCondition(property.Index, ((MonitorResponse)property.Value).Value);
            }
        }

        /// <summary>
        /// Called when the property of the plot has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnTracePlotPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While the state is Running, toggling a trace's IsMonitorEnabled starts or stops its
            // capture to disk. The decision reads MonitorProperty.MonitoringEnabled rather than
            // the flag that raised the event. In any other state the change is ignored.
            TracePlotRTT trace = sender as TracePlotRTT;
            if (trace != null && e != null && !string.IsNullOrEmpty(e.PropertyName) && e.PropertyName == "IsMonitorEnabled")
            {
                if (this.State == StateType.Running)
                {
                    if (trace.MonitorProperty != null && trace.MonitorProperty.MonitoringEnabled)
                    {
                        trace.StartCapturing();
                    }
                    else
                    {
                        trace.StopCapturing();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the monitoring with trigger.
        /// </summary>
        private void StartMonitoringWithTrigger()
        {
            // Start logging RTT data to disk
            this.TaskMonitor.BeginTask(Resources.Core_DataTraceTrigger, 0);

            // Seeding the previous values with the levels lets an edge be judged on the very first
            // sample. The flags are reset so a new start never inherits a trigger from an earlier
            // run.
            this.selectionAOldValue = this.paramTrgLvlA.CurrentValue;
            this.selectionBOldValue = this.paramTrgLvlB.CurrentValue;
            this.selectionACondition = false;
            this.selectionBCondition = false;

            // Searching for the property index to be monitored.
            this.indexSelectedMonitorA = string.Empty;
            // An index stays empty for a side that is not used: TriggerB skips the A search and
            // TriggerA skips the B search. If the combination is Disabled or one of the three
            // parameters is missing, both stay empty. The double values are compared with
            // AreAlmostEqual.
            this.indexSelectedMonitorB = string.Empty;

            ICAParameter combination;
            this.Device.Parameters.TryGetValue("MONTRGCOMBO", out combination);
            ICAParameter selectionA;
            this.Device.Parameters.TryGetValue("MONTRGASEL", out selectionA);
            ICAParameter selectionB;
            this.Device.Parameters.TryGetValue("MONTRGBSEL", out selectionB);

            if (combination != null && selectionA != null && selectionB != null && 
                !GeneralConstants.AreAlmostEqual(combination.CurrentValue, (double)TriggerCombination.Disabled))
            {
                if (!GeneralConstants.AreAlmostEqual(combination.CurrentValue, (double)TriggerCombination.TriggerB))
                {
                    foreach (ICAOption option in selectionA.Options)
                    {
                        if (GeneralConstants.AreAlmostEqual((double)option.Value, selectionA.CurrentValue))
                        {
                            // The monitor index is the caption text before the first '-', matching
                            // the caption built in the selection initializers. If several options
                            // share the current value, the last one wins.
                            this.indexSelectedMonitorA = option.Caption.Split('-')[0];
                        }
                    }
                }

                if (!GeneralConstants.AreAlmostEqual(combination.CurrentValue, (double)TriggerCombination.TriggerA))
                {
                    foreach (ICAOption option in selectionB.Options)
                    {
                        if (GeneralConstants.AreAlmostEqual((double)option.Value, selectionB.CurrentValue))
                        {
                            this.indexSelectedMonitorB = option.Caption.Split('-')[0];
                        }
                    }
                }
            }

            // Stop and reset all traces
            foreach (TracePlotRTT trace in this.CurrentTraceCapture.Traces)
            {
                // During the wait every trace is cleared and locked. Only traces whose monitored
                // index is a selected trigger signal keep monitoring enabled and get a value
                // subscription, and no trace receives or captures yet. Example: with only trigger
                // A on P1, P1 alone is polled.
                trace.ClearPoints();
                trace.LockMonitorProperty = true;
                bool enableMonitoring = trace.MonitoredParameter.Index == this.indexSelectedMonitorA ||
                                        trace.MonitoredParameter.Index == this.indexSelectedMonitorB;

                if (trace.MonitorProperty != null)
                {
                    trace.MonitorProperty.MonitoringEnabled = enableMonitoring;
                    if (enableMonitoring)
                    {
                        trace.MonitorProperty.PropertyChanged += this.MonitorPropertyPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the monitoring without trigger.
        /// </summary>
        private void StartMonitoringWithoutTrigger()
        {
            // Each trace is cleared, its lock is released, and its monitoring follows its own
            // IsMonitorEnabled flag, undoing the trigger-only selection. Every trace starts
            // receiving, but only those with monitoring enabled start capturing to disk.
            foreach (TracePlotRTT trace in this.CurrentTraceCapture.Traces)
            {
                trace.ClearPoints();

                trace.LockMonitorProperty = false;
                if (trace.MonitorProperty != null)
                {
                    trace.MonitorProperty.MonitoringEnabled = trace.IsMonitorEnabled;
                }

                trace.StartReceive();   // Start receiving data
                if (trace.MonitorProperty != null && trace.MonitorProperty.MonitoringEnabled)
                {
                    trace.StartCapturing(); // Start logging RTT data to disk
                }

                // Subscribed here so that later IsMonitorEnabled changes toggle capture while
                // running; StopTrace removes it.
                trace.PropertyChanged += this.OnTracePlotPropertyChanged;
            }

            // The recording task begins after all traces are started, and StopTrace ends it.
            this.TaskMonitor.BeginTask(Resources.Core_DataTraceRecording, 1);
        }

        /// <summary>
        /// Enumerable Trigger Combination.
        /// </summary>
        private enum TriggerCombination
        {
            /// <summary>
            /// Disabled means no trigger.
            /// </summary>
            Disabled = 0,

            /// <summary>
            /// Trigger A.
            /// </summary>
            TriggerA,

            /// <summary>
            /// Trigger B.
            /// </summary>
            TriggerB,

            /// <summary>
            /// Trigger A and B.
            /// </summary>
            TriggerAandB,

            /// <summary>
            /// Trigger A or B.
            /// </summary>
            TriggerAorB
        }

        /// <summary>
        /// Enumerable Trigger Condition.
        /// </summary>
        private enum TriggerCondition
        {
            /// <summary>
            /// Rising threshold crossing
            /// </summary>
            Rise,

            /// <summary>
            /// Downward threshold crossing
            /// </summary>
            Fall,

            /// <summary>
            /// Equal to the threshold.
            /// </summary>
            Equal,

            /// <summary>
            /// Not equal to the threshold.
            /// </summary>
            NotEqual,

            /// <summary>
            /// Greater than the threshold.
            /// </summary>
            Greater,

            /// <summary>
            /// Less than the threshold.
            /// </summary>
            Smaller
        }
    }
}
