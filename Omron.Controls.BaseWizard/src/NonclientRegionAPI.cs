/*
 * Declares the native Desktop Window Manager entry point that extends a window's frame into its
 * client area. It also defines the MARGINS layout that the call takes by reference.
 */
namespace Omron.Controls.BaseWizard
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    /// <summary>
    /// This class is responsible for exchanging data with the native DwmApi.dll
    /// </summary>
    internal class NonClientRegionAPI
    {
        #region Nested type: MARGINS

        /// <summary>
        /// The fields are in the order left, right, top, bottom, which matches the native
        /// structure. The struct is marshalled sequentially by default, so this order matters.
        /// </summary>
        public struct MARGINS
        {
            public int CxLeftWidth;
            public int CxRightWidth;
            public int CyTopHeight;
            public int CyBottomHeight;
        }
        #endregion

        #region Public Methods

        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS pMarInset);
        #endregion
    }
}
