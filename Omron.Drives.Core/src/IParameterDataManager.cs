namespace Omron.Drives.Core
{
#region Using Directives

using System.Collections.Generic;
using Omron.Common.DataModel;

#endregion Using Directives

    /// <summary>
    /// The data of a parameter.
    /// </summary>
    public interface IParameterDataManager
    {
        /// <summary>
        /// Gets the device.
        /// </summary>
        ICADevice Device { get; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is hidden.
        /// </summary>
        bool Hidden { get; set; }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        ParameterFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the download order.
        /// </summary>
        int DownloadOrder { get; set; }

        /// <summary>
        /// Gets or sets the unit type.
        /// </summary>
        int UnitType { get; set; }

        /// <summary>
        /// Gets or sets the units id.
        /// </summary>
        int UnitsId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is read only.
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the display scale is used.
        /// </summary>
        bool UseDisplayScale { get; set; }

        /// <summary>
        /// Gets or sets the script.
        /// </summary>
        string Script { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is not reset.
        /// </summary>
        bool NotReset { get; set; }

        /// <summary>
        /// Gets or sets the variation context.
        /// </summary>
        string VariationContext { get; set; }

        /// <summary>
        /// Gets or sets the option id.
        /// </summary>
        int OptionId { get; set; }

        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        int CategoryId { get; set; }

        /// <summary>
        /// Gets or sets the subcategory id.
        /// </summary>
        int SubcategoryId { get; set; }

        /// <summary>
        /// Gets or sets the help id.
        /// </summary>
        int HelpId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is only a monitor.
        /// </summary>
        bool MonitorOnly { get; set; }

        /// <summary>
        /// Gets or sets the control.
        /// </summary>
        long Control { get; set; }

        /// <summary>
        /// Gets or sets the mask.
        /// </summary>
        string Mask { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is read only when connected.
        /// </summary>
        bool ConnectReadOnly { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        ParameterType Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter has a special variation.
        /// </summary>
        bool HasSpecialVariation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is reserved.
        /// </summary>
        bool Reserved { get; set; }

        /// <summary>
        /// Gets or sets the affected parameters.
        /// </summary>
        ICollection<string> AffectedParameters { get; set; }

        /// <summary>
        /// Gets or sets the called parameters.
        /// </summary>
        ICollection<string> CalledParameters { get; set; }

        /// <summary>
        /// Gets or sets the dependent parameters.
        /// </summary>
        ICollection<string> DependentParameters { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        string Index { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        ICAAddress Address { get; set; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        double DefaultValue { get; }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        double CurrentValue { get; set; }

        /// <summary>
        /// Gets or sets the drive value.
        /// </summary>
        double DriveValue { get; set; }

        /// <summary>
        /// Gets the minimum.
        /// </summary>
        double Minimum { get; }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        double Maximum { get; }

        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        int Precision { get; set; }

        /// <summary>
        /// Gets a value indicating whether the parameter is visible.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Gets a value indicating whether the parameter is editable.
        /// </summary>
        bool IsEditable { get; }

        /// <summary>
        /// Gets a value indicating whether the parameter is downloadable.
        /// </summary>
        bool IsDownloadable { get; }

        /// <summary>
        /// Gets a value indicating whether the parameter is uploadable.
        /// </summary>
        bool IsUploadable { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is user only.
        /// </summary>
        bool IsUserOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter needs a restart.
        /// </summary>
        bool NeedsRestart { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        ICACategory Category { get; set; }

        /// <summary>
        /// Gets or sets the graph.
        /// </summary>
        ICAGraph Graph { get; set; }

        /// <summary>
        /// Gets or sets the more info text.
        /// </summary>
        string MoreInfo { get; set; }

        /// <summary>
        /// Gets or sets the short description.
        /// </summary>
        string ShortDescription { get; set; }

        /// <summary>
        /// Gets the long description.
        /// </summary>
        string LongDescription { get; }

        /// <summary>
        /// Gets the options.
        /// </summary>
        ICollection<ICAOption> Options { get; }

        /// <summary>
        /// Gets or sets the signal.
        /// </summary>
        string Signal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is valid.
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the script is valid.
        /// </summary>
        bool IsValidScript { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// Gets or sets the old value.
        /// </summary>
        double OldValue { get; set; }

        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        double Min { get; set; }

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        double Max { get; set; }

        /// <summary>
        /// Gets or sets the script precision.
        /// </summary>
        double PrecisionScript { get; set; }

        /// <summary>
        /// Gets or sets the default.
        /// </summary>
        double Default { get; set; }

        /// <summary>
        /// Gets or sets the script units id.
        /// </summary>
        int UnitsIDScript { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        string Unit { get; set; }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        ICollection<string> Roles { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the validation rules are executed.
        /// </summary>
        bool ExecuteValidationRules { get; set; }

        /// <summary>
        /// Applies the units factor.
        /// </summary>
        /// <param name="factor">The factor.</param>
        void ApplyUnitsFactor(double factor);

        /// <summary>
        /// Sets the access level.
        /// </summary>
        /// <param name="accesslevel">The access level.</param>
        /// <param name="control">The control.</param>
        void SetAccessLevel(string accesslevel, int control);

        /// <summary>
        /// Sets the roles.
        /// </summary>
        /// <param name="parameterrole">The parameter role.</param>
        /// <returns>The roles.</returns>
        ICollection<string> SetRoles(string parameterrole);

        /// <summary>
        /// Sets the parameter value.
        /// </summary>
        /// <param name="newvalue">The new value.</param>
        /// <param name="validationrule">True to execute the validation rule.</param>
        /// <param name="checkrange">True to check the range.</param>
        /// <returns>True if the value has been set.</returns>
        bool SetParameterValue(double newvalue, bool validationrule, bool checkrange);

        /// <summary>
        /// Sets the default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="control">The control.</param>
        void SetDefaultValue(double defaultValue, int control);

        /// <summary>
        /// Gets the parameter type.
        /// </summary>
        /// <returns>The parameter type.</returns>
        ParameterType GetParameterType();

        /// <summary>
        /// Sets the address.
        /// </summary>
        /// <param name="hexaddress">The hexadecimal address.</param>
        /// <param name="devicenetaddress">The DeviceNet address.</param>
        /// <param name="mask">The mask.</param>
        /// <returns>The address.</returns>
        ICAAddress SetAddress(string hexaddress, string devicenetaddress, string mask);

        /// <summary>
        /// Sets the range value.
        /// </summary>
        /// <param name="maximum">The maximum.</param>
        /// <param name="minimum">The minimum.</param>
        void SetRangeValue(double maximum, double minimum);

        /// <summary>
        /// Sets the graph.
        /// </summary>
        /// <param name="graphcode">The graph code.</param>
        /// <returns>The graph.</returns>
        ICAGraph SetGraph(int graphcode);

        /// <summary>
        /// Sets the options.
        /// </summary>
        void SetOptions();

        /// <summary>
        /// Gets the precise value.
        /// </summary>
        /// <returns>The precise value.</returns>
        double GetPreciseValue();
    }
}
