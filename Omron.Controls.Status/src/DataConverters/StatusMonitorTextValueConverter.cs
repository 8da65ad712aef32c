namespace Omron.Controls.Status.DataConverters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Value converter class that converts a string value for displaying a monitor parameter.
    /// </summary>
    [ValueConversion(typeof(ICAMonitorProperty), typeof(FrameworkElement))]
    public class StatusMonitorTextValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Indicates that the status value could not be found.
        /// </summary>
        private const string NotFoundValue = " --- ";

        /// <summary>
        /// Indicates the control type is the encoder ID
        /// </summary>
        private const string EncoderID = "ENC_ID";
        
        /// <summary>
        /// Combines the parameter format information about the signal and the signal state
        /// into a TextBlock for display.
        /// </summary>
        /// <param name="values">The parameter format (0), the value (1), the index (2) and the unit option (3) of the signal.</param>
        /// <param name="targetType">The target type to convert (int, string, or other).</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">The culture for the conversion.</param>
        /// <returns>An element showing the signal (based on parameter information).</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing or wrongly typed format shows the plain " --- " string rather than a
            // TextBlock.
            if (!(values[0] is ParameterFormat))
            {
                return NotFoundValue;
            }

            ParameterFormat paramFormat = (ParameterFormat)values[0];

            switch (paramFormat)
            {
                case ParameterFormat.Hex:
                case ParameterFormat.HighLow:
                case ParameterFormat.EngineeringHex:
                    {
                        FrameworkElement toReturn = null;
                        // Text formats need both value and index, because the index decides
                        // whether Hex formatting treats the value as an encoder ID.
                        if (values[1] == null || values[2] == null)
                        {
                            toReturn = new TextBlock();
                            (toReturn as TextBlock).Text = NotFoundValue;
                            return toReturn;
                        }

                        // A null unit option becomes an empty string, which the formatting methods
                        // read as "no unit".
                        string option = string.Empty;
                        if (values[3] != null)
                        {
                            option = values[3].ToString();
                        }

                        toReturn = this.CreateTextBlock(paramFormat, values[1], values[2], option);

                        return toReturn;
                    }

                // Indicator formats go to an ellipse whether or not the value is present, and the
                // ellipse builder handles a null value itself.
                case ParameterFormat.Numeric:
                case ParameterFormat.Bit:
                case ParameterFormat.Color:
                case ParameterFormat.MonitoringEnd:
                    return this.CreateElipsis(paramFormat, values[1]);
            }

            // Formats not listed above fall through to a " --- " TextBlock.
            TextBlock returnValue = new TextBlock();
            returnValue.Text = NotFoundValue;

            return returnValue;
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetTypes">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Not Implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creates a TextBlock that contains text based on the format information for a signal.
        /// </summary>
        /// <param name="format">The Parameter Format of a signal.</param>
        /// <param name="value">The value of the Status Monitor Parameter for the signal.</param>
        /// <param name="index">The index element of the Value element.</param>
        /// <param name="option">The unit option for the parameter to be displayed as a string.</param>
        /// <returns>The TextBlock populated with the text based on the display format of the signal.</returns>
        private FrameworkElement CreateTextBlock(ParameterFormat format, object value, object index, string option)
        {
            TextBlock returnValue = new TextBlock();
            returnValue.TextAlignment = TextAlignment.Right;
            returnValue.HorizontalAlignment = HorizontalAlignment.Stretch;
            returnValue.VerticalAlignment = VerticalAlignment.Stretch;

            // A null value would reach the ToInt32 call below, which returns 0 for null, so a null
            // HighLow value would keep " --- " and the other branches could still overwrite it.
            // Convert already returns before this point when the value is null.
            if (value == null)
            {
                returnValue.Text = NotFoundValue;
            }

            bool signalActiveState = false;
            // This conversion is skipped for Hex, which formats the value itself, so a Hex value
            // that is not numeric still reaches its formatting.
            signalActiveState = format != ParameterFormat.Hex && System.Convert.ToInt32(value, CultureInfo.InvariantCulture) == 1;

            switch (format)
            {
                // Hex uses the raw value and unit. EngineeringHex falls to the default branch and
                // shows On/Off.
                case ParameterFormat.Hex:
                    this.FormatNormalParameter(value, index, option, returnValue);
                    break;
                case ParameterFormat.HighLow:
                    if (value != null)
                    {
                        this.FormatHighLowParameter(returnValue, signalActiveState);
                    }

                    break;
                default:
                    this.FormatDefaultParameter(returnValue, signalActiveState);
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Creats a TextBlock with the High / Low text based on a boolean value.
        /// </summary>
        /// <param name="returnValue">The text block to return.</param>
        /// <param name="active">The value that indicates if the signal is high or low.</param>
        private void FormatHighLowParameter(TextBlock returnValue, bool active)
        {
            if (active)
            {
                returnValue.Text = Resources.Controls_Status_StatusControlValueHigh;
            }
            else
            {
                returnValue.Text = Resources.Controls_Status_StatusControlValueLow;
            }
        }

        /// <summary>
        /// Creates a TextBlock with the On / Off text based on a boolean value.
        /// </summary>
        /// <param name="returnValue">The text block to return.</param>
        /// <param name="active">The value that indicates if the signal is on or off.</param>
        private void FormatDefaultParameter(TextBlock returnValue, bool active)
        {
            if (active)
            {
                returnValue.Text = Resources.Controls_Status_StatusControlValueOn;
            }
            else
            {
                returnValue.Text = Resources.Controls_Status_StatusControlValueOff;
            }
        }

        /// <summary>
        /// Formats a TextBlock based on a value and its associated unit.
        /// </summary>
        /// <param name="value">The value to be formatted</param>
        /// <param name="index">The index element of the Value element.</param>
        /// <param name="option">The unit to be formatted.</param>
        /// <param name="returnValue">The text block that will be returned.</param>
        private void FormatNormalParameter(object value, object index, string option, TextBlock returnValue)
        {
            // Encoder IDs are shown as uppercase hex with the unit, for example 255 with unit "ID"
            // gives "FF ID". Without a unit, the text keeps whatever it already held.
            if (index.ToString() == EncoderID)
            {
                if (option != string.Empty)
                {
                    string parameterValue = System.Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString("X", CultureInfo.InvariantCulture);
                    returnValue.Text = parameterValue + " " + option;
                }
            }
            else
            {
                if (option != string.Empty)
                {
                    // The value is concatenated using its own ToString, so no culture formatting
                    // applies here.
                    returnValue.Text = value + " " + option;
                }
                else if (returnValue.Text != NotFoundValue)
                {
                    returnValue.Text = value.ToString();
                }
            }
        }

        /// <summary>
        /// Creates a FrameworkElement that is a colored ellipse based on the format information for a signal.
        /// </summary>
        /// <param name="format">The Parameter Format of a signal.</param>
        /// <param name="value">The value of the Status Monitor Parameter for the signal.</param>
        /// <returns>The colored ellipse, or a TextBlock if the value is missing.</returns>
        private FrameworkElement CreateElipsis(ParameterFormat format, object value)
        {
            // A missing value shows a right-aligned " --- " text instead of a dot, so the cell
            // never stays empty.
            if (value == null)
            {
                TextBlock returnValue = new TextBlock();
                returnValue.Text = NotFoundValue;
                returnValue.TextAlignment = TextAlignment.Right;
                return returnValue;
            }

            bool signalActiveState = false;
            signalActiveState = System.Convert.ToInt32(value, CultureInfo.InvariantCulture) == 1;

            // The dot is a fixed 20 by 20 size, so it does not scale with the cell.
            Ellipse icaSignalEllipse = new Ellipse();
            icaSignalEllipse.Width = 20;
            icaSignalEllipse.Height = 20;
            // Each format has its own hue. The inactive shade is roughly half the active
            // intensity, for example Bit uses 0,255,0 when on and 0,128,0 when off. A format not
            // listed leaves the ellipse unfilled.
            switch (format)
            {
                case ParameterFormat.MonitoringEnd:
                    if (signalActiveState)
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(0, 0, 255));
                    }
                    else
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(0, 0, 128));
                    }

                    break;
                case ParameterFormat.Bit:
                    if (signalActiveState)
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(0, 255, 0));
                    }
                    else
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(0, 128, 0));
                    }

                    break;
                case ParameterFormat.Color:
                    if (signalActiveState)
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(255, 128, 0));
                    }
                    else
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(128, 64, 0));
                    }

                    break;
                case ParameterFormat.Numeric:
                    if (signalActiveState)
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    else
                    {
                        icaSignalEllipse.Fill = new SolidColorBrush(Color.FromRgb(128, 0, 0));
                    }

                    break;
            }

            return icaSignalEllipse;
        }
    }
}
