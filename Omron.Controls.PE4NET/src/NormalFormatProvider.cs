using System;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.PE4NET
{
    /// <summary>
    /// Provides basic formatting for common CA Object.
    /// </summary>
    public class NormalFormatProvider : ICAFormatProvider
    {
        /// <summary>
        /// The value if empty.
        /// </summary>
        private const string ValueEmptry = "---";

        /// <summary>
        /// The log.
        /// </summary>
        private ICALogger logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalFormatProvider" /> class.
        /// </summary>
        public NormalFormatProvider(ICALogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Formats the option.
        /// </summary>
        /// <param name="optionArgument">The opton argument.</param>
        /// <returns>The formatted optons</returns>
        public string FormatOption(ICAOption optionArgument)
        {
            // Validation
            if (optionArgument == null)
            {
                // Typically the BoundOption will be null if the users has 
                // display text and no option selected
                throw new ArgumentNullException("optionArgument", "FormatOption option cannot be null.");
            }

            return optionArgument.ToString();
        }

        #region Public

        /// <summary>
        /// Format current value of the specified parameter.
        /// </summary>
        /// <param name="parameter">Parameter to look at (current value).
        /// </param>
        /// <returns>Formatted value for this parameter's current value.
        /// </returns>
        public string FormatCurrentValue(ICAParameter parameter)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            return this.FormatValue(parameter, parameter.CurrentValue);
        }

        /// <summary>
        /// Format drive value of the specified parameter.
        /// </summary>
        /// <param name="parameter">Parameter to look at (drive value).
        /// </param>
        /// <returns>Formatted value for this parameter's drive value.
        /// </returns>
        public string FormatDriveValue(ICAParameter parameter)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            return this.FormatValue(parameter, parameter.DriveValue);
        }

        /// <summary>
        /// Format default value of the specified parameter.
        /// </summary>
        /// <param name="parameter">parameter to look at (drive default value).
        /// </param>
        /// <returns>Formatted value for this parameter's default value.
        /// </returns>
        public string FormatDefaultValue(ICAParameter parameter)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            string value = string.Empty;
            if (parameter.IsUserOnly)
            {
                // Try to display option:text
                ICAOption option = FindOption(parameter, (int)parameter.DefaultValue);
                // When the default matches an option, only the option's text is shown; otherwise
                // the value is cast to int and shown as bare uppercase hex with no unit or
                // padding, so a default of 26 shows as "1A".
                value = (option != null)
                    ? FormatUserOnlyOption(option)
                    : ((int)parameter.DefaultValue).ToString("X", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // Non-option values go through Format, which appends a trailing space, so callers
                // can add the unit after it; a NaN or infinite default becomes "---".
                value = Format(parameter.DefaultValue, parameter.Precision, parameter.Unit, parameter.Unit == "Hex" || parameter.Unit == CAParameter.JapaneseHexString);
            }

            return value;
        }

        /// <summary>
        /// Format minimum value of the specified parameter.
        /// </summary>
        /// <param name="parameter">parameter to look at (drive minimum value).
        /// </param>
        /// <returns>Formatted value for this parameter's minimum value.
        /// </returns>
        public string FormatMinimum(ICAParameter parameter)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            string value = string.Empty;
            if (parameter.IsUserOnly)
            {
                // Try to display option:text
                ICAOption option = FindOption(parameter, (int)parameter.Minimum);
                // The minimum is formatted like the default: option text if one matches, otherwise
                // bare hex of the value truncated to int.
                value = (option != null)
                    ? FormatUserOnlyOption(option)
                    : ((int)parameter.Minimum).ToString("X", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // No unit here by design
                value = Format(parameter.Minimum, parameter.Precision, string.Empty, parameter.Unit == "Hex" || parameter.Unit == CAParameter.JapaneseHexString);
            }

            return value;
        }

        /// <summary>
        /// Format max value of the specified parameter.
        /// </summary>
        /// <param name="parameter">parameter to look at (drive max value).
        /// </param>
        /// <returns>Formatted value for this parameter's maximum value.
        /// </returns>
        public string FormatMaximum(ICAParameter parameter)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            string value = string.Empty;
            if (parameter.IsUserOnly)
            {
                // Try to display option:text
                ICAOption option = FindOption(parameter, (int)parameter.Maximum);
                // The maximum is formatted like the default, and unlike the minimum its non-option
                // path passes the unit on.
                value = (option != null)
                    ? FormatUserOnlyOption(option)
                    : ((int)parameter.Maximum).ToString("X", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                value = Format(parameter.Maximum, parameter.Precision, parameter.Unit, parameter.Unit == "Hex" || parameter.Unit == CAParameter.JapaneseHexString);
            }

            return value;
        }

        /// <summary>
        /// Formats the address.
        /// </summary>
        /// <param name="parameter">parameter to format.
        /// </param>
        /// <returns>Formatted value for this parameter's address.
        /// </returns>
        public string FormatAddress(ICAParameter parameter)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            return parameter.Address.HexAddress;
        }

        #endregion

        #region Private

        /// <summary>
        /// Finds the  option.
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="value">The value.</param>
        /// <returns>The found option</returns>
        private static ICAOption FindOption(ICAParameter parameter, int value)
        {
            // Validation
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // The first option whose value matches wins, so with duplicate values a later option
            // is never returned. An empty option list returns null.
            foreach (ICAOption option in parameter.Options)
            {
                if (option.Value == value)
                {
                    return option;
                }
            }

            return null;
        }

        /// <summary>
        /// Format a double into a string.
        /// </summary>
        /// <param name="value"> double </param>
        /// <param name="prec">int prec </param>
        /// <param name="unit">s string unit </param>
        /// <param name="hex">bool hex </param>
        /// <returns> string </returns>
        private static string Format(double value, int prec, string unit, bool hex)
        {
            // NaN or infinity cannot be shown as a number, so "---" stands in for both.
            if (double.IsNaN(value) | double.IsInfinity(value))
            {
                return ValueEmptry;
            }

            if (hex)
            {
                // Hex splits by sign: a non-negative value is cast to uint so values above
                // int.MaxValue still fit, while a negative value goes through int and shows as
                // two's complement, so -1 with precision 4 gives "FFFFFFFF". The precision is a
                // minimum digit count, so 10 with precision 4 gives "000A". A fractional part is
                // truncated.
                return ((value >= 0) 
                    ? ((uint)value).ToString("X" + prec, System.Globalization.CultureInfo.InvariantCulture)
                    : ((int)value).ToString("X" + prec, System.Globalization.CultureInfo.InvariantCulture))
                    + " ";
            }
            else
            {
                // Decimal output uses the current culture, so the separator follows the user's
                // locale, while hex always uses the invariant culture. With precision 2, 3.14159
                // gives "3.14 " in an English locale.
                return value.ToString("F" + prec, System.Globalization.CultureInfo.CurrentCulture) + " ";
            }
        }

        /// <summary>
        /// Format the givin value.
        /// </summary>
        /// <param name="par">The parameter to format.</param>
        /// <param name="value">Value to format</param>
        /// <returns>
        /// Formatted value for given parameter and value.
        /// </returns>
        private string FormatValue(ICAParameter par, double value)
        {
            // Validation
            if (par == null)
            {
                throw new ArgumentNullException("par");
            }

            // Any parameter with at least one option is shown through its options, even when the
            // value matches none of them.
            return (par.Options.Count > 0) ? this.FormatOption(par, value) : Format(value, par.Precision, par.Unit, par.Unit == "Hex" || par.Unit == CAParameter.JapaneseHexString);
        }

        /// <summary>
        /// format the Option.
        /// </summary>
        /// <param name="par">The parameter.</param>
        /// <param name="option">Option to format.
        /// </param>
        /// <returns>Formatted value for the specified parameter and option.
        /// </returns>
        private string FormatOption(ICAParameter par, double option)
        {
            // Validation
            if (par == null)
            {
                throw new ArgumentNullException("par");
            }

            // Check for nan
            bool isNan = double.IsNaN(option);

            foreach (ICAOption o in par.Options)
            {
                // The value is rounded before matching, so 2.6 matches the option with value 3.
                // Math.Round rounds halves to even here, so 2.5 matches 2.
                if (!isNan && o.Value == (int)Math.Round(option))
                {
                    return FormatOption(o);
                }
            }

            // The "---" fallback applies only to NaN. Any other unmatched value, including
            // infinity, goes to Format, and the trailing ":" matches the "text:value" shape that
            // FormatUserOnlyOption splits on.
            if (!isNan)
            {
                // Didn't find an option so just return the value.
                return Format((int)Math.Round(option), par.Precision, par.Unit, par.Unit == "Hex" || par.Unit == CAParameter.JapaneseHexString) + ":";
            }

            return ValueEmptry;
        }

        /// <summary>
        /// Return only the text portion of the option (no the value).
        /// </summary>
        /// <param name="option">Option to format.
        /// </param>
        /// <returns>Formatted value for the specified option.
        /// </returns>
        private string FormatUserOnlyOption(ICAOption option)
        {
            if (option == null)
            {
                // Typically the BoundOption will be null if the users has display text and no option selected
                throw new ArgumentNullException("option", "FormatUserOnlyOption option cannot be null.");
            }

            string text = option.ToString();
            // The empty marker and the vacant label carry no value suffix, so they are left as
            // they are and not warned about.
            if ((text != ValueEmptry) && (text != Resources.Controls_PE4Net_LabelVacant))
            {
                // Cutting at the last colon keeps any colons inside the text itself; for
                // "Enabled:1" the result is "Enabled".
                int lastIndex = text.LastIndexOf(':');
                // A colon at index 0 also counts as missing, because cutting there would leave
                // nothing.
                if (lastIndex > 0)
                {
                    // Remove the option value by cutting the string after the last colon
                    text = text.Substring(0, lastIndex);
                }
                else
                {
                    // This is expected not to happen with AC Drive data, so log it.
                    logger.LogWarning(typeof(NormalFormatProvider).Name, "Option " + option.ToString() + " does not have a \":\" character.");
                }
            }

            // The trim removes the space left before the colon and any padding in the option text.
            return text.Trim();
        }
        #endregion
    }
}
