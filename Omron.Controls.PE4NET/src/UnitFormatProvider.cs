/*
 * Turns parameter values into display text: a parameter with options shows the matching option's
 * text; any other parameter shows a number in hex or fixed-point at the parameter's precision,
 * followed by its unit. NaN and infinite numbers become "---". A NaN with no matching option also
 * becomes "---".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET {
  public class UnitFormatProvider : ICAFormatProvider {
    private const string ValueEmpty = "---";
    #region Fields

    private ICALogger logger;

    #endregion

    #region Methods

    /// <summary>
    /// Initializes a new instance of the <see cref="UnitFormatProvider"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    public UnitFormatProvider(ICALogger logger) {
      this.logger = logger;
    }

    public string FormatOption(ICAOption optionArgument) {
      return optionArgument.ToString();
    }

    public string FormatCurrentValue(ICAParameter parameter) {
      return FormatValue(parameter, parameter.CurrentValue);
    }

    public string FormatDriveValue(ICAParameter parameter) {
      return FormatValue(parameter, parameter.DriveValue);
    }

    public string FormatDefaultValue(ICAParameter parameter) {
      return FormatValue(parameter, parameter.DefaultValue);
    }

    private string FormatValue(ICAParameter parameter, Double value) {
      // Any parameter with options is shown through option text rather than as a plain number.
      if (parameter.Options.Count > 0) {
        return FormatOption(parameter, value);
      }
      // Hex is decided by the exact unit text "Hex" or the Japanese label.
      return Format(value, parameter.Precision, parameter.Unit, parameter.Unit == "Hex" || parameter.Unit == CAParameter.JapaneseHexString);
    }

    private string FormatOption(ICAParameter par, Double option) {
      bool isEmptyValue = Double.IsNaN(option);
      ICollection<ICAOption> options = par.Options;
      // The value is rounded to the nearest integer before matching, so 25.6 selects the option
      // with value 26; an unmatched number is shown as its digits followed by ":".
      int val = (int)Math.Round(option);
      foreach (ICAOption opt in options) {
        if (opt.Value == val) {
          return this.FormatOption(opt);
        }
      }
      if (!isEmptyValue) {
        return Format(val, par.Precision, string.Empty, par.Unit == "Hex" || par.Unit == CAParameter.JapaneseHexString) + ":";
      }
      return ValueEmpty;
    }

    static string Format(double value, int prec, string unit, bool hex) {
      if (Double.IsNaN(value) | Double.IsInfinity(value)) {
        return "---";
      }
      // Negative hex values are formatted as signed int, giving two's-complement digits, and
      // others as uint; precision sets the minimum digit count, so 26 at precision 4 gives "001A"
      // before the unit.
      if (hex) {
        if (Math.Sign(value) < 0) {
          return ((int)value).ToString("X" + prec, CultureInfo.InvariantCulture) + " " + unit;
        } else {
          return ((uint)value).ToString("X" + prec, CultureInfo.InvariantCulture) + " " + unit;
        }
      } else {
        // Decimal output uses the current culture with exactly prec decimals, e.g. 12.5 at
        // precision 2 gives "12.50 Hz" in an English culture.
        return value.ToString("F" + prec, CultureInfo.CurrentCulture) + " " + unit;
      }
    }

    public string FormatMinimum(ICAParameter parameter) {
      return Format(parameter.Minimum, parameter.Precision, string.Empty, parameter.Unit == "Hex" || parameter.Unit == CAParameter.JapaneseHexString);
    }

    public string FormatMaximum(ICAParameter parameter) {
      return Format(parameter.Maximum, parameter.Precision, parameter.Unit, parameter.Unit == "Hex" || parameter.Unit == CAParameter.JapaneseHexString);
    }

    public string FormatAddress(ICAParameter parameter) {
      // Shows the address's own hex text without further formatting.
      return parameter.Address.HexAddress;
    }

    #endregion
  }
}
