namespace Omron.Controls.Status.DataConverters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using Omron.Common.DataModel;

    /// <summary>
    /// Dual value converter class that converts a color value for an input signal.
    /// </summary>
    [ValueConversion(typeof(ParameterFormat), typeof(Brush))]
    public class StatusMonitorColorBackgroundValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Combines the parameter format information about the signal and the signal state
        /// into a color value.
        /// </summary>
        /// <param name="values">The parameter format (0) and the active state of the signal (1).</param>
        /// <param name="targetType">The target type to convert (Brush).</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">The culture for the conversion (Unused).</param>
        /// <returns>A Brush for the color of the signal.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Either binding value may still be unset while the view loads, so a missing value
            // yields a transparent brush instead of an exception.
            if (values[0] == null)
            {
                return new SolidColorBrush(Colors.Transparent);
            }

            if (values[1] == null)
            {
                return new SolidColorBrush(Colors.Transparent);
            }

            bool signalActiveState = false;
            SolidColorBrush colorValue = new SolidColorBrush();
            // Only an integer value of exactly 1 counts as active; 0, 2 or any other number shows
            // the inactive colour.
            signalActiveState = System.Convert.ToInt32(values[1], CultureInfo.InvariantCulture) == 1;

            // The cast throws if values[0] is not a ParameterFormat, since only null is screened
            // above.
            ParameterFormat paramFormat = (ParameterFormat)values[0];

            // Only EngineeringHex signals get a coloured background: red when active, green
            // otherwise. Every other format stays transparent.
            switch (paramFormat)
            {
                case ParameterFormat.EngineeringHex:
                    colorValue.Color = signalActiveState ? Colors.Red : Colors.Green;
                    break;
                default:
                    colorValue.Color = Colors.Transparent;
                    break;
            }

            return colorValue;
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        /// <param name="value">The value to convert back.</param>
        /// <param name="targetTypes">Unused.</param>
        /// <param name="parameter">The Parameter (Unused).</param>
        /// <param name="culture">The culture for the conversion (Unused).</param>
        /// <returns>Not Implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // A null value throws; any other value returns null, so nothing is written back to the
            // sources.
            if (value == null)
            {
                throw new ArgumentNullException("value", "value cannot be null.");
            }

            return null;
        }
    }
}
