using System;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Event args for when navigation is complete (has navigated)
    /// </summary>
    public class WizardNavigatedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="previousPage">Previous wizard page.</param>
        /// <param name="navigatedPage">Newly navigated to wizard page.</param>
        public WizardNavigatedEventArgs(IWizardPage previousPage, IWizardPage navigatedPage)
        {
            // PreviousPage may be null, for example on the first navigation, but the page
            // navigated to is required.
            if (navigatedPage == null)
            {
                throw new ArgumentNullException("navigatedPage");
            }

            this.PreviousPage = previousPage;
            this.NavigatedPage = navigatedPage;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The page that we just navigated to.
        /// </summary>
        public IWizardPage NavigatedPage { get; private set; }

        /// <summary>
        /// The page we were on before navigating.
        /// </summary>
        public IWizardPage PreviousPage { get; private set; }

        #endregion
    }
}
