namespace Omron.Common.DataModel
{
    /// <summary>
    /// Provides a way to retrieve parameter display values in the proper format according to its type.
    /// </summary>
    public interface ICAFormatProvider
    {
        /// <summary>
        /// Formats the current value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter value in display format.</returns>
        string FormatCurrentValue(ICAParameter parameter);

        /// <summary>
        /// Formats the drive value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter value in display format.</returns>
        string FormatDriveValue(ICAParameter parameter);

        /// <summary>
        /// Formats the default value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter value in display format.</returns>
        string FormatDefaultValue(ICAParameter parameter);

        /// <summary>
        /// Formats the minimum.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter minimum in display format.</returns>
        string FormatMinimum(ICAParameter parameter);

        /// <summary>
        /// Formats the maximum.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter maximum in display format.</returns>
        string FormatMaximum(ICAParameter parameter);

        /// <summary>
        /// Formats the address.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter address in display format.</returns>
        string FormatAddress(ICAParameter parameter);

        /// <summary>
        /// Formats the option.
        /// </summary>
        /// <param name="optionArgument">The option.</param>
        /// <returns>The option display format.</returns>
        string FormatOption(ICAOption optionArgument);
    }
}
