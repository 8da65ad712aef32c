/*
 * A one-way WPF converter that maps a subroutine flag to an icon, giving the subroutine image for
 * true and the task image for false.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  using System;
  using System.Windows.Data;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;

  [ValueConversion(typeof(bool), typeof(ImageSource))]
  public class ImageTemplateFlowchartEditorConverter : IValueConverter
  {
    #region [ IValueConverter Members ]

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      Uri resourceUri = null;

      // IsSubroutine true is a sub-routine, false is a program
      if ((bool)value == true)
      {
        resourceUri = new Uri("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/NewSub.png", UriKind.RelativeOrAbsolute);
      }
      else
      {
        resourceUri = new Uri("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/NewTask.png", UriKind.RelativeOrAbsolute);
      }

      // A new BitmapImage is built on each call from the pack URI into this assembly's resources.
      return new BitmapImage(resourceUri);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Only display is supported; converting back throws.
      throw new NotSupportedException();
    }

    #endregion [ IValueConverter Members ]
  }
}
