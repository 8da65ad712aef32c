using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Diagnostics;

using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.Signals;
using NationalInstruments.Common;

using Omron.Common.DataModel;
using OmronDrives = Omron.Drives;
using OmronDrivesG5 = Omron.Drives.Core;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Abstract class that implements the logic to manage a parameter. Each parameter can have multiple representations.
    /// </summary>
    [Serializable]
    public abstract class BaseParameterDataManager : ICloneable, IParameterDataManager
    {
        #region Internal Members
        /// <summary>
        /// When false, SetParameterValue still stores the value but never calls the device rules
        /// for this parameter.
        /// </summary>
        private bool executeValidationRules;
                    
        /// <summary>
        /// Ten slots indexed by control mode. SetDefaultValue and GetDefaultValue send out-of-range
        /// modes to slot 0, and an unset mode falls back to slot 0.
        /// </summary>
        private double[] defaultvalues;
        private bool[] hasdefaultvalues;
        private int unitsid;
        private string longdescription;

        /// <summary>
        /// Access level per control mode, indexed 0 to 9. The constructor starts every slot at 10,
        /// the same value SetAccessLevel gives an unrecognised code.
        /// </summary>
        private int[] accesslevelvalues;

        /// <summary>
        /// The stored value has the precision scaling applied. With precision 2 the displayed 1.23
        /// is held as 123, and ConvertValue turns it back.
        /// </summary>
        private double currentValue;
        private double oldValue;
        private ICADevice device;
        private double maximum;
        private int precision;
        private double minimum;
        private bool isvalid;

        private bool helpIsLoaded;
        private ICollection<ICAOption> options;

        private ICoreAddressManager addressManager;
        private ParameterFormat format;
        #endregion

        /// <summary>
        /// True if the parameter should be visible in the GUI
        /// </summary>
        public abstract bool IsVisible { get; }

        /// <summary>
        /// The Parameter default value
        /// </summary>
        public abstract double Default { get; set; }

        #region Constructors

        /// <summary>
        /// This constructor leaves the lists, arrays and device null. Members that index
        /// defaultvalues or read Roles throw on an instance built this way.
        /// </summary>
        public BaseParameterDataManager() { }

        /// <summary>
        /// A constructor that sets all the standard member values
        /// </summary>
        public BaseParameterDataManager(ICADevice device)
        {
            this.Roles = new List<string>();
            this.options = new List<ICAOption>();
            this.Control = 0;
            this.MonitorOnly = false;
            this.Unit = string.Empty;
            this.CategoryId = -1;
            this.SubcategoryId = -1;

            // Max and Min round through the current precision. Precision is still 0 here, so these
            // limits are whole numbers.
            this.Max = Int32.MaxValue;
            this.Min = Int32.MinValue;

            // The size 10 fixes the valid control-mode range at 0 to 9, the range every
            // control-mode check in this class tests.
            this.defaultvalues = new double[10];
            this.hasdefaultvalues = new bool[10];
            this.accesslevelvalues = new int[10];

            for (int i = 0; i < 10; i++)
            { accesslevelvalues[i] = 10; };

            this.Enabled = true;
            this.IsValid = true;
            this.device = device;
            this.MoreInfo = string.Empty;
            this.Signal = string.Empty;
            this.DriveValue = Double.NaN;
            helpIsLoaded = false;

            this.AffectedParameters = new List<string>();
            this.DependentParameters = new List<string>();
            this.CalledParameters = new List<string>();

            // Validation starts on. Loaders can turn it off to fill many values without firing
            // rules on each one.
            this.ExecuteValidationRules = true;
        }
        #endregion

        #region Public Properties

        public bool ExecuteValidationRules
        {

            get { return executeValidationRules; }
            set { executeValidationRules = value; }
        }

        /// <summary>
        /// The Unit type is used by the User Interface to know what type is the currently unit (Speed, Acceleration, Time)
        /// </summary>
        public int UnitType { get; set; }

        /// <summary>
        /// The Id of the parameter. This is a unique identifier of the parameter and is constant across different Drive families.
        /// </summary>
        public Int32 Id 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The Unit Id is inside the Catalog database at UNITS table
        /// </summary>
        public int UnitsId
        {
            get { return unitsid; }
            set { unitsid = value; }
        }

        /// <summary>
        /// If the parameter belongs to a category
        /// </summary>
        public bool HasCategory { get { return this.CategoryId != 0 && this.CategoryId != -1; } }

        /// <summary>
        /// Returns a reference to Device that contains the parameters
        /// </summary>
        public ICADevice Device { get { return device; } }
        /// <summary>
        /// Monitor or Control
        /// </summary>
        public ParameterType Type { get; set; }

        /// <summary>
        /// Parameter Format (hex, decimal, etc) defines how the parameter should be represented in the GUI
        /// according to the involved data type.
        /// </summary>
        public ParameterFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// If the parameters has a variation per control type
        /// </summary>
        public bool HasSpecialVariation { get; set; }

        /// <summary>
        /// A parameter which is reserved. We do not directly present this parameter in the GUI.
        /// </summary>
        public bool Reserved { get; set; }

        /// <summary>
        /// A collection of parameters that may be affected by changes in this parameter.
        /// </summary>
        public ICollection<String> AffectedParameters { get; set; }

        /// <summary>
        /// A collection of parameters that are used by script.
        /// </summary>
        public ICollection<String> CalledParameters { get; set; }

        /// <summary>
        /// A collection of parameters that are used by this parameter.
        /// </summary>
        public ICollection<String> DependentParameters { get; set; }

        /// <summary>
        /// String Representation of the Index. 
        /// This index can be something like 'n1.01', or "U3[01], etc
        /// If the drive is an ethernet drive, this may equal to Custom Format Id based on the driver version
        /// </summary>
        public String Index { get; set; }

        /// <summary>
        /// The Parameter address used to access its value
        /// </summary>
        public ICAAddress Address { get; set; }

        /// <summary>
        /// The Parameter default value (converted with corresponding factor)
        /// </summary>
        public double DefaultValue
        {
            get
            {
                return Default;
            }
        }

        /// <summary>
        /// The Parameter value will be converted with corresponding factor
        /// </summary>
        public double CurrentValue
        {
            get
            {
                // Reads unscale the stored value by precision and round to that many decimals.
                return ConvertValue(currentValue);
            }

            set
            {
                // The cast gives null if the device's manager does not implement
                // ICoreParameterManager, and the next line then throws NullReferenceException.
                ICoreParameterManager parameterManager = this.device.ParameterManager as ICoreParameterManager;
                //Check if the parameter is editable or it should be in deserialize mode (read from project
                if (!IsEditable && !parameterManager.SerializeMode && !MonitorOnly)
                {
                    throw new CAException("Parameter " + Index + ": The parameter is not editable. You cannot assign a CurrentValue.");
                }

                //Check if the value is within its range
                if (!parameterManager.AllowOutOfRange && !parameterManager.SerializeMode)
                {
                    if (value < Minimum || value > this.maximum)
                    {
                        if (value != DefaultValue)
                        {
                            if (!this.IsUserOnly || value != 0)
                            {
                                throw new CAException("Parameter " + Index + ": Value " + value + " is out of range. It has to be between " + Minimum + " and " + Maximum + ".");
                            }
                        }
                    }
                }

                // The value goes back to the stored scale before it is stored. With precision 2,
                // 1.23 becomes 123.
                if (!this.SetParameterValue(UnConvertValue(value), true, true))
                {
                    Trace.WriteLine("Current value is out of range and not accepted");
                }
            }
        }

        /// <summary>
        /// Current Value on the Drive
        /// </summary>
        double driveValue = double.NaN;
        public double DriveValue
        {
            get
            {
                //if its not connected return nan, so, the gui does not refresh
                if (this.Device == null || !this.Device.IsOnline)
                {
                    return double.NaN;
                }

                return driveValue;
            }

            set
            {
                driveValue = value;
            }
        }

        /// <summary>
        /// The Minimum Value (converted with Factor)
        /// </summary>
        public double Minimum
        {
            get
            {
                return Min;
            }
        }

        /// <summary>
        /// The Maximum Value (converted with Factor)
        /// </summary>
        public double Maximum
        {
            get
            {
                return this.maximum;
            }
        }

        /// <summary>
        /// The parameter precision
        /// </summary>
        public Int32 Precision
        {
            get { return this.precision; }
            set { this.precision = value; }
        }

        /// <summary>
        /// True if the parameter is editable. It is not read only and it is enabled.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                // ConnectReadOnly blocks editing like ReadOnly does, but MonitorOnly does not.
                if (this.ReadOnly || this.Enabled == false || this.ConnectReadOnly)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns true if the parameter can be downloaded
        /// </summary>
        public bool IsDownloadable
        {
            get
            {
                // Download needs all four conditions clear. Upload only needs the control-mode
                // forbid bit clear.
                if (this.ReadOnly || MonitorOnly || IsControlUpDownloadForbidden() || ConnectReadOnly)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns true if the parameter can be uploaded
        /// </summary>
        public bool IsUploadable
        {
            get
            {
                if (IsControlUpDownloadForbidden())
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Is a user only parameter
        /// </summary>
        public bool IsUserOnly { get; set; }

        /// <summary>
        /// It requires a restart
        /// </summary>
        public bool NeedsRestart { get; set; }

        /// <summary>
        /// Contains the Category Object of this parameter
        /// </summary>
        public ICACategory Category { get; set; }

        /// <summary>
        /// Contains a Graph Object with the List of Data points used to generate the graph
        /// </summary>
        public ICAGraph Graph { get; set; }

        /// <summary>
        /// A hyperlink to more help information
        /// </summary>
        public String MoreInfo { get; set; }

        /// <summary>
        /// The Short Name of the Parameter. Normally, is an abbreviation.
        /// </summary>
        public String ShortDescription { get; set; }

        /// <summary>
        /// Long name of the parameter
        /// </summary>
        public String LongDescription
        {
            get
            {
                // The cast needs the concrete Device type. Help loads once, so a later language
                // change is not picked up.
                return this.GetHelp(((Device)device).Language);
            }
        }

        /// <summary>
        /// Contains the list of parameter options if they're availables
        /// </summary>
        public ICollection<ICAOption> Options
        {
            get { return options; }
        }

        /// <summary>
        /// The unit string
        /// </summary>
        public String Unit { get; set; }

        /// <summary>
        /// The collection with a list of ROLES assigned to the parameter.
        /// </summary>
        public ICollection<string> Roles { get; set; }

        /// <summary>
        /// Contains the Order used to download parameters
        /// </summary>
        public int DownloadOrder { get; set; }

        /// <summary>
        /// When initializing, this field defines which are the signals used by the parameter to be displayed into SMA
        /// </summary>
        /// <example>CSPDREF|AI1--W|ATUNING--W</example>
        public String Signal { get; set; }

        /// <summary>
        /// Set the parameter value as valid or invalid
        /// Is set to Trigger validation rules
        /// </summary>
        public  bool IsValid
        {
            get
            {
                // Both the range check and the flag must pass. Setting IsValid to true does not
                // make an out-of-range value valid.
                if (this.GetInRange() && this.isvalid)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value != this.isvalid)
                {
                    this.isvalid = value;
                }
            }
        }

        /// <summary>
        /// Reads and writes only the flag and skips the range check that IsValid applies.
        /// </summary>
        public bool IsValidScript
        {
            get
            {
                return this.isvalid;
            }
            set
            {
                if (value != this.isvalid)
                {
                    this.isvalid = value;
                }
            }
        }

        /// <summary>
        /// The Parameter value will be converted with corresponding factor
        /// </summary>
        public double Value
        {
            get
            {
                return ConvertValue(currentValue);
            }

            set
            {
                // OldValue keeps the stored value from before this assignment.
                this.oldValue = this.currentValue;
                // The incoming value is scaled up by precision and rounded to a whole number, so
                // Value = 1.234 with precision 2 stores 123.
                this.currentValue = ConvertValueWithoutPrecision(value);
            }
        }

        /// <summary>
        /// The old Parameter value will be converted with corresponding factor
        /// </summary>
        public double OldValue
        {
            get
            {
                return ConvertValue(oldValue);
            }

            set
            {
                // Uses the same precision scaling as Value, so OldValue and CurrentValue stay in
                // the same units.
                this.oldValue = ConvertValueWithoutPrecision(value);
            }
        }

        /// <summary>
        /// The Minimum Value (converted with Factor)
        /// </summary>
        public double Min
        {
            get
            {
                return this.minimum;
            }
            set
            {
                // Limits are kept at display scale, rounded to the current precision. With
                // precision 1, 12.34 becomes 12.3.
                this.minimum = ConvertValueWithPrecision(value);
            }
        }

        /// <summary>
        /// The Maximum Value (converted with Factor)
        /// </summary>
        public double Max
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = ConvertValueWithPrecision(value);
            }
        }

        /// <summary>
        /// The parameter precision
        /// </summary>
        public double PrecisionScript
        {
            get
            {
                return Convert.ToDouble(this.precision, CultureInfo.InvariantCulture);
            }
            set
            {
                // ChangePrecision reads the old precision, so it must run before the field is
                // overwritten.
                ChangePrecision(value);
                // Convert.ToInt32 rounds to even, so 2.5 gives 2.
                this.precision = Convert.ToInt32(value);
            }            
        }

        /// <summary>
        /// The Unit Id is inside the Catalog database at UNITS table
        /// </summary>
        public int UnitsIDScript
        {
            get 
            {
                return this.unitsid;
            }
            set 
            {
                this.unitsid = value;
                // Unit text is fetched again from the catalog right away. A failed lookup throws,
                // with unitsid already changed.
                ChangeUnits();
            }
        }        

        /// <summary>
        /// Set the Parameter as read only
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Sets the Parameter as editable or not
        /// Used by Script or by Rules
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Flag that sets the parameter as hidden.
        /// By Default it will be invisible to the end user.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Use SMA display Scaling
        /// </summary>
        public bool UseDisplayScale { get; set; }

        /// <summary>
        /// Script Command to execute
        /// </summary>
        public String Script { get; set; }

        /// <summary>
        /// Flag that sets not to reset the value for
        /// Factory Default Parameters
        /// </summary>
        public bool NotReset { get; set; }

        /// <summary>
        /// Set the special parameter for special control. At the moment only "PARAVALANA" to represent a special tunning parameter for analog
        /// </summary>
        public String VariationContext { get; set; }

        /// <summary>
        /// The EtherNet Object Instance Id refers to a list of options available for each Parameter.
        /// </summary>
        public int OptionId { get; set; }

        /// <summary>
        /// The EtherNet Object Instance Id refers to a Category.
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// The EtherNet Object Instance Id refers to a Subcategory.
        /// </summary>
        public int SubcategoryId { get; set; }

        /// <summary>
        /// The EtherNet Object Instance Id refers to the Help Table where the Help is.
        /// </summary>
        public int HelpId { get; set; }

        /// <summary>
        /// The parameter is just monitor, therefore it cannot be changed directly by the user
        /// </summary>
        public bool MonitorOnly { get; set; }

        /// <summary>
        /// A bit based flag to set the control modes where the parameter is available or not
        /// </summary>
        public long Control { get; set; }

        /// <summary>
        /// The parameter mask
        /// </summary>
        public string Mask { get; set; }


        public bool ConnectReadOnly { get; set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the name without any formatting
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Index;
        }

        /// <summary>
        /// Shallow Copy
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy shares arrays and lists with the source. Changing defaults, access levels,
            // roles or options on the clone changes the original too.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a specific graph according the its code
        /// Code 0, does not have a Graph
        /// </summary>
        /// <param name="graphcode"></param>
        /// <returns></returns>
        public ICAGraph SetGraph(int graphcode)
        {
            //There is no graph yet....
            if (graphcode == 0)
            {
                // Code 0 means the parameter has no graph.
                return null;
            }

            return new Graph(graphcode);
        }

        /// <summary>
        /// Sets the proper range value
        /// </summary>
        /// <param name="maximum"></param>
        /// <param name="minimum"></param>
        public void SetRangeValue(Double maximum, Double minimum)
        {
            // Equal limits are allowed. Only reversed limits throw.
            if (maximum < minimum)
            {
                throw new CAException("Range values are not correct. Maximum should be greater then minimum");
            }

            // Both limits are rounded through Max/Min using the current precision.
            this.Max = maximum;
            this.Min = minimum;
        }

        /// <summary>
        /// Gets all options from the DB (if its required).
        /// </summary>
        public void SetOptions()
        {
            // OptionId 0 means the parameter has no option list, so the database is not queried.
            if (this.OptionId != 0)
            {
                // Options are filled into the existing collection by reference.
                if (!((Device)this.Device).Provider.GetParameterOptions(ref options, this.OptionId))
                {
                    throw new CAException("Error in getting parameter options");
                }
            }
        }

        /// <summary>
        /// Creates the parameter address according to the connection type of the device
        /// </summary>
        /// <param name="hexaddress"></param>
        /// <param name="devicenetaddress"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        public ICAAddress SetAddress(String hexaddress, String devicenetaddress, String mask)
        {
            // The address format depends on the connection type and the model specifications. The
            // factory result is kept for later use.
            addressManager = AddressManagerFactory.Instance.Create(this.Device.Connection.Type,
                                                                                     hexaddress,
                                                                                     devicenetaddress,
                                                                                     mask,
                                                                                     ((OmronDrives.Catalog.DeviceModel)device.Connection.Firmware.Model).Specifications);

            return addressManager.Create();
        }

        /// <summary>
        /// An Specific access level based on the control mode
        /// </summary>
        /// <param name="accesslevel"></param>
        /// <param name="control"></param>
        public void SetAccessLevel(String accesslevel, Int32 control)
        {
            Int32 acclevel = 0;

            // Out-of-range control modes are ignored here, unlike SetDefaultValue, which sends
            // them to slot 0.
            if (control >= 10 || control < 0)
            {
                return;
            }

            // Single-letter codes are checked with Equals before the StartsWith branch, so a plain
            // "A" maps to 4 and never reaches the digit parsing.
            if (accesslevel.Equals("Q"))
            {
                acclevel = 2;
            }
            else if (accesslevel.Equals("B"))
            {
                acclevel = 3;
            }
            else if (accesslevel.Equals("A"))
            {
                acclevel = 4;
            }
            else if (accesslevel.StartsWith("A"))
            {
                // Uses only the last character as the digit, so "A3" gives 7. A non-digit last
                // character makes Convert.ToInt32 throw FormatException.
                acclevel = 4 + Convert.ToInt32(accesslevel.Substring(accesslevel.Length - 1, 1), CultureInfo.InvariantCulture);
            }
            else if (accesslevel.Equals("F"))
            {
                acclevel = 5;
            }
            else
            {
                // Unrecognised codes get 10, the same as the constructor's initial value.
                acclevel = 10;
            }

            this.accesslevelvalues[control] = acclevel;
        }

        /// <summary>
        /// Sets the parameter roles
        /// </summary>
        /// <param name="parameterrole"></param>
        /// <returns></returns>
        public ICollection<String> SetRoles(String parameterrole)
        {
            ICollection<String> parameterroles = new List<String>();

            // Each piece is trimmed, so "R1, R2" gives R1 and R2. Empty pieces are kept as empty
            // strings.
            String[] roles = parameterrole.Split(new Char[] { ',' });

            foreach (String role in roles)
            {
                parameterroles.Add(role.Trim());
            }

            return parameterroles;
        }

        /// <summary>
        /// Sets the parameter value
        /// </summary>
        /// <param name="newvalue">The new parameter value</param>
        /// <param name="validationrule">If this is a call of a rule</param>
        /// <param name="checkrange">If we should check the Parameter Range restrictions</param>
        /// <returns></returns>
        public bool SetParameterValue(Double newvalue, Boolean validationrule, Boolean checkrange)
        {
            #region Monitor Parameters...
            // Control parameters store the value first and then return early when rules apply. In
            // that case the range and access-level checks below never run.
            if(GetParameterType() == ParameterType.Control)
            {
                //If validation rule is true
                //We need to trigger the CA-RULES, only (even if execute validationrules = false
                this.oldValue = this.currentValue;
                // newvalue is taken as already scaled to the stored representation.
                this.currentValue = newvalue;

                if (validationrule && executeValidationRules)
                {
                    //but only if the Drive Object is fully created...
                    if (((Device)device).InitDriveRules)
                    {
                        ((Device)device).Rules.Validate(this.Index);
                        // With rules enabled, a control parameter returns true whether or not the
                        // drive rules are ready. When they are not ready, the value is only
                        // stored, as during upload.
                        return true;
                    }
                    //just uploading...
                    return true;
                }
            }

            //If new value is equal to the old one
            if (newvalue == ConvertDoubleToLong(this.currentValue, 0))
            {
                //Access Level - Check if the parameter is only available for Access Levels
                if (!this.ValidateAccessLevel(newvalue))
                {
                    // Only the access-level parameter can be refused here, when level 1 is chosen
                    // while the user group counts as empty.
                    return false;
                }

                this.currentValue = newvalue;

                //Check if the Range is valid
                if (checkrange && this.ValidateParameterRange())
                {
                    return true;
                }

                //If Drive Object has already initialized and Validation Rule is false, the do not validate..
                if (((Device)device).InitDriveRules && executeValidationRules)
                {
                    ((Device)device).Rules.Validate(Index);
                }
                return true;
            }

            // A changed value shifts the current value into oldValue before it is replaced, so
            // rules can compare old and new.
            this.oldValue = this.currentValue;
            this.currentValue = newvalue;

            //If Drive Object has already initialized and Validation Rule is false, the do not validate..
            if (((Device)device).InitDriveRules && executeValidationRules)
            {
                ((Device)device).Rules.Validate(Index);
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Sets the default value for each control mode
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <param name="control"></param>
        public void SetDefaultValue(double defaultValue, int control)
        {
            if (control >= 10 || control < 0)
            {
                // Slot 0 is the fallback for every mode, so an invalid mode overwrites the default
                // shared by all modes.
                control = 0; //All defaults quads...
            }

            // Stored at the same precision scale as currentValue, so IsDefault can compare the two
            // directly.
            this.defaultvalues[control] = this.ConvertValueWithoutPrecision(defaultValue);
            this.hasdefaultvalues[control] = true;
        }

        /// <summary>
        /// Based on the Parameter Control, this method returns
        /// the type of the Parameter: Monitor or Control
        /// </summary>
        /// <returns></returns>
        public ParameterType GetParameterType()
        {
            // The IS_CONTROL bit wins over MonitorOnly when both are set.
            if ((Control & (int)the_control.IS_CONTROL) != 0)
            {
                return ParameterType.Control;
            }

            if (MonitorOnly)
            {
                return ParameterType.ReadOnly;
            }

            return ParameterType.Unknown;
        }

        /// <summary>
        /// Apply limit-, default value and GetPreciseValue() factors to drive value.
        /// Get the behavior properties for current Unit type.
        /// </summary>
        public void ApplyUnitsFactor(double factor)
        {
            // Values are unscaled, multiplied, then rescaled, so rounding happens at the current
            // precision. With precision 1, 10.0 × 1.05 = 10.5, stored as 105.
            var tempCurrent = ConvertValue(this.currentValue) * factor;
            this.currentValue = ConvertValueWithoutPrecision(tempCurrent);
            this.Min *= factor;
            this.Max *= factor;
            // Every default slot is scaled, including slots never set, where 0 stays 0.
            for (int i = 0; i < this.defaultvalues.Length; i++)
            {
                var tempDefault = ConvertValue(this.defaultvalues[i]) * factor;
                this.defaultvalues[i] = ConvertValueWithoutPrecision(tempDefault);
            }
        }
        /// <summary>
        /// Returns the value according its defined precision
        /// </summary>
        /// <returns></returns>
        public Double GetPreciseValue()
        {
            // Value has already been unscaled once, so this divides by 10^precision a second time.
            // Callers read the access-level and control-method options with it.
            return this.Value * Math.Pow(10, -(this.precision));
        }

        /// <summary>
        /// Set the Parameter to its default value
        /// according the current defined control mode
        /// </summary>
        /// <param name="controlmode"></param>
        /// <param name="isuserReset"></param>
        internal void SetToDefault(Int32 controlmode, bool isuserReset)
        {
            // A user reset skips NotReset parameters. Values already at the mode's default are
            // left alone, so OldValue is not overwritten.
            if ((!(this.NotReset && isuserReset)) && (!(this.IsDefault(controlmode))))
            {
                // Value treats its input as display scale and multiplies it by 10^precision again.
                // GetDefaultValue returns a value already at stored scale, so it is unscaled first.
                this.Value = ConvertValue(GetDefaultValue(controlmode));
            }
        }

        /// <summary>
        /// Get the parameter default value
        /// based on the control mode
        /// 0 IM 
        /// 1 PM
        /// 2 VC
        /// </summary>
        /// <param name="controlMode"></param>
        /// <returns></returns>
        internal double GetDefaultValue(Int32 controlMode)
        {
            // An invalid control mode reads slot 0 without checking whether slot 0 was ever set.
            if ((controlMode < 0) || (controlMode >= 10))
            {
                //Invalid control mode..
                return defaultvalues[0];
            }
            /*
            * If we do not have a DEFAULT VALUE for the given control mode,
            * we need to use the first control mode information.
            */
            if (this.hasdefaultvalues[controlMode] == false)
            {
                return this.defaultvalues[0];
            }
            return this.defaultvalues[controlMode];
        }

        /// <summary>
        /// Returns the Help Information based on the current parameter Id
        /// </summary>
        /// <returns></returns>
        internal string GetHelp(ICALanguage language)
        {
            String helptext = String.Empty;

            // Help is cached after the first load, even when the query returns nothing. The
            // language argument is ignored on later calls.
            if ((!this.helpIsLoaded))
            {
                OmronDrives.Core.DbCore db = ((Device)device).Provider;

                // Zone and language must be set before the help query, or text comes from the
                // provider's previous settings.
                db.SetZoneAndLanguage(device.Zone, ((Device)device).Language);

                //Do the Query
                db.GetParametersHelp(ref helptext, HelpId);

                //If there is a HELP, add customizations to it
                HtmlHelpBuilder builder = new HtmlHelpBuilder(this, language);
                // The builder edits the help text in place and adds customisations for this
                // parameter.
                builder.BuildHtml(ref helptext);

                this.longdescription = helptext;

                helpIsLoaded = true;
            }
            return this.longdescription;
        }

        /// <summary>
        /// Changes the precision of the Parameter based on the
        /// given value.
        /// </summary>
        /// <param name="precision"></param>
        internal void ChangePrecision(double precision)
        {
            // Every stored raw value is multiplied by 10^difference, so display values keep their
            // scale. Going from precision 1 to 2 turns 123 into 1230 and 12.3 stays 12.3.
            int precisionchange = Convert.ToInt32(precision, CultureInfo.InvariantCulture) - this.precision;

            //Alter the Current Value
            this.currentValue *= Math.Pow(10, precisionchange);

            //Alter the Old Value
            this.oldValue *= Math.Pow(10, precisionchange);

            //Alter the Drive Value
            this.DriveValue *= Math.Pow(10, precisionchange);

            //Now, all the default values
            for (int i = 0; i < this.defaultvalues.Length; i++)
            {
                // Min and Max are not rescaled here.
                this.defaultvalues[i] = this.defaultvalues[i] * Math.Pow(10, precisionchange);
            }
        }

        /// <summary>
        /// Check if a parameter is a Control or a Monitor Parameter
        /// </summary>
        /// <returns></returns>
        protected bool IsControl()
        {
            return ((Control & (int)the_control.IS_CONTROL) != 0);
        }

        /// <summary>
        /// Get the visibility of this parameter on the GUI.
        /// </summary>
        protected bool CheckIsVisible()
        {
            // Access-level filters run first and can hide a parameter whatever its Hidden or
            // Reserved flags.
            if (!ApplyActiveFilters())
                return false;

            var isAlwaysHidden = Roles.Contains("ALWAYS_HIDDEN");
            var isMotorSetupManual = Roles.Contains("MOTORSETUP_MANUAL");
            // Check if the parameter should be visible or not regardless of validationisvisible value
            var showHiddenIM1000 = (((Omron.Drives.Core.ParameterManager)((Omron.Drives.Core.Device)device).ParameterManager).ShowHiddenParameters && this.HasCategory && !isMotorSetupManual && !isAlwaysHidden);

            // now check if the reserved parameters should be shown
            bool bShowReservedParameters = ((Omron.Drives.Core.ParameterManager)((Omron.Drives.Core.Device)device).ParameterManager).ShowReservedParameters;

            // Reserved parameters need their own show setting, even when a hidden parameter would
            // otherwise be shown.
            return ((!this.Hidden || showHiddenIM1000) && (!this.Reserved || bShowReservedParameters));
        }

        #endregion

        #region Private + Checkers + Converters

        /// <summary>
        /// The Parameter value if a float, will be converted to the right representation
        /// </summary>
        /// <param name="rawValue"></param>
        /// <returns></returns>
        protected double ConvertValue(double rawValue)
        {
            // Example with precision 2: 123 → 1.23. Math.Round with the default mode rounds to
            // even.
            return Math.Round((rawValue * Math.Pow(10, -(this.precision))), this.precision);
        }

        /// <summary>
        /// Returns the control mode value, that is required on multiple cases.
        /// </summary>
        /// <returns></returns>
        protected int GetControlMethod()
        {
            // -1 means the device has no control-method parameter. GetAccessLevel(long) maps -1 to
            // slot 0.
            Int32 controlMethod = -1;

            if (((Device)device).ControlMethodParameter != null)
            {
                // The drive value is turned into an option order, which is then used as the index
                // into the per-mode arrays.
                controlMethod = this.ConvertControlMethodValuetoID(Convert.ToInt32(((Parameter)((Device)device).ControlMethodParameter).ParameterDataManager.GetPreciseValue(), CultureInfo.InvariantCulture));
            }

            return controlMethod;
        }

        /// <summary>
        /// Undone the ConvertValue method.
        /// </summary>
        /// <param name="convertedValue"></param>
        /// <returns></returns>
        double UnConvertValue(double convertedValue)
        {
            // The inverse of ConvertValue: 1.23 with precision 2 → 123.
            return Math.Round((convertedValue * Math.Pow(10, this.precision)), this.precision);
        }

        /// <summary>
        /// Validate Parameter Range
        /// Parameter cannot be over or under the defined drive range.
        /// </summary>
        /// <returns></returns>
        private bool ValidateParameterRange()
        {
            // Limits are stored at display scale, so they are scaled up here to match the stored
            // value.
            long minimumlimit = (long)this.ConvertValueWithoutPrecision(this.minimum);
            long maximumlimit = (long)this.ConvertValueWithoutPrecision(this.maximum);
            long newvalue = this.ConvertDoubleToLong(this.currentValue, 0);

            //some of the parameters are need to be checked based on the hidden flag value
            if (this.Hidden && minimumlimit == 0 && maximumlimit == 0)
            {
                return true;
            }

            //if USER ONLY Parameter, only edit the UPLOAD. 0
            if (this.IsUserOnly && newvalue == 0)
            {
                return true;
            }

            //if USER ONLY Parameter, only edit while uploading range is different
            if (this.IsUserOnly)
            {
                    if (newvalue < minimumlimit || newvalue > maximumlimit)
                    {
                        Trace.WriteLine("This parameter cannot be added to the User Group.");
                        return false;
                    }
            }

            //Check if valid value...  bug:1264
            if (newvalue < minimumlimit)
            {
                Trace.WriteLine("Parameter value is under range.");
                return false;
            }

            //Check if valid value... bug: 1264
            if (newvalue > maximumlimit)
            {
                Trace.WriteLine("Parameter value is over range.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validate parameter access level
        /// </summary>
        /// <returns></returns>
        private bool ValidateAccessLevel(double newValue)
        {
            //If the parameter is not defined, then, its an invalid parameter for the current drive..
            if (((Device)device).AccessLevelParameter == null)
            {
                return true;
            }

            //Only the access level parameter needs this check
            if (this.Index != ((Device)device).AccessLevelParameter.Index)
            {
                return true;
            }

            // The raw value is mapped to its option order. Level 1 is compared by order, not by
            // raw value, so the check works across drives.
            Int32 accesslevel = ConvertAccessLevelValueToId((Int32)newValue);
            
            //Check for the Parameter that is used as Marker for USER
            //05/02/2011. Bug . Comparing the Access Level Id instead of the value spans across different drives.
            if ( accesslevel == 1)
            {
                if (IsUserGroupEmpty())
                {
                    Trace.WriteLine("You have not assigned any User Constants.(See A2-01 through A2-32)");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if the User Group has parameters, in order to have access to ACCESS LEVEL 1
        /// </summary>
        /// <returns> False if Access Level = 1 (user) is selected and User parameters are empty</returns>
        private bool IsUserGroupEmpty()
        {
            bool toReturn = true;

            foreach (ICAParameter p in this.Device.Parameters.Values)
            {
                // A user-only parameter with a nonzero value counts as an assigned user constant.
                if (p.IsUserOnly && ((BaseParameterDataManager)((Parameter)p).ParameterDataManager).Value != 0)
                {
                    toReturn = false;
                    break;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Check if the Value of the Parameter 
        /// is its default value
        /// </summary>
        /// <returns></returns>
        private bool IsDefault(Int32 controlmode)
        {
            // Both sides are rounded to whole numbers at stored scale before comparing.
            long currentvalue = ConvertDoubleToLong(this.currentValue, 0);
            long defaultvalue = ConvertDoubleToLong(GetDefaultValue(controlmode), 0);

            if (currentvalue == defaultvalue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Apply all active filters. to see if the parameter
        /// should be visible or not.
        /// </summary>
        /// <returns></returns>
        private bool ApplyActiveFilters()
        {
            bool isvisible = true;

            //Control method based on the value (not its ID)
            Int32 accesslevelcontrol = GetAccessLevel(GetControlMethod());

            //Check if its the proper access level
            Int32 accesslevelselected = 0;
            // Level -1 means there is no access-level parameter, so everything is visible.
            switch (accesslevelselected = GetAccessLevel())
            {
                case -1:  //If its ALL ACCESS
                    isvisible = true;
                    break;
                case 1: //If its User or A1 only
                    isvisible = this.IsUserOnly;
                    // Substring(0, 2) throws when Index is shorter than two characters.
                    if (Index.Substring(0, 2) == "A1") //A1 always 
                        isvisible = true;
                    break;
                case 0: //if its NONE
                    if (Index.Substring(0, 2) != "A1") //A1 
                        isvisible = false;
                    break;
                default:
                    // The parameter is hidden when the level it needs is higher than the level
                    // selected.
                    if (accesslevelcontrol > accesslevelselected)
                    {
                        isvisible = false;
                    }
                    break;
            }
            return isvisible;
        }

        /// <summary>
        /// Gets the access level according access level + control mode
        /// </summary>
        /// <returns></returns>
        private Int32 GetAccessLevel()
        {
            int access = -1;
            if (((Device)device).AccessLevelParameter != null)
            {
                // Rounded first, so a precise value such as 2.0000001 still matches option value
                // 2.
                access = (Int32)ConvertAccessLevelValueToId(Convert.ToInt32(Math.Round(((Parameter)((Device)device).AccessLevelParameter).ParameterDataManager.GetPreciseValue()), CultureInfo.InvariantCulture));
            }
            return access;
        }

        /// <summary>
        /// Convert the parameter ID to the parameter value
        /// </summary>
        private int ConvertControlMethodValuetoID(int controlMethodValue)
        {
            if (((Device)device).ControlMethodParameter == null)
            {
                return -1;
            }

            if (((Parameter)((Device)device).ControlMethodParameter).ParameterDataManager.Options.Count > 0)
            {
                ICollection<ICAOption> options = ((Parameter)((Device)device).ControlMethodParameter).ParameterDataManager.Options;

                //let gui use option order for calling configured register for specific syntronous control
                ICAOption op = ((List<ICAOption>)options).Find(op1 => op1.Value == controlMethodValue);
                if (op == null)
                {
                    return -1;
                }
                return ((Option)op).OptionOrder;
            }
            return -1;
        }

        /// <summary>
        /// Convert the parameter value to the parameter ID
        /// </summary>
        private int ConvertAccessLevelValueToId(int accesslevelValue)
        {
            if (((Device)device).AccessLevelParameter == null)
            {
                return -1;
            }

            if (((Parameter)((Device)device).AccessLevelParameter).ParameterDataManager.Options.Count > 0)
            {
                ICollection<ICAOption> options = ((Parameter)((Device)device).AccessLevelParameter).ParameterDataManager.Options;

                //Find the option id from the drop down list selection
                ICAOption op = ((List<ICAOption>)options).Find(op1 => op1.Value == accesslevelValue);
                if (op == null)
                {
                    return -1;
                }

                return ((Option)op).OptionOrder;
            }

            return -1;
        }

        /// <summary>
        /// When the parameter must be set with its correct precision
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private double ConvertValueWithPrecision(double newValue)
        {
            // Rounds to precision decimals at display scale. With precision 2, 1.236 → 124 → 1.24.
            return Convert.ToDouble(ConvertDoubleToLong(newValue, this.precision) / Math.Pow(10, precision), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// If the parameter does not have precision definition
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private double ConvertValueWithoutPrecision(double newValue)
        {
            // Gives the stored whole-number scale. With precision 2, 1.236 → 124.
            return Convert.ToDouble(ConvertDoubleToLong(newValue, precision), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks the new Value Range
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool CheckNewValueRange(Double newValue)
        {
            // Same checks as ValidateParameterRange, but this one writes no trace messages, so
            // IsValid can be read quietly.
            long value = ConvertDoubleToLong(newValue, 0);
            long minimum = (long)this.ConvertValueWithoutPrecision(this.Min);
            long maximum = (long)this.ConvertValueWithoutPrecision(this.Max);

            // The hidden 0/0 case compares the display-scale limits directly.
            if ((value >= minimum && value <= maximum) || (this.IsUserOnly && value == 0) || (this.Hidden && this.Min == 0 && this.Max == 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts a double value to long using its precision
        /// </summary>
        /// <param name="newValue"></param>
        private long ConvertDoubleToLong(Double newValue, Double precision)
        {
            // Adding ±0.5 and then truncating rounds halves away from zero. Because Math.Round has
            // already rounded to even first, 2.5 gives 3 here (Round gives 2, +0.5 gives 2.5,
            // truncated to 2). Halves can therefore end lower than expected.
            double control = 0.5;
            if (newValue < 0)
            {
                control = -0.5;
            }

            // A large magnitude past the long range does not throw on the cast. In an unchecked
            // context the result is undefined.
            return (long)(Math.Round((newValue * Math.Pow(10, precision)), Convert.ToInt32(precision, CultureInfo.InvariantCulture)) + control);
        }

        /// <summary>
        /// Change the parameter units
        /// </summary>
        private void ChangeUnits()
        {
            bool status = true;
            String units = String.Empty;

            //Access the Provider to get this
            OmronDrives.Core.DbCore db = ((Device)this.device).Provider;

            //No Device, no model, no UNITS...
            if (device != null)
            {
                db.SetZoneAndLanguage(device.Zone, ((Device)device).Language);

                //Do the Query
                status = db.GetUnits(this.unitsid, ref units);

                //If something went wrong....
                if (!status)
                {
                    throw new CAException("Error in getting GetUnits");
                }

                this.Unit = units;
            }
        }

        /// <summary>
        /// Get Informations if value is validate
        /// </summary>
        /// <returns>If value is good SetParameterValue</returns>
        private bool GetInRange()
        {
            return CheckNewValueRange(this.currentValue);
        }
        /// <summary>
        /// Returns True if Control Up and Download is forbidden for this parameter
        /// </summary>
        /// <returns></returns>
        private bool IsControlUpDownloadForbidden()
        {
            return ((Control & (int)the_control.FORBID_CTRL_UPDOWNLOAD) != 0);
        }

        /// <summary>
        /// Get available access from control (if necessary)
        /// </summary>
        /// <returns></returns>
        private Int32 GetAccessLevel(long controlMode)
        {
            Int32 access = (Int32)controlMode;
            // Out-of-range modes, including -1 for "no control method", read slot 0.
            if (controlMode < 0 || controlMode >= 10)
            {
                access = 0; //All controls means 0
            }
            return accesslevelvalues[access];
        }
        #endregion
    }

    /// <summary>
    /// Parameter that controls the I/O of the drive.
    /// </summary>
    [Serializable]
    public class ParameterIODataManager : BaseParameterDataManager
    {
        public ParameterIODataManager(ICADevice device)
            : base(device)
        {            
        }

        /// <summary>
        /// If this parameter has to be hidden from the user, it should not be visible.
        /// And it can't directly implemented using flag.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return !this.Hidden;
            }
        }

        public override double Default
        {
            get
            {
                // -1 is an invalid mode, so I/O parameters always use the slot-0 default.
                return ConvertValue(this.GetDefaultValue(-1));
            }
            set
            {
                // -1 writes slot 0, the default shared by all modes.
                SetDefaultValue(value, -1);
            }
        }
    }
}
