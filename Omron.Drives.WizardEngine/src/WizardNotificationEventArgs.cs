using System;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Event args for cancel and finish.
    /// </summary>
    public class WizardNotificationEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="currentPage">Currently displayed page.</param>
        public WizardNotificationEventArgs(IWizardPage currentPage)
        {
            // This may be null when nothing has been navigated to yet or when the shown page was
            // removed.
            this.CurrentPage = currentPage;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Currently displayed page.
        /// </summary>
        public IWizardPage CurrentPage { get; private set; }

        #endregion
    }
}
