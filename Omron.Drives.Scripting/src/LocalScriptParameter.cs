using System.Collections.Generic;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Implements an IScriptParameter interface for use only in a local script instance.
    /// </summary>
    [System.Serializable]
    public class LocalScriptParameter : IScriptParameter
    {
        /// <summary>
        /// Initializes a new instance of the LocalScriptParameter class.
        /// </summary>
        public LocalScriptParameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the LocalScriptParameter class with
        /// a given index.
        /// </summary>
        /// <param name="index">
        /// The CIP identification string for this parameter.
        /// </param>
        public LocalScriptParameter(string index)
        {
            // No null check is made here, so a null index only fails later when the index is
            // converted to a name.
            this.Index = index;
        }

        /// <summary>
        /// Gets or sets the CIP identification string for this parameter.
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// Gets or sets the human readable name for this parameter.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the validation script for this parameter.
        /// </summary>
        public string Script { get; set; }

        /// <summary>
        /// Gets or sets the signal name in the drive for which this parameter
        /// modifies.
        /// </summary>
        public string Signal { get; set; }

        /// <summary>
        /// Gets or set the computed value of this parameter.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets the original value of this parameters before modification.
        /// </summary>
        public double OldValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of this parameter.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets the maximum value for this parameter.
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// Gets or sets the precision for this parameter.
        /// </summary>
        public double Precision { get; set; }

        /// <summary>
        /// Gets or sets the default value for this parameter.
        /// </summary>
        public double Default { get; set; }

        /// <summary>
        /// Gets or sets the display units conversion factor.
        /// </summary>
        public double UnitsFactor { get; set; }

        /// <summary>
        /// Gets or sets the display units ID.
        /// </summary>
        public int UnitsID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is read only.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is valid.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether there was a warning for this parameter.
        /// </summary>
        public bool Warning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or set a value indicating whether this parameter is hidden.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to used the scaled display value for
        /// validation.
        /// </summary>
        public bool UseDisplayScale { get; set; }

        /// <summary>
        /// Gets null.  There are no affected parameters with a LocalScriptParameter.
        /// </summary>
        public ICollection<string> AffectedParameters 
        {
            // Callers must handle null rather than an empty collection from all three dependency
            // lists.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets null.  There are no called parameters with a LocalScriptParameter.
        /// </summary>
        public ICollection<string> CalledParameters 
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets null.  There are no dependent parameters with a LocalScriptParameter.
        /// </summary>
        public ICollection<string> DependentParameters
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the given unit to the value property of this Parameter.
        /// </summary>
        /// <param name="factor">
        /// The unit factor to apply to the value property i.e. 
        /// Multiplier = DisplayValue * UnitsFactor.
        /// </param>
        public void ApplyUnitsFactor(double factor)
        {
            // Value, Default, Min and Max are scaled; OldValue and Precision keep the
            // original units.
            this.Value *= factor;
            this.Min *= factor;
            this.Max *= factor;
            // Each call multiplies again, so calling this twice applies the factor twice; for
            // example, a factor of 10 applied twice turns 1.5 into 150.
            this.Default *= factor;
        }
    }
}
