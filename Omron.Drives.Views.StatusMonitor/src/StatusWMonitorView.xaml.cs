using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

namespace Omron.Drives.Views.StatusMonitor
{
  /// <summary>
  /// A user control implements IView interface, it means that a control can be a document
  /// </summary>

  public partial class StatusWMonitorView : UserControl, IView, IDeviceListener
  {
    private IContext context;
    private string statusName;

    public StatusWMonitorView(string statusCategoryName)
    {
      // Null or empty names are rejected before any control is built.
      if(string.IsNullOrEmpty(statusCategoryName))
        throw new ArgumentException("you must specify status category name","statusCategoryName");
    
      InitializeComponent();
      
      this.statusName = statusCategoryName;

    }

    #region IView member implementions
    public string Id
    {
      get { return "Omron.Drives.Views.StatusMonitor"; }
    }

    public string Caption
    {
      get { return "Servo Monitor"; }
    }

    /// <summary>
    /// StatusView's control is instantiated by XAML.
    /// So initialize it's context when creating the view control.
    /// </summary>
    /// <param name="context"></param>
    public void Initialize(IContext context)
    {
      statusControl.StatusCategoryName = statusName;

      this.context = context;
      statusControl.Initialize(this.context.Device.StatusManager);
      statusControl.Context = context;
      OnOnlineStatusChanged(this.context.Device.IsOnline);

    }



    public void Open()
    {
          // Re-reads the online state on each open, so changes made while closed are applied.
          // Needs Initialize first, since context is null until then.
          OnOnlineStatusChanged(context.Device.IsOnline);
    }

    public bool Close()
    {
        // Always allows closing; nothing is stopped here.
        return true;
    }

    #endregion

    #region IDeviceListener member implementions
    public void OnOnlineStatusChanged(bool online)
    {
        // Set directly with no Dispatcher, so this must run on the UI thread.
        statusControl.IsEnabled = online;
    }

    public void OnDeviceStateChanged(Omron.Common.DataModel.DeviceStateType type)
    {
    }

    public void Dispose()
    {
    }

    #endregion
  }
}
