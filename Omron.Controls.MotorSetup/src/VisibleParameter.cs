namespace Omron.Controls.MotorSetup
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Omron.Common.DataModel;

    /// <summary>
    /// ICAParameter instance which will been shown in the PE,
    /// it wraps another ICAParameter, mostly to hide the
    /// IsHidden value so that it is always visible
    /// </summary>
    public class VisibleParameter : ICAParameter
    {
        /// <summary>
        /// Every member except IsVisible forwards to this wrapped instance, so reads and writes go
        /// straight through to the underlying parameter and its device state.
        /// </summary>
        private ICAParameter internalParameter;

        /// <summary>
        /// Initializes a new instance of the VisibleParameter class.
        /// </summary>
        /// <param name="baseParameter">The ICAParameter to wrap</param>
        public VisibleParameter(ICAParameter baseParameter)
        {
            // No null check is made here; a null base parameter only fails later, on the first
            // forwarded member access.
            this.internalParameter = baseParameter;
        }

        /// <summary>
        /// Gets the ICADevice to which this parameter belongs
        /// </summary>
        public ICADevice Device
        {
            get
            {
                return this.internalParameter.Device;
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterType"/> of this parameter
        /// </summary>
        public ParameterType Type
        {
            get
            {
                return this.internalParameter.Type;
            }
        }

        /// <summary>
        /// Gets the parameter index/number as written on the device
        /// </summary>
        public string Index
        {
            get
            {
                return this.internalParameter.Index;
            }
        }

        /// <summary>
        /// Gets the ModBus/CIP address of this parameter
        /// </summary>
        public ICAAddress Address
        {
            get
            {
                return this.internalParameter.Address;
            }
        }

        /// <summary>
        /// Gets the default value of this parameter
        /// </summary>
        public double DefaultValue
        {
            get
            {
                return this.internalParameter.DefaultValue;
            }
        }

        /// <summary>
        /// Gets or sets the current value of this parameter
        /// </summary>
        public double CurrentValue
        {
            get
            {
                return this.internalParameter.CurrentValue;
            }

            // The write lands on the wrapped parameter, so any change notification or validation
            // it does still applies when edited through this wrapper.
            set
            {
                this.internalParameter.CurrentValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the value currently stored on the device.
        /// This parameter should not be used for any other purpose
        /// than for downloading and uploading parameters.
        /// Typically it contains the value from the last upload operation,
        /// or an undefined/unknown value if no upload or download has taken
        /// place since the parameter was loaded.
        /// </summary>
        public double DriveValue
        {
            get
            {
                return this.internalParameter.DriveValue;
            }

            // Upload and download operations update this value on the wrapped parameter, not on
            // the wrapper.
            set
            {
                this.internalParameter.DriveValue = value;
            }
        }

        /// <summary>
        /// Gets the minimum value of this parameter
        /// </summary>
        public double Minimum
        {
            get
            {
                return this.internalParameter.Minimum;
            }
        }

        /// <summary>
        /// Gets the maximum value of this parameter
        /// </summary>
        public double Maximum
        {
            get
            {
                return this.internalParameter.Maximum;
            }
        }

        /// <summary>
        /// Gets the precision (in number of digits after the floating point) of this parameter
        /// </summary>
        public int Precision
        {
            get
            {
                return this.internalParameter.Precision;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the parameter should be hidden in the UI
        /// </summary>
        public bool IsHidden
        {
            // This still reports the wrapped flag; only IsVisible is overridden, so callers
            // filtering on IsHidden keep their old behaviour.
            get
            {
                return this.internalParameter.IsHidden;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the parameter should be shown in the UI
        /// </summary>
        public bool IsVisible
        {
            // Always true regardless of the wrapped parameter, which is what lets hidden or
            // non-editable parameters appear in the editor grid.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter can be edited in the UI
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return this.internalParameter.IsEditable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter can be downloaded to the device
        /// </summary>
        public bool IsDownloadable
        {
            get
            {
                return this.internalParameter.IsDownloadable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter can be uploaded from the device
        /// </summary>
        public bool IsUploadable
        {
            get
            {
                return this.internalParameter.IsUploadable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current value of this parameter is valid
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.internalParameter.IsValid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter is for user only
        /// (e.g. it cannot be modified from the Factory menu in the drive)
        /// </summary>
        public bool IsUserOnly
        {
            get
            {
                return this.internalParameter.IsUserOnly;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter requires the device to be restarted
        /// in order to take effect.
        /// </summary>
        public bool NeedsRestart
        {
            get
            {
                return this.internalParameter.NeedsRestart;
            }
        }

        /// <summary>
        /// Gets the category of this parameter
        /// </summary>
        public ICACategory Category
        {
            get
            {
                return this.internalParameter.Category;
            }
        }

        /// <summary>
        /// Gets the optional <see cref="ICAGraph"/> for this parameter
        /// </summary>
        public ICAGraph Graph
        {
            get
            {
                return this.internalParameter.Graph;
            }
        }

        /// <summary>
        /// Gets more detailed information about this parameter
        /// </summary>
        public string MoreInfo
        {
            get
            {
                return this.internalParameter.MoreInfo;
            }
        }

        /// <summary>
        /// Gets a short description of the parameter.
        /// This is typically the name shown in the UI.
        /// </summary>
        public string ShortDescription
        {
            get
            {
                return this.internalParameter.ShortDescription;
            }
        }

        /// <summary>
        /// Gets a longer description of the parameter.
        /// This may be a longer explanation of the ShortDescription.
        /// </summary>
        public string LongDescription
        {
            get
            {
                return this.internalParameter.LongDescription;
            }
        }

        /// <summary>
        /// Gets an optional collection of options for this parameter.
        /// This will always contain at least one option,
        /// but is typically used for parameters that have only a few
        /// valid values. For example a parameter for resolution settings
        /// may never need to contain more than 8 values.
        /// </summary>
        public ICollection<ICAOption> Options
        {
            get
            {
                return this.internalParameter.Options;
            }
        }

        /// <summary>
        /// Gets the unit used on the value of this parameter
        /// </summary>
        public string Unit
        {
            get
            {
                return this.internalParameter.Unit;
            }
        }

        /// <summary>
        /// Gets any roles defines in the parameter
        /// </summary>
        public ICollection<string> Roles
        {
            get
            {
                return this.internalParameter.Roles;
            }
        }

        /// <summary>
        /// Determines whether two extended parameter instances are equal
        /// </summary>
        /// <param name="obj">The extended parameter to compare with.</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Only other VisibleParameter instances can compare equal; a bare ICAParameter with
            // the same index is never equal to its wrapper.
            VisibleParameter extParam = obj as VisibleParameter;
            if (extParam == null)
            {
                return false;
            }

            // Equality looks at Index alone, so two wrappers around different parameters that
            // share an index are equal. A null Index on this side throws here.
            return extParam.Index.Equals(this.Index);
        }

        /// <summary>
        /// Gets the hash code of this extended parameter
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // The hash also mixes in ShortDescription, which is stricter than Equals; it stays
            // consistent only while equal indices also carry equal descriptions. A null Index or
            // ShortDescription throws.
            return this.Index.GetHashCode() ^ this.ShortDescription.GetHashCode();
        }

        /// <summary>
        /// Gets a textual representation of this extended parameter
        /// </summary>
        /// <returns>Textual representation</returns>
        public override string ToString()
        {
            // Invariant culture keeps the decimal separator of CurrentValue the same on every
            // machine locale.
            return string.Format(CultureInfo.InvariantCulture, "Visible parameter: {0} {1} {2}", this.Index, this.ShortDescription, this.CurrentValue);
        }
    }
}
