/*
 * Wraps a native window handle, given directly or taken from the HwndSource presenting a WPF
 * visual, as a Windows Forms IWin32Window.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  using System;
  using System.Windows.Media;
  using System.Windows.Forms;
  using System.Windows.Interop;

  public sealed class WinFormWpfInteropWindow : System.Windows.Forms.IWin32Window
  {
    private IntPtr handle;

    public WinFormWpfInteropWindow(IntPtr handle)
    {
      this.handle = handle;
    }

    public WinFormWpfInteropWindow(Visual visual)
    {
      // The visual must currently be presented by an HwndSource for its handle to be read.
      HwndSource hwndSource = System.Windows.PresentationSource.FromVisual(visual) as HwndSource;
      this.handle = hwndSource.Handle;
    }

    public IntPtr Handle
    {
      get { return this.handle; }
    }
  }
}
