using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;

namespace Omron.Controls.TextEditor
{
  /// <summary>
  /// Helper class for WPF window aplicaction. Redirecting the window handle.
  /// </summary>
  public sealed class WinFormWpfInteropWindow : System.Windows.Forms.IWin32Window
  {
    /// <summary>
    /// Handle to which to redirect messages.
    /// </summary>
    private IntPtr handle;

    /// <summary>
    /// Initializes a new instance of the <see cref="WinFormWpfInteropWindow"/> class.
    /// </summary>
    /// <param name="handle">Window handle.</param>
    public WinFormWpfInteropWindow(IntPtr handle)
    {
      this.handle = handle;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WinFormWpfInteropWindow"/> class.
    /// </summary>
    /// <param name="visual">A drawing of visual.</param>
    public WinFormWpfInteropWindow(Visual visual)
    {
      // The visual must be shown in a window: with no HwndSource, source is null and the next line
      // throws.
      var source = PresentationSource.FromVisual(visual) as HwndSource;
      this.handle = source.Handle;
    }

    /// <summary>
    /// Gets the handle of the window.
    /// </summary>
    public IntPtr Handle
    {
      get { return this.handle; }
    }
  }
}
