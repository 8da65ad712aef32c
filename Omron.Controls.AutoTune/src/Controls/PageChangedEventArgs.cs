using System;

namespace Omron.Controls.AutoTune.Controls
{
    /// <summary>
    /// 	Event args detailing information about a page change.
    /// </summary>
    public class PageChangedEventArgs : EventArgs
    {
        readonly String pageName;

        /// <summary>
        /// 	Value constructor.
        /// </summary>
        /// <param name="page"> The page that is being transitioned to. </param>
        public PageChangedEventArgs(String page)
        {
            // The name is stored as given, with no check for null or empty.
            pageName = page;
        }

        /// <summary>
        /// 	Gets the page that was activated/deactivated.
        /// </summary>
        public String PageName
        {
            get { return pageName; }
        }
    }
}
