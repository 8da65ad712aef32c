using System;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Event args used on the navigating event
    /// </summary>
    public class WizardNavigatingEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="currentPage">Currently displayed page.</param>
        /// <param name="targetPage">Target page to navigate to.</param>
        /// <param name="direction"><see cref="NaviDirection"/></param>
        public WizardNavigatingEventArgs(IWizardPage currentPage, IWizardPage targetPage, NaviDirection direction)
        {
            // CurrentPage may be null before any navigation has happened. Only the target is
            // required.
            if (targetPage == null)
            {
                throw new ArgumentNullException("targetPage");
            }

            CurrentPage = currentPage;
            TargetPage = targetPage;
            CancelNavigation = false;
            IsOverrideTargetDestination = false;
            Direction = direction;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Currently displayed page.
        /// </summary>
        public IWizardPage CurrentPage { get; private set; }

        /// <summary>
        /// Target page to navigate to.
        /// </summary>
        public IWizardPage TargetPage { get; set; }

        /// <summary>
        /// If true navigation will be cancelled.
        /// </summary>
        public bool CancelNavigation { get; set; }

        /// <summary>
        /// If true navigation will be redirected to a different page than the <see cref="TargetPage"/>
        /// </summary>
        public bool IsOverrideTargetDestination { get; set; }

        /// <summary>
        /// <see cref="NaviDirection"/>
        /// </summary>
        public NaviDirection Direction { get; private set; }

        #endregion
    }
}
