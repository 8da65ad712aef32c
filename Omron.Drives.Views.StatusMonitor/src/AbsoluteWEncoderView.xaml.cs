#region using
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Omron.Controls.Status;
#endregion

namespace Omron.Drives.Views.StatusMonitor
{
  /// <summary>
  /// This is the UI control which is not modeless.
  /// It implements IView interface, so can be the document.
  /// </summary>
  public partial class AbsoluteWEncoderView : UserControl, IView, IDeviceListener
  {
    private IContext context;
    
    /// <summary>
    /// constructor
    /// </summary>
    public AbsoluteWEncoderView()
    {
      InitializeComponent();

    }

    #region IView member fields
    public string Id
    {
      get { return "Omron.Drives.Views.AbsoluteEncoderMonitor"; }
    }

    public string Caption
    {
      get { return "Absolute Encoder Monitor"; }
    }

    /// <summary>
    /// StatusView's control is instantiated by XAML.
    /// So initialize the context when creating the view control.
    /// </summary>
    /// <param name="context"></param>
    public void Initialize(IContext context)
    {
      this.context = context;
      absoluteEncoderControl.Context = context;
      // Requires context and its Device to be non-null. Sets the starting enabled state before the
      // handler below is attached.
      OnOnlineStatusChanged(this.context.Device.IsOnline);
      this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(AbsoluteWEncoderView_IsEnabledChanged);
    }


    /// <summary>
    /// Start the monitor when the view control is displayed.
    /// </summary>
    public void Open()
    {

      // Each Open starts monitoring and each Close stops it, so the two calls are paired.
      absoluteEncoderControl.StartMonitor();
    }

    /// <summary>
    /// Stop the monitor when the view control is closed
    /// </summary>
    public bool Close()
    {
      absoluteEncoderControl.StopMonitor();
      // Always allows closing; the monitor is stopped first.
      return true;
    }
    #endregion


    #region IDeviceListener member implementions
    public void OnOnlineStatusChanged(bool online)
    {
      //Call in another thread can raise exception:        
      //The calling thread cannot access this object because a different thread owns it.
      this.Dispatcher.Invoke(
          new ThreadStart(
              delegate
              {
                 
                  // Invoke is synchronous, so the calling thread waits until the UI thread has
                  // applied the state.
                  this.IsEnabled = online;

              }
          ),null
      );
    }

    public void Dispose()
    {
    }

    public void OnDeviceStateChanged(Omron.Common.DataModel.DeviceStateType type)
    {
    }

    #endregion

    private void AbsoluteWEncoderView_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Mirrors this view's enabled state onto the encoder control, so going offline disables
        // it.
        absoluteEncoderControl.IsEnabled = this.IsEnabled;
    }
  }
}
