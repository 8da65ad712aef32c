namespace Omron.Controls.MotorSetup.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using Omron.Common.DataModel;

    /// <summary>
    /// Defines an AfinityMotorConverter as a ValueConverter
    /// </summary>
    [ValueConversion(typeof(MotorAvailability), typeof(Brush))]
    public class AfinityMotorConverter : IValueConverter
    {
        /// <summary>
        /// Convert method.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-MotorAvailability value makes this cast throw, so the binding source
            // must always supply this enum.
            var availability = (MotorAvailability)value;
            switch (availability)
            {
                case MotorAvailability.NotAvailable:
                    // A new brush is made on every call, so each binding gets its own unfrozen
                    // instance.
                    return new SolidColorBrush(Colors.Red);
                case MotorAvailability.Available:
                    return new SolidColorBrush(Colors.Lime);
                case MotorAvailability.OriginalMotor:
                    return new SolidColorBrush(Colors.Orange);
                // Any unlisted availability is drawn transparent, hiding the indicator rather than
                // failing.
                default:
                    return new SolidColorBrush(Colors.Transparent);
            }
        }

        /// <summary>
        /// This is not supported as we are only using this one-way binding.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotSupportedException">Thrown if this method is called</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way; a TwoWay binding reaching this throws
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
