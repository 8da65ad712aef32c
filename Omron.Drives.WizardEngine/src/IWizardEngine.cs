using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Base interface for a wizard engine
    /// </summary>
    public interface IWizardEngine : IDisposable
    {
        #region Events

        /// <summary>
        /// Fires when a cancel request is made on a page. 
        /// Subscriber is notified, no additional actions are preformed.
        /// </summary>
        event EventHandler<WizardNotificationEventArgs> CancelRequested;

        /// <summary>
        /// Fires when a finish request is made on a page. 
        /// Subscriber is notified, no additional actions are preformed.
        /// </summary>
        event EventHandler<WizardNotificationEventArgs> FinishRequested;

        /// <summary>
        /// Fires when the engine is about to navigate from one page to another.
        /// </summary>
        event EventHandler<WizardNavigatingEventArgs> Navigating;

        /// <summary>
        /// Fires when the engine has finished navigating from one page to another.
        /// </summary>
        event EventHandler<WizardNavigatedEventArgs> Navigated;

        #endregion

        #region Properties

        /// <summary>
        /// The currently displayed page.
        /// </summary>
        IWizardPage CurrentPage { get; }

        /// <summary>
        /// First page of a wizard.
        /// </summary>
        IWizardPage FirstPage { get; }

        /// <summary>
        /// Final page of a wizard.
        /// </summary>
        IWizardPage FinalPage { get; }

        /// <summary>
        /// Previous page relative to the <see cref="CurrentPage"/> 
        /// Even if that page cannot be navigated to.
        /// </summary>
        IWizardPage PreviousPage { get; }

        /// <summary>
        /// Next page relative to the <see cref="CurrentPage"/> 
        /// Even if that page cannot be navigated to.
        /// </summary>
        IWizardPage NextPage { get; }

        /// <summary>
        /// Navigable page relative to the <see cref="CurrentPage"/>
        /// </summary>
        IWizardPage NavigablePreviousPage { get; }

        /// <summary>
        /// Navigable page relative to the <see cref="CurrentPage"/>
        /// </summary>
        IWizardPage NavigableNextPage { get; }

        /// <summary>
        /// Read only access to wizard errors.
        /// </summary>
        ReadOnlyCollection<IWizardError> Errors { get; }

        /// <summary>
        /// Read only access to groups.
        /// </summary>
        ReadOnlyCollection<IWizardGroup> Groups { get; }

        /// <summary>
        /// Read only access to wizard pages.
        /// </summary>
        ReadOnlyCollection<IWizardPage> Pages { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds one error. Null is ignored, and an error already present is not added again.
        /// </summary>
        void AddError(IWizardError wizardError);

        /// <summary>
        /// Method for adding one or more errors.
        /// </summary>
        /// <param name="wizardErrors">List of errors to add.</param>
        void AddErrors(IEnumerable<IWizardError> wizardErrors);

        /// <summary>
        /// Method for adding one wizard page.
        /// </summary>
        /// <param name="page">Page to add.</param>
        void AddPage(IWizardPage page);

        /// <summary>
        /// Method for adding one or more wizard pages.
        /// </summary>
        /// <param name="pages">List of pages to add.</param>
        void AddPages(IEnumerable<IWizardPage> pages);

        /// <summary>
        /// Method to determine if a page can be navigated to, e.g. Not disabled.
        /// </summary>
        /// <param name="page">Page to check if navigable.</param>
        /// <returns>If true, page can be navigated to.</returns>
        bool CanNavigate(IWizardPage page);
        
        /// <summary>
        /// Is the passed page the last page in the wizard.
        /// </summary>
        /// <param name="page">Page to check.</param>
        /// <returns>If true, passed page is the last page in the wizard.</returns>
        bool IsFinal(IWizardPage page);

        /// <summary>
        /// Is the passed page the first page in the wizard.
        /// </summary>
        /// <param name="page">Page to check.</param>
        /// <returns>If true, passed page is the first page in the wizard.</returns>
        bool IsFirst(IWizardPage page);

        /// <summary>
        /// Navigates to the target page in the given direction.
        /// </summary>
        /// <param name="page">Page to navigate to.</param>
        /// <param name="direction"><see cref="NaviDirection"/>Direction to navigate to the target page.</param>
        void Navigate(IWizardPage page, NaviDirection direction);

        /// <summary>
        /// Navigates to the currently displayed page's previous (neighbor) navigable page. 
        /// Going in a logically previous direction not to be confused with GroupOrder propertie's value.
        /// </summary>
        void NavigateBack();

        /// <summary>
        /// Navigates to the currently displayed page's next (neighbor) navigable page.
        /// </summary>
        void NavigateNext();

        /// <summary>
        /// Removes one error. Null and errors not present are ignored.
        /// </summary>
        void RemoveError(IWizardError wizardError);

        /// <summary>
        /// Method for removing one or more errors.
        /// </summary>
        /// <param name="errors">List of errors to remove.</param>
        void RemoveErrors(IEnumerable<IWizardError> errors);

        /// <summary>
        /// Removes and disposes one page. Removing the current page clears CurrentPage.
        /// </summary>
        void RemovePage(IWizardPage page);

        /// <summary>
        /// Method for removing one or more wizard pages.
        /// </summary>
        /// <param name="pages">List of pages to remove</param>
        void RemovePages(IEnumerable<IWizardPage> pages);

        /// <summary>
        /// Forcefully(overridden) sets the state of the specified button to the given state.
        /// If forcefully set the button will NOT change state in response to the navigation state unless its forced mode is removed.
        /// </summary>
        /// <param name="buttonType">The type of navigation button.</param>
        /// <param name="state">The state of the navigation button to set.</param>
        void ForceNavigationButtonState(NavigationButtonType buttonType, NavigationButtonStateType state);

        /// <summary>
        /// Sets the forcefully(overridden) button state flag to false.
        /// </summary>
        /// <param name="buttonType">The type of navigation button.</param>
        void UnforceNavigationButtonState(NavigationButtonType buttonType);

        /// <summary>
        /// Sets the state of the button without affecting whether the button state has been forced. 
        /// Meaning it applies the state to the button even if the button is currently forced, 
        /// the state to be set will be in effect when the button is unforced.
        /// </summary>
        /// <param name="buttonType">The type of navigation button.</param>
        /// <param name="state">The state of the navigation button to set.</param>
        void SetNavigationButtonStateWithoutForce(NavigationButtonType buttonType, NavigationButtonStateType state);

        /// <summary>
        /// Returns the forced state info for the specified button.
        /// </summary>
        /// <param name="buttonType">Button type requested.</param>
        /// <returns>The force state of the requested button type. Value types: IsForced, State</returns>
        ForcedNavigationButtonState GetNavigationButtonForceState(NavigationButtonType buttonType);
        #endregion
    }

    /// <summary>
    /// Interface for subscribe and notify methods.
    /// </summary>
    public interface IWizardEngineAll : IWizardEngine
    {
        /// <summary>
        /// Fires the event stating cancel was requested.
        /// </summary>
        void NotifyCancelRequested();

        /// <summary>
        /// Fires the event stating finish was requested.
        /// </summary>
        void NotifyFinishRequested();

        /// <summary>
        /// Fires the event stating the engine has navigated.
        /// </summary>
        /// <param name="previousPage">Previous page.</param>
        /// <param name="navigatedPage">Newly navigated page.</param>
        void NotifyNavigated(IWizardPage previousPage, IWizardPage navigatedPage);
    }
}
