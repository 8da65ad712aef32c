namespace Omron.Drives.Scripting
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines the abstraction of a parameter when applying the parameter validation rules
    /// loaded from a parameter script.
    /// </summary>
    public interface IScriptParameter
    {
        /// <summary>
        /// Gets the CIP selector for this parameter.
        /// </summary>
        string Index { get; }

        /// <summary>
        /// Gets the list of parameters affected by this parameter.
        /// </summary>
        ICollection<string> AffectedParameters { get; }

        /// <summary>
        /// Gets the list of parameters this parameter depends upon.
        /// </summary>
        ICollection<string> DependentParameters { get; }

        /// <summary>
        /// Gets the list of parameters this parameters validation script calls.
        /// </summary>
        ICollection<string> CalledParameters { get; }

        /// <summary>
        /// Gets or sets the script to validate this parameter.
        /// </summary>
        string Script { get; set; }

        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// Gets or sets the original value of this parameter.
        /// </summary>
        double OldValue { get; set; }

        /// <summary>
        /// Gets or sets the signal name in the drive for which this parameter
        /// modifies.
        /// </summary>
        string Signal { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the parameter.
        /// </summary>
        double Min { get; set; }

        /// <summary>
        /// Gets or sets the maxium value of the parameter.
        /// </summary>
        double Max { get; set; }

        /// <summary>
        /// Gets or sets the directive for floating point precision.
        /// </summary>
        double Precision { get; set; }

        /// <summary>
        /// Gets or sets the default value for the parameter.
        /// </summary>
        double Default { get; set; }

        /// <summary>
        /// Gets or sets the display units ID.
        /// </summary>
        int UnitsID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is read only.
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is valid or not.
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is enabled or not.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this parameter is hidden.
        /// </summary>
        bool Hidden { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the display scale
        /// for min, max and value. If a parameter has already used the ApplyUnitsFactor
        /// method to scale the Min, Max and Value this field needs to be false.
        /// </summary>
        bool UseDisplayScale { get; set; }

        /// <summary>
        /// Applies the given unit to the value property of this Parameter.
        /// </summary>
        /// <param name="factor">The unit factor to apply to the value property i.e. Multiplier = DisplayValue * UnitsFactor.</param>
        void ApplyUnitsFactor(double factor);
    }
}
