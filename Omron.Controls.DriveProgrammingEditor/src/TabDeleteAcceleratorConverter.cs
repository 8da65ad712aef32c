/*
 * A one-way WPF converter that turns null into an empty string and adds a leading underscore to
 * any text that contains one.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  using System;
  using System.Windows.Data;

  [ValueConversion(typeof(string), typeof(string))]
  public class TabDeleteAcceleratorConverter : IValueConverter
  {
    #region [ IValueConverter Members ]

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null)
      {
        return string.Empty;
      }
      string convertValue = (string)value;
      // For example Sub_1 becomes _Sub_1, while Sub1 is returned unchanged.
      if (convertValue.IndexOf("_") > -1)
      {
        return "_" + convertValue;
      }
      return convertValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }

    #endregion [ IValueConverter Members ]
  }
}
