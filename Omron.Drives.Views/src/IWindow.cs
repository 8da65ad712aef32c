using System;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Window interface.
    /// </summary>
    public interface IWindow : IView, IDisposable
    {
        /// <summary>
        /// Is window visible?
        /// </summary>
        bool WindowVisible { get; }
    }
}
