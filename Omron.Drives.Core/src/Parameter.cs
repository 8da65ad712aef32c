using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Drives.Scripting;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Implements the parameters.
    /// </summary>
    [Serializable]
    public class Parameter : IParameter, IScriptParameter, IComparable
    {
        /// <summary>
        /// The default hex string.
        /// </summary>
        public const string DefaultHexString = "Hex";
        /// <summary>
        /// The japanese hex string.
        /// </summary>
        public const string JapaneseHexString = "16 進"; 

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        /// <param name="device">
        /// The device.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The device cannot be null
        /// </exception>
        public Parameter(ICADevice device)
        {
            // Every Parameter needs a device because its data manager is created for that device.
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            // All state lives in the data manager; the properties of this class only forward to
            // it.
            this.ParameterDataManager = ParameterDataManagerFactory.Instance.Create(device);
        }

        #region Implementation of IParameter


        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id
        {
            get
            {
                return this.ParameterDataManager.Id;
            }

            set
            {
                this.ParameterDataManager.Id = value;
            }
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>
        /// The format.
        /// </value>
        public ParameterFormat Format
        {
            get
            {
                return this.ParameterDataManager.Format;
            }

            set
            {
                this.ParameterDataManager.Format = value;
            }
        }

        /// <summary>
        /// Gets the download order.
        /// </summary>
        /// <value>
        /// The download order.
        /// </value>
        public int DownloadOrder
        {
            get
            {
                return this.ParameterDataManager.DownloadOrder;
            }
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public ICADevice Device
        {
            get
            {
                return this.ParameterDataManager.Device;
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public ParameterType Type
        {
            get
            {
                return this.ParameterDataManager.Type;
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public string Index
        {
            get
            {
                return this.ParameterDataManager.Index;
            }
        }

        /// <summary>
        /// Gets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public ICAAddress Address
        {
            get
            {
                return this.ParameterDataManager.Address;
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public double DefaultValue
        {
            get
            {
                return this.ParameterDataManager.DefaultValue;
            }
        }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>
        /// The current value.
        /// </value>
        public double CurrentValue
        {
            get
            {
                return this.ParameterDataManager.CurrentValue;
            }

            set
            {
                // The value is stored before any download, so the download sends the new value.
                this.ParameterDataManager.CurrentValue = value;

                // A device whose parameter manager is not a core manager stores the value without
                // downloading or raising change events.
                var coreParameterManager = this.ParameterDataManager.Device.ParameterManager as ICoreParameterManager;
                // In serialize mode, and for conditional parameters, the value is only stored,
                // with no download and no change event.
                if (coreParameterManager != null && !coreParameterManager.SerializeMode && this.Type != ParameterType.Conditional)
                {
                    // Auto download needs every one of these: the device online, auto download on,
                    // the parameter downloadable, and no temporary suspension.
                    if (this.Device.IsOnline && coreParameterManager.AutoDownload && this.IsDownloadable
                                             && !coreParameterManager.DisableTemporallyAutodownload)
                    {
                        // Only this parameter is sent, named by its index.
                        this.Device.ParameterManager.DownloadParameter(new[] { this.Index }, null, true);
                    }

                    // The change event is raised even when nothing was downloaded, so listeners
                    // see offline edits too.
                    coreParameterManager.RaiseParameterChanged(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the drive value.
        /// </summary>
        /// <value>
        /// The drive value.
        /// </value>
        public double DriveValue
        {
            get
            {
                return this.ParameterDataManager.DriveValue;
            }

            set
            {
                this.ParameterDataManager.DriveValue = value;
            }
        }

        /// <summary>
        /// Gets the minimum.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        public double Minimum
        {
            get
            {
                return this.ParameterDataManager.Minimum;
            }
        }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        public double Maximum
        {
            get
            {
                return this.ParameterDataManager.Maximum;
            }
        }

        /// <summary>
        /// Gets the precision.
        /// </summary>
        /// <value>
        /// The precision.
        /// </value>
        public int Precision
        {
            get
            {
                return this.ParameterDataManager.Precision;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible
        {
            get
            {
                return this.ParameterDataManager.IsVisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsHidden
        {
            get
            {
                return this.ParameterDataManager.Hidden;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditable
        {
            get
            {
                return this.ParameterDataManager.IsEditable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is downloadable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is downloadable; otherwise, <c>false</c>.
        /// </value>
        public bool IsDownloadable
        {
            get
            {
                return this.ParameterDataManager.IsDownloadable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is uploadable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is uploadable; otherwise, <c>false</c>.
        /// </value>
        public bool IsUploadable
        {
            get
            {
                return this.ParameterDataManager.IsUploadable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                return this.ParameterDataManager.IsValid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is user only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is user only; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserOnly
        {
            get
            {
                return this.ParameterDataManager.IsUserOnly;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [needs restart].
        /// </summary>
        /// <value>
        /// <c>true</c> if [needs restart]; otherwise, <c>false</c>.
        /// </value>
        public bool NeedsRestart
        {
            get
            {
                return this.ParameterDataManager.NeedsRestart;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [not reset].
        /// </summary>
        /// <value>
        /// <c>true</c> if [not reset]; otherwise, <c>false</c>.
        /// </value>
        public bool NotReset
        {
            get
            {
                return this.ParameterDataManager.NotReset;
            }
        }        

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public ICACategory Category
        {
            get
            {
                return this.ParameterDataManager.Category;
            }
        }

        /// <summary>
        /// Gets the graph.
        /// </summary>
        /// <value>
        /// The graph.
        /// </value>
        public ICAGraph Graph
        {
            get
            {
                return this.ParameterDataManager.Graph;
            }
        }

        /// <summary>
        /// Gets the more information.
        /// </summary>
        /// <value>
        /// The more information.
        /// </value>
        public string MoreInfo
        {
            get
            {
                return this.ParameterDataManager.MoreInfo;
            }
        }

        /// <summary>
        /// Gets the short description.
        /// </summary>
        /// <value>
        /// The short description.
        /// </value>
        public string ShortDescription
        {
            get
            {
                return this.ParameterDataManager.ShortDescription;
            }
        }

        /// <summary>
        /// Gets the long description.
        /// </summary>
        /// <value>
        /// The long description.
        /// </value>
        public string LongDescription
        {
            get
            {
                return this.ParameterDataManager.LongDescription;
            }
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        public ICollection<ICAOption> Options
        {
            get
            {
                return this.ParameterDataManager.Options;
            }
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit
        {
            get
            {
                return this.ParameterDataManager.Unit;
            }
        }

        /// <summary>
        /// Gets the roles.
        /// </summary>
        /// <value>
        /// The roles.
        /// </value>
        public ICollection<string> Roles
        {
            get
            {
                return this.ParameterDataManager.Roles;
            }
        }

        /// <summary>
        /// Gets the affected parameters.
        /// </summary>
        /// <value>
        /// The affected parameters.
        /// </value>
        public ICollection<string> AffectedParameters
        {
            get
            {
                return this.ParameterDataManager.AffectedParameters;
            }
        }

        /// <summary>
        /// Gets the dependent parameters.
        /// </summary>
        /// <value>
        /// The dependent parameters.
        /// </value>
        public ICollection<string> DependentParameters
        {
            get
            {
                return this.ParameterDataManager.DependentParameters;
            }
        }

        /// <summary>
        /// Gets the called parameters.
        /// </summary>
        /// <value>
        /// The called parameters.
        /// </value>
        public ICollection<string> CalledParameters
        {
            get
            {
                return this.ParameterDataManager.CalledParameters;
            }
        }

        /// <summary>
        /// Gets or sets the script.
        /// </summary>
        /// <value>
        /// The script.
        /// </value>
        public string Script
        {
            get
            {
                return this.ParameterDataManager.Script;
            }

            set
            {
                this.ParameterDataManager.Script = value;
            }
        }


        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        /// <value>
        /// The parameter value.
        /// </value>
        public double Value
        {
            get
            {
                return this.ParameterDataManager.Value;
            }

            set
            {
                this.ParameterDataManager.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter old value.
        /// </summary>
        /// <value>
        /// The parameter old value.
        /// </value>
        public double OldValue
        {
            get
            {
                return this.ParameterDataManager.OldValue;
            }

            set
            {
                // The data manager is written only when the value really differs.
                if (this.ParameterDataManager.OldValue != value)
                {
                    this.ParameterDataManager.OldValue = value;                
                }
            }
        }


        /// <summary>
        /// Gets or sets the parameter signal.
        /// </summary>
        /// <value>
        /// The parameter signal.
        /// </value>
        public string Signal
        {
            get
            {
                return this.ParameterDataManager.Signal;
            }

            set
            {
                this.ParameterDataManager.Signal = value;
            }
        }


        /// <summary>
        /// Gets or sets the parameter minimum value.
        /// </summary>
        /// <value>
        /// The parameter minimum value.
        /// </value>
        public double Min
        {
            get
            {
                return this.ParameterDataManager.Min;
            }

            set
            {
                this.ParameterDataManager.Min = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter maximum value.
        /// </summary>
        /// <value>
        /// The parameter maximum value.
        /// </value>
        public double Max
        {
            get
            {
                return this.ParameterDataManager.Max;
            }

            set
            {
                this.ParameterDataManager.Max = value;
            }
        }

        /// <summary>
        /// Scripts see precision as a double kept apart from the integer Precision above, and the
        /// two are read from different data manager members.
        /// </summary>
        double IScriptParameter.Precision
        {
            get
            {
                return this.ParameterDataManager.PrecisionScript;
            }

            set
            {
                this.ParameterDataManager.PrecisionScript = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter default value.
        /// </summary>
        /// <value>
        /// The parameter default value.
        /// </value>
        public double Default
        {
            get
            {
                return this.ParameterDataManager.Default;
            }

            set
            {
                this.ParameterDataManager.Default = value;
            }
        }

        /// <summary>
        /// Gets or sets the Units ID.
        /// </summary>
        /// <value>
        /// The Units ID.
        /// </value>
        public int UnitsID
        {
            get
            {
                return this.ParameterDataManager.UnitsIDScript;
            }

            set
            {
                this.ParameterDataManager.UnitsIDScript = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [read only].
        /// </summary>
        /// <value>
        /// <c>true</c> if [read only]; otherwise, <c>false</c>.
        /// </value>
        public bool ReadOnly
        {
            get
            {
                return this.ParameterDataManager.ReadOnly;
            }

            set
            {
                this.ParameterDataManager.ReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        bool IScriptParameter.IsValid
        {
            // Scripts read and set a validity flag kept apart from the read-only IsValid of the
            // public interface.
            get
            {
                return this.ParameterDataManager.IsValidScript;
            }

            set
            {
                this.ParameterDataManager.IsValidScript = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [parameter enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [parameter enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled
        {
            get
            {
                return this.ParameterDataManager.Enabled;
            }

            set
            {
                this.ParameterDataManager.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [parameter hidden].
        /// </summary>
        /// <value>
        /// <c>true</c> if [parameter hidden]; otherwise, <c>false</c>.
        /// </value>
        public bool Hidden
        {
            get
            {
                return this.ParameterDataManager.Hidden;
            }

            set
            {
                this.ParameterDataManager.Hidden = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is use display scale.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is use display scale; otherwise, <c>false</c>.
        /// </value>
        public bool UseDisplayScale
        {
            get
            {
                return this.ParameterDataManager.UseDisplayScale;
            }

            set
            {
                this.ParameterDataManager.UseDisplayScale = value;
            }
        }

        #endregion

        #region Properties        

        /// <summary>
        /// Gets or sets the parameter data manager.
        /// </summary>
        /// <value>
        /// The parameter data manager.
        /// </value>
        internal IParameterDataManager ParameterDataManager { get; set; }

        #endregion

        #region Public Methods        

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The index is the parameter's identity, also used by Equals and CompareTo.
            return this.Index;
        }

        /// <summary>
        /// Applies the units factor.
        /// </summary>
        /// <param name="factor">
        /// The factor.
        /// </param>
        public void ApplyUnitsFactor(double factor)
        {
            this.ParameterDataManager.ApplyUnitsFactor(factor);
        }

        /// <summary>
        /// Compares the instance with another object.
        /// </summary>
        /// <param name="obj">
        /// An object to compare with this instance.
        /// </param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the comparands:  Less than zero
        ///   Less than zero This instance is less than <paramref name="obj"/>.  Zero This instance is equal to <paramref name="obj"/>.  Greater than zero This instance is greater than <paramref name="obj"/>.
        /// </returns>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="obj"/> is not the same type as this instance.
        /// </exception>
        public int CompareTo(object obj)
        {
            // Any object that is not a Parameter throws InvalidCastException here, and a null one
            // throws NullReferenceException.
            var other = (Parameter)obj;
            // Ordering is by the index string with culture-sensitive comparison.
            return this.Index.CompareTo(other.Index);
        }

        /// <summary>
        /// Clones the this instance
        /// </summary>
        /// <returns>A new cloned instance</returns>
        public Parameter Clone()
        {
            // The clone is a new Parameter for the same device, so it gets a fresh data manager
            // from the factory.
            var p = new Parameter(this.Device);
            // Validation rules are turned off first so that the copies below are not rejected or
            // changed while Min, Max and Value are set out of order.
            p.ParameterDataManager.ExecuteValidationRules = false;
            // Widening Max and Min first keeps the range able to hold the copied values, whatever
            // defaults the new data manager starts with.
            p.ParameterDataManager.Max = Math.Max(this.ParameterDataManager.Max, p.ParameterDataManager.Max);
            p.ParameterDataManager.Min = Math.Min(this.ParameterDataManager.Min, p.ParameterDataManager.Min);
            p.ParameterDataManager.Address = this.ParameterDataManager.Address;
            // Collections and references such as Address, Roles and Category are assigned, not
            // copied, so the clone shares those objects with the original.
            p.ParameterDataManager.AffectedParameters = this.ParameterDataManager.AffectedParameters;
            p.ParameterDataManager.CalledParameters = this.ParameterDataManager.CalledParameters;
            p.ParameterDataManager.Category = this.ParameterDataManager.Category;
            p.ParameterDataManager.CategoryId = this.ParameterDataManager.CategoryId;
            p.ParameterDataManager.ConnectReadOnly = this.ParameterDataManager.ConnectReadOnly;
            p.ParameterDataManager.Control = this.ParameterDataManager.Control;
            p.ParameterDataManager.Precision = this.ParameterDataManager.Precision;
            p.ParameterDataManager.CurrentValue = this.ParameterDataManager.CurrentValue;
            p.ParameterDataManager.Default = this.ParameterDataManager.Default;
            p.ParameterDataManager.DependentParameters = this.ParameterDataManager.DependentParameters;
            p.ParameterDataManager.DownloadOrder = this.ParameterDataManager.DownloadOrder;
            // The drive value is not carried over; NaN marks it as not yet read for the clone.
            p.ParameterDataManager.DriveValue = double.NaN;
            p.ParameterDataManager.Enabled = this.ParameterDataManager.Enabled;
            p.ParameterDataManager.Graph = this.ParameterDataManager.Graph;
            p.ParameterDataManager.HasSpecialVariation = this.ParameterDataManager.HasSpecialVariation;
            p.ParameterDataManager.HelpId = this.ParameterDataManager.HelpId;
            p.ParameterDataManager.Hidden = this.ParameterDataManager.Hidden;
            p.ParameterDataManager.Id = this.ParameterDataManager.Id;
            p.ParameterDataManager.Index = this.ParameterDataManager.Index;
            p.ParameterDataManager.IsUserOnly = this.ParameterDataManager.IsUserOnly;
            p.ParameterDataManager.IsValid = this.ParameterDataManager.IsValid;
            p.ParameterDataManager.IsValidScript = this.ParameterDataManager.IsValidScript;
            p.ParameterDataManager.Mask = this.ParameterDataManager.Mask;
            p.ParameterDataManager.Value = this.ParameterDataManager.Value;
            // Max and Min are set again to the exact source values once the other fields are in
            // place.
            p.ParameterDataManager.Max = this.ParameterDataManager.Max;
            p.ParameterDataManager.Min = this.ParameterDataManager.Min;
            p.ParameterDataManager.MonitorOnly = this.ParameterDataManager.MonitorOnly;
            p.ParameterDataManager.MoreInfo = this.ParameterDataManager.MoreInfo;
            p.ParameterDataManager.NeedsRestart = this.ParameterDataManager.NeedsRestart;
            p.ParameterDataManager.NotReset = this.ParameterDataManager.NotReset;
            p.ParameterDataManager.OldValue = this.ParameterDataManager.OldValue;
            p.ParameterDataManager.ReadOnly = this.ParameterDataManager.ReadOnly;            
            p.ParameterDataManager.Reserved = this.ParameterDataManager.Reserved;
            p.ParameterDataManager.Roles = this.ParameterDataManager.Roles;
            p.ParameterDataManager.Script = this.ParameterDataManager.Script;            
            p.ParameterDataManager.Unit = this.ParameterDataManager.Unit;
            p.ParameterDataManager.UnitType = this.ParameterDataManager.UnitType;
            p.ParameterDataManager.UseDisplayScale = this.ParameterDataManager.UseDisplayScale;
            p.ParameterDataManager.ShortDescription = this.ParameterDataManager.ShortDescription;
            return p;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var p = obj as Parameter;
            if (p == null)
            {
                return false;
            }

            // Equality looks at the index alone, as does GetHashCode.
            return p.Index.Equals(this.Index);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // A null Index throws here.
            return this.Index.GetHashCode();
        }
        #endregion                       
    }
}
