/*
 * Keeps an ordered list of pages, a list of errors and a table of forced button states, and leaves
 * every visible change to the GUI callbacks passed to the constructor. Navigate checks
 * CanNavigate, raises Navigating so subscribers can cancel or redirect, then hands the chosen page
 * to the navigate callback. The engine does not change CurrentPage itself: the GUI must call
 * NotifyNavigated once the page is shown, which stores the page and raises Navigated. Until that
 * first call, CurrentPage is null, so the neighbor properties return null and NavigateBack and
 * NavigateNext do nothing. Page order is insertion order, and neighbor lookups step through it by
 * index.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Implementation of the IWizardEngine interface.
    /// Manages the wizard navigation pages and errors.
    /// </summary>
    internal class WizardEngine : IWizardEngineAll
    {
        /// <summary>
        /// All five callbacks are required; the ArgumentNullException names the first null one in
        /// argument order. The forced-state table is filled before any callback is stored.
        /// </summary>
        public WizardEngine(AddPages addPages, RemovePages removePages, Navigate navigate, SetNavigationButtonStateWithoutForce setNavigationButtonStateWithoutForce, UpdateNavigationGui updateNavigationGui)
        {
            CheckNullArgument(addPages, "addPages");
            CheckNullArgument(removePages, "removePages");
            CheckNullArgument(navigate, "navigate");
            CheckNullArgument(setNavigationButtonStateWithoutForce, "setNavigationButtonStateWithoutForce");
            CheckNullArgument(updateNavigationGui, "updateNavigationGui");
            PopulateForcedNavigationButtonStates();
            this.addPagesToGui = addPages;
            this.removePagesFromGui = removePages;
            this.navigateInGui = navigate;
            this.setNavigationButtonStateWithoutForceInGui = setNavigationButtonStateWithoutForce;
            this.updateNavigationGui = updateNavigationGui;
        }

        #region Events

        public event EventHandler<WizardNotificationEventArgs> CancelRequested;
        public event EventHandler<WizardNotificationEventArgs> FinishRequested;
        public event EventHandler<WizardNavigatingEventArgs> Navigating;
        public event EventHandler<WizardNavigatedEventArgs> Navigated;

        #endregion

        #region IWizardEngine Members

        public IWizardPage CurrentPage
        {
            get
            {
                return this.currentPage;
            }
        }

        /// <summary>
        /// Returns null when the list is empty; otherwise the earliest added page, whatever its
        /// display or enabled flags.
        /// </summary>
        public IWizardPage FirstPage
        {
            get
            {
                IWizardPage page = null;

                if (this.pages.Count > 0)
                {
                    page = this.pages[0];
                }

                return page;
            }
        }

        public IWizardPage FinalPage
        {
            get
            {
                IWizardPage page = null;

                if (this.pages.Count > 0)
                {
                    page = this.pages[this.pages.Count - 1];
                }

                return page;
            }
        }

        /// <summary>
        /// Raw index neighbor, ignoring all navigation flags; null when there is no current page or
        /// it sits at the start of the list.
        /// </summary>
        public IWizardPage PreviousPage
        {
            get
            {                
                return GetNeighborPage(this.currentPage, NaviDirection.Previous);
            }
        }

        public IWizardPage NextPage
        {
            get
            {                
                return GetNeighborPage(this.currentPage, NaviDirection.Next);
            }
        }

        /// <summary>
        /// Skips neighbors that fail the group and page flags, but does not consult the current
        /// page's CanNavigateOut; Navigate checks that later through CanNavigate.
        /// </summary>
        public IWizardPage NavigablePreviousPage
        {
            get
            {
                return this.FindNavigableNeighborPage(this.currentPage, NaviDirection.Previous);
            }
        }

        public IWizardPage NavigableNextPage
        {
            get
            {
                return this.FindNavigableNeighborPage(this.currentPage, NaviDirection.Next);
            }
        }
        
        /// <summary>
        /// AsReadOnly wraps the live list, so errors added or removed later show through an earlier
        /// returned collection.
        /// </summary>
        public ReadOnlyCollection<IWizardError> Errors
        {
            get
            {
                return this.errors.AsReadOnly();
            }
        }

        /// <summary>
        /// Built fresh on each call: distinct groups, compared with Equals, in the order their
        /// first page appears in the page list.
        /// </summary>
        public ReadOnlyCollection<IWizardGroup> Groups
        {
            get
            {
                List<IWizardGroup> groups = new List<IWizardGroup>();

                foreach (IWizardPage page in this.pages)
                {
                    if (!groups.Contains(page.Group))
                    {
                        groups.Add(page.Group);
                    }
                }
                
                return groups.AsReadOnly();
            }
        }

        public ReadOnlyCollection<IWizardPage> Pages
        {
            get
            {
                return this.pages.AsReadOnly();
            }
        }

        public void AddError(IWizardError wizardError)
        {
            if (wizardError != null)
            {
                this.AddErrors(new List<IWizardError>() { wizardError });
            }
        }

        /// <summary>
        /// Duplicates are checked against errors already stored before this call, not against other
        /// entries in the same batch.
        /// </summary>
        public void AddErrors(IEnumerable<IWizardError> wizardErrors)
        {
            if (wizardErrors != null)
            {
                List<IWizardError> errorsToAdd = new List<IWizardError>();

                foreach (IWizardError wizardError in wizardErrors)
                {
                    if (!this.errors.Contains(wizardError))
                    {
                        errorsToAdd.Add(wizardError);
                    }
                }

                this.errors.AddRange(errorsToAdd);
            }
        }

        public void AddPage(IWizardPage page)
        {
            if (page != null)
            {
                this.AddPages(new List<IWizardPage>() { page });
            }
        }

        /// <summary>
        /// Pages are matched by StepTitle with an ordinal, case-sensitive comparison, not by
        /// reference. Example: with a stored page titled "A", adding pages titled "A" and "B"
        /// stores and sends only "B". The GUI callback receives just the pages actually added,
        /// which may be an empty list.
        /// </summary>
        public void AddPages(IEnumerable<IWizardPage> pages)
        {
            if (pages != null)
            {
                List<IWizardPage> existingPages = this.pages;
                List<IWizardPage> pagesToAdd = new List<IWizardPage>();
                bool alreadyExists;

                foreach (IWizardPage page in pages)
                {
                    alreadyExists = false;

                    foreach (IWizardPage existingPage in existingPages)
                    {
                        if (existingPage.StepTitle.Equals(page.StepTitle, StringComparison.Ordinal))
                        {
                            alreadyExists = true;
                            break;
                        }
                    }

                    if (!alreadyExists)
                    {
                        pagesToAdd.Add(page);
                    }
                }
                
                this.pages.AddRange(pagesToAdd);
                // The callback is null only after Dispose.
                if (this.addPagesToGui != null)
                {
                    this.addPagesToGui(pagesToAdd);
                }
            }
        }

        /// <summary>
        /// The target must be in the page list, its group displayed and enabled, and the page
        /// itself allowing entry, displayed and enabled. If all hold, the result depends only on
        /// whether the current page allows leaving; with no current page it is true. A target equal
        /// to the current page passes the same test.
        /// </summary>
        public bool CanNavigate(IWizardPage targetPage)
        {
            bool canNavigate = false;

            if (targetPage != null
                && this.pages.Contains(targetPage)
                && targetPage.Group.StepGroupDisplayed
                && targetPage.Group.StepGroupEnabled
                && targetPage.CanNavigateIn
                && targetPage.StepDisplayed
                && targetPage.StepEnabled)
            {
                if (this.currentPage == null)
                {
                    canNavigate = true;
                }
                else
                {
                    canNavigate = currentPage.CanNavigateOut;
                }
            }

            return canNavigate;
        }

        /// <summary>
        /// Compares the page's list index with the last index; position alone decides, not the
        /// navigation flags.
        /// </summary>
        public bool IsFinal(IWizardPage page)
        {
            bool isFinal = false;

            if (page != null)
            {
                isFinal = this.pages.IndexOf(page) == this.pages.Count - 1;
            }

            return isFinal;
        }

        public bool IsFirst(IWizardPage page)
        {
            bool isFirst = false;

            if (page != null)
            {
                isFirst = this.pages.IndexOf(page) == 0;
            }

            return isFirst;
        }

        /// <summary>
        /// The direction reaches only the Navigating event and has no effect on which page is
        /// chosen. With no subscribers, the event args stay null and the override flag stays false,
        /// so the else branch is not reached in that case.
        /// </summary>
        public void Navigate(IWizardPage targetPage, NaviDirection direction)
        {
            if (targetPage != null && this.CanNavigate(targetPage) && this.navigateInGui != null)
            {
                WizardNavigatingEventArgs wizardNavigatingEventArgs = null;
                bool cancelNavigation = false;
                bool overrideTargetPage = false;

                if (this.Navigating != null)
                {
                    wizardNavigatingEventArgs = new WizardNavigatingEventArgs(this.currentPage, targetPage, direction);
                    this.Navigating(this, wizardNavigatingEventArgs);
                    cancelNavigation = wizardNavigatingEventArgs.CancelNavigation;
                    overrideTargetPage = wizardNavigatingEventArgs.IsOverrideTargetDestination;
                }

                // A cancelling subscriber stops the whole navigation: the GUI is not called and no
                // state changes.
                if (cancelNavigation)
                {
                    return;
                }

                if (!overrideTargetPage)
                {
                    this.navigateInGui(targetPage);
                }
                else
                {
                    // The redirected page comes from the subscriber's TargetPage and is not passed
                    // through CanNavigate again.
                    this.navigateInGui(wizardNavigatingEventArgs.TargetPage);
                }
            }
        }

        /// <summary>
        /// Goes through Navigate, so the current page's CanNavigateOut and any Navigating
        /// subscribers can still stop the move.
        /// </summary>
        public void NavigateBack()
        {
            if (this.currentPage != null)
            {
                IWizardPage previousPage = this.FindNavigableNeighborPage(this.currentPage, NaviDirection.Previous);

                if (previousPage != null)
                {
                    this.Navigate(previousPage, NaviDirection.Previous);
                }
            }
        }

        public void NavigateNext()
        {
            if (this.currentPage != null)
            {
                IWizardPage nextPage = this.FindNavigableNeighborPage(this.currentPage, NaviDirection.Next);

                if (nextPage != null)
                {
                    this.Navigate(nextPage, NaviDirection.Next);
                }
            }
        }

        /// <summary>
        /// Only raises the event; CurrentPage in the args may be null if nothing has been navigated
        /// to.
        /// </summary>
        public void NotifyCancelRequested()
        {
            if (this.CancelRequested != null)
            {
                this.CancelRequested(this, new WizardNotificationEventArgs(this.CurrentPage));
            }
        }

        public void NotifyFinishRequested()
        {
            if (this.FinishRequested != null)
            {
                this.FinishRequested(this, new WizardNotificationEventArgs(this.CurrentPage));
            }
        }

        /// <summary>
        /// Called by the GUI after it shows a page; this is where CurrentPage changes. A null page
        /// is ignored and raises no event. The page is not checked against the page list.
        /// </summary>
        public void NotifyNavigated(IWizardPage previousPage, IWizardPage navigatedPage)
        {
            if (navigatedPage != null)
            {
                this.currentPage = navigatedPage;

                if (this.Navigated != null)
                {
                    this.Navigated(this, new WizardNavigatedEventArgs(previousPage, navigatedPage));
                }
            }
        }

        public void RemoveError(IWizardError wizardError)
        {
            if (wizardError != null)
            {
                this.RemoveErrors(new List<IWizardError>() { wizardError });
            }
        }

        public void RemoveErrors(IEnumerable<IWizardError> errors)
        {
            if (errors != null)
            {
                // ToList takes a snapshot, so passing the engine's own Errors collection does not
                // modify the list while enumerating it. Remove drops only the first matching
                // entry.
                foreach (IWizardError error in errors.ToList())
                {
                    if (this.errors.Contains(error))
                    {
                        this.errors.Remove(error);
                    }
                }
            }
        }

        public void RemovePage(IWizardPage page)
        {
            if (page != null)
            {
                this.RemovePages(new List<IWizardPage>() { page });
            }
        }

        public void RemovePages(IEnumerable<IWizardPage> pages)
        {
            if (pages != null)
            {
                // The GUI callback receives the whole argument, including pages the engine does
                // not hold, before anything is removed from the engine.
                if (this.removePagesFromGui != null)
                {
                    this.removePagesFromGui(pages);
                }

                foreach (IWizardPage page in pages.ToList())
                {
                    if (this.pages.Contains(page))
                    {
                        // Removing the current page leaves CurrentPage null, so NavigateBack and
                        // NavigateNext do nothing until NotifyNavigated is called again.
                        if (currentPage != null && page.Equals(this.currentPage))
                        {
                            this.currentPage = null;
                        }

                        this.pages.Remove(page);
                        // Each removed page is disposed here, so callers must not reuse it.
                        page.Dispose();
                    }
                }
            }
        }               

        /// <summary>
        /// Stores the forced flag and state for the button, then asks the GUI to refresh its
        /// navigation buttons.
        /// </summary>
        public void ForceNavigationButtonState(NavigationButtonType buttonType, NavigationButtonStateType state)
        {
            this.SetNavigationButtonForcedState(buttonType, true, state);
        }

        public void UnforceNavigationButtonState(NavigationButtonType buttonType)
        {
            // A null state leaves the previously stored state in place; only the forced flag is
            // cleared.
            this.SetNavigationButtonForcedState(buttonType, false, null);
        }

        /// <summary>
        /// Passes straight to the GUI and leaves the forced-state table untouched.
        /// </summary>
        public void SetNavigationButtonStateWithoutForce(NavigationButtonType buttonType, NavigationButtonStateType state)
        {
            if (this.setNavigationButtonStateWithoutForceInGui != null)
            {
                this.setNavigationButtonStateWithoutForceInGui(buttonType, state);
            }
        }

        /// <summary>
        /// Returns the stored object itself, so changes a caller makes to it alter the engine's
        /// table without a GUI refresh. Play has no entry and throws here.
        /// </summary>
        public ForcedNavigationButtonState GetNavigationButtonForceState(NavigationButtonType buttonType)
        {
            if (this.forcedNavigationButtonStates.ContainsKey(buttonType))
            {
                return this.forcedNavigationButtonStates[buttonType];
            }

            throw new InvalidOperationException("The requested button type is not found.");
        }

        /// <summary>
        /// Once the callbacks are null, later page and navigation calls skip the GUI. Pages are
        /// disposed but stay in the list.
        /// </summary>
        public void Dispose()
        {
            if (this.addPagesToGui != null)
            {
                this.addPagesToGui = null;
            }

            if (this.removePagesFromGui != null)
            {
                this.removePagesFromGui = null;
            }

            if (this.navigateInGui != null)
            {
                this.navigateInGui = null;
            }

            if (this.setNavigationButtonStateWithoutForceInGui != null)
            {
                this.setNavigationButtonStateWithoutForceInGui = null;
            }
            
            if (this.updateNavigationGui != null)
            {
                this.updateNavigationGui = null;
            }

            if (this.pages != null)
            {
                this.pages.ForEach(page => page.Dispose());
            }
        }

        #endregion

        #region Private Helpers

        private static void CheckNullArgument(object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Only Back, Next, Cancel and Finish get entries, each starting unforced and enabled; Play
        /// (value 4) is not in the table.
        /// </summary>
        private void PopulateForcedNavigationButtonStates()
        {
            this.forcedNavigationButtonStates.Add(
                NavigationButtonType.Back, 
                new ForcedNavigationButtonState() { IsForced = false, State = NavigationButtonStateType.Enable });
            this.forcedNavigationButtonStates.Add(
                NavigationButtonType.Next, 
                new ForcedNavigationButtonState() { IsForced = false, State = NavigationButtonStateType.Enable });
            this.forcedNavigationButtonStates.Add(
                NavigationButtonType.Cancel, 
                new ForcedNavigationButtonState() { IsForced = false, State = NavigationButtonStateType.Enable });
            this.forcedNavigationButtonStates.Add(
                NavigationButtonType.Finish, 
                new ForcedNavigationButtonState() { IsForced = false, State = NavigationButtonStateType.Enable });
        }

        /// <summary>
        /// A page not in the list yields index -1, which GetNeighborPageIndex turns into index 0
        /// for Next.
        /// </summary>
        private IWizardPage FindNavigableNeighborPage(IWizardPage currentPage, NaviDirection direction)
        {
            IWizardPage neighborPage = null;

            if (currentPage != null)
            {
                int index = this.FindNavigableNeighborPageIndex(this.pages.IndexOf(currentPage), direction);

                if (index != -1)
                {
                    neighborPage = this.pages[index];
                }
            }

            return neighborPage;
        }

        private IWizardPage GetNeighborPage(IWizardPage currentPage, NaviDirection direction)
        {
            IWizardPage neighborPage = null;

            if (currentPage != null)
            {
                int index = this.GetNeighborPageIndex(this.pages.IndexOf(currentPage), direction);

                if (index != -1)
                {
                    neighborPage = this.pages[index];
                }
            }

            return neighborPage;
        }

        /// <summary>
        /// Steps one index at a time, recursing until a page passes the group and page flags or the
        /// list edge is reached. Example: five pages, current index 1, page 2 disabled, page 3
        /// enabled, direction Next: 2 fails, recursion tries 3 and returns 3. Recursion depth grows
        /// with the number of skipped pages.
        /// </summary>
        private int FindNavigableNeighborPageIndex(int currentIndex, NaviDirection direction)
        {
            int index = this.GetNeighborPageIndex(currentIndex, direction);

            if (index < 0)
            {
                return -1;
            }

            if (this.pages[index].Group.StepGroupDisplayed
                && this.pages[index].Group.StepGroupEnabled
                && this.pages[index].CanNavigateIn
                && this.pages[index].StepDisplayed
                && this.pages[index].StepEnabled)
            {
                return index;
            }

            // Continue from the rejected index, not from the original one, so each page is
            // examined once.
            return this.FindNavigableNeighborPageIndex(index, direction);
        }

        private int GetNeighborPageIndex(int currentIndex, NaviDirection direction)
        {            
            // Any direction other than Next, including Direct, steps backwards.
            int index = currentIndex + (direction == NaviDirection.Next ? 1 : -1);

            // Example: with five pages, index 4 and Next gives 5, which is past the last index 4,
            // so the result is -1; index 0 and Previous gives -1 directly.
            if (index < 0 || index > this.pages.Count - 1)
            {
                return -1;
            }

            return index;
        }

        private void SetNavigationButtonForcedState(NavigationButtonType buttonType, bool isForced, NavigationButtonStateType? state)
        {
            ForcedNavigationButtonState buttonState;
            // Button types without an entry are ignored and cause no GUI refresh.
            if (this.forcedNavigationButtonStates.TryGetValue(buttonType, out buttonState))
            {
                buttonState.IsForced = isForced;

                if (state.HasValue)
                {
                    buttonState.State = state.Value;
                }

                this.updateNavigationGui();
            }
        }

        /// <summary>
        /// Set only by NotifyNavigated and cleared by RemovePages when the current page is removed.
        /// </summary>
        private IWizardPage currentPage;
        /// <summary>
        /// List order is the navigation order for First, Final and all neighbor lookups.
        /// </summary>
        private List<IWizardPage> pages = new List<IWizardPage>();
        private AddPages addPagesToGui;
        private RemovePages removePagesFromGui;
        private Navigate navigateInGui;
        private SetNavigationButtonStateWithoutForce setNavigationButtonStateWithoutForceInGui;
        private UpdateNavigationGui updateNavigationGui;
        private List<IWizardError> errors = new List<IWizardError>();
        /// <summary>
        /// Filled in the constructor and changed by SetNavigationButtonForcedState; the engine
        /// stores these states, and the GUI refresh callback is notified after each change.
        /// </summary>
        private Dictionary<NavigationButtonType, ForcedNavigationButtonState> forcedNavigationButtonStates = new Dictionary<NavigationButtonType, ForcedNavigationButtonState>();
        #endregion
    }
}
