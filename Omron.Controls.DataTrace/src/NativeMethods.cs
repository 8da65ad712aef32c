using System;
using System.Runtime.InteropServices;

namespace Omron.Controls.DataTrace
{
    ///<summary> 
    ///	A static class that contains the native methods used for Animated Label 
    ///</summary> 
    internal static class NativeMethods
    {
        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="msg">The message ID.</param>
        /// <param name="wParam">The first message parameter.</param>
        /// <param name="lParam">The second message parameter.</param>
        /// <returns></returns>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Gives the virtual-key code and shift state for a character; with CharSet.Auto the
        /// Unicode entry point is used on Unicode Windows. A return of -1 means no key produces the
        /// character.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        public static extern short VkKeyScan(char key);
    }
}
