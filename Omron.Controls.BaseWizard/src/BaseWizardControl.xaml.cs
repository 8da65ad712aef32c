namespace Omron.Controls.BaseWizard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Controls.BaseWizard.Exceptions;

    /// <summary>
    /// This is the main layout for the Base Wizard Control.
    /// It is composed of two vertical sections. Key and Panel.
    /// The key section is a list of wizard steps.
    /// The panel is where the wizard steps are shown.
    /// </summary>
    public partial class BaseWizard : UserControl
    {
        /// <summary>
        /// The control view model
        /// </summary>
        private BaseWizardControlViewModel viewModel;

        /// <summary>
        /// Selected language
        /// </summary>
        private int currentLanguage;

        /// <summary>
        /// Selected language
        /// </summary>
        private int language;
        
        /// <summary>
        /// This event occurs when a wizard requests an action from the container.
        /// </summary>
        public event EventHandler<BaseWizardActionRequestEventArgs> ActionRequested;

        /// <summary>
        /// Gets the collection of pages for this control.
        /// </summary>
        /// <value>The pages of this control.</value>
        public IDictionary<string, IBaseWizardPage> Pages
        {
            // The dictionary itself is returned, so callers can add or remove pages without going
            // through AddPage, and no step button is created for such pages.
            get { return this.pages; }
        }                       

        #region Private Fields

        /// <summary>
        /// Stores list of pages for this control. Please use Pages instead.
        /// </summary>
        private IDictionary<string, IBaseWizardPage> pages = new Dictionary<string, IBaseWizardPage>();

        /// <summary>
        /// Stores the current group that is displayed.
        /// </summary>
        private string currentGroup = string.Empty;

        /// <summary>
        /// Stores the current page that is displayed.
        /// </summary>
        private string currentPageId = string.Empty;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor of the base wizard control
        /// </summary>
        public BaseWizard()
        {
            // InitializeComponent must run first so the named buttons and panels exist before the
            // view model and bindings use them.
            this.InitializeComponent();            

            // Set the view model as the data context
            this.viewModel = new BaseWizardControlViewModel(this);

            // The button captions bind to this view model, so they stay empty until LoadStrings
            // fills it.
            this.DataContext = this.viewModel;
        }

        #endregion

        /// <summary>
        /// Clears all pages.
        /// </summary>
        public void ClearPages()
        {
            this.pages.Clear();
        }

        /// <summary>
        /// Gets or sets the language id.
        /// </summary>
        /// <value>The language id.</value>
        public int LanguageId
        {
            get
            {
                return this.language;
            }

            set
            {
                // The culture is set before LoadStrings so the captions are read in the new
                // language.
                this.language = value;
                SetCulture(this.language);
                // Every page gets the same language number as the wizard.
                if (this.pages != null)
                {
                    foreach (IBaseWizardPage page in this.pages.Values)
                    {
                        page.Language = this.language;
                    }
                }

                this.LoadStrings();
            }
        }

        /// <summary>
        /// Sets the culture.
        /// </summary>
        /// <param name="languageID">The language ID.</param>
        private static void SetCulture(int languageID)
        {
            // Language numbers 0 to 7 map to fixed cultures; any other number falls back to
            // English.
            switch (languageID)
            {
                case 0:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                    break;
                case 1:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("fr");
                    break;
                case 2:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("es");
                    break;
                case 3:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("de");
                    break;
                case 4:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("it");
                    break;
                case 5:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("ja");
                    break;
                case 6:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("ru");
                    break;
                case 7:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("tr");
                    break;
                default:
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                    break;
            }
        }

        #region Group And Page Management

        /// <summary>
        /// Clears all groups.
        /// </summary>
        public void ClearGroups()
        {
            this.keyStackPanel.Children.Clear();
        }

        /// <summary>
        /// Adds a page to this instance.
        /// </summary>
        /// <param name="page">The page.</param>
        public void AddPage(IBaseWizardPage page)
        {                 
            // Dictionary.Add throws on a duplicate Id, and a null Id throws before any button is
            // made.
            this.pages.Add(page.Id, page);

            // The step button always goes into the most recently added group, so AddGroup must be
            // called before the pages of that group; with no group the page is stored but gets no
            // button.
            if (this.keyStackPanel.Children.Count != 0)
            {
                System.Windows.Controls.Expander currentExpander = this.keyStackPanel.Children[this.keyStackPanel.Children.Count - 1] as System.Windows.Controls.Expander;
                if (currentExpander != null)
                {
                    StackPanel pageStackPanel = currentExpander.Content as StackPanel;
                    if (pageStackPanel != null)
                    {
                        System.Windows.Controls.Button stepButton = new System.Windows.Controls.Button();
                        stepButton.Content = page.PageTitle;
                        stepButton.Tag = page;
                        stepButton.Click += new RoutedEventHandler(this.WizardStepButton_Click);
                        // FindResource throws if the key is not found, so the null check only
                        // covers a resource of another type.
                        System.Windows.Controls.ControlTemplate buttonTemplate = FindResource("WizardStepButtonTemplate") as ControlTemplate;
                        if (buttonTemplate != null)
                        {
                            stepButton.Template = buttonTemplate;
                        }

                        pageStackPanel.Children.Add(stepButton);
                    }
                }
            }
        }       

        /// <summary>
        /// Does nothing for a null, empty or unknown id, so current page, step highlighting and
        /// button states stay as they were.
        /// </summary>
        public void Navigate(string pageId)
        {
            IBaseWizardPage page;
            if (!string.IsNullOrEmpty(pageId)
                && this.pages.TryGetValue(pageId, out page))
            {
                // The page object must also be a WPF Page; otherwise this cast throws.
                this.contentFrame.Navigate((Page)page);

                this.currentPageId = pageId;

                this.ChangeStepButtonsAppearance();

                // The back and next states come from the page's own flags, not from its position
                // in the dictionary.
                ChangeNavigationButtonAppearance(page);
            }
        }

        private void ChangeNavigationButtonAppearance(IBaseWizardPage page)
        {
            if (page != null)
            {
                if (page.IsFirstPage == true)
                {
                    this.backButton.IsEnabled = false;
                }
                else
                {
                    this.backButton.IsEnabled = true;
                }

                if (page.IsLastPage == true)
                {
                    this.nextButton.IsEnabled = false;
                }
                else
                {
                    this.nextButton.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Step buttons in every group are restyled so only the current page is highlighted.
        /// </summary>
        private void ChangeStepButtonsAppearance()
        {
            if (this.keyStackPanel.Children.Count == 0)
            {
                return;
            }

            System.Windows.Controls.Expander currentExpander = this.keyStackPanel.Children[this.keyStackPanel.Children.Count - 1] as System.Windows.Controls.Expander;
            if (currentExpander == null)
            {
                return;
            }

            StackPanel pageStackPanel = currentExpander.Content as StackPanel;
            if (pageStackPanel == null)
            {
                return;
            }

            System.Windows.Controls.ControlTemplate normalButtonTemplate = FindResource("WizardStepButtonTemplate") as ControlTemplate;
            System.Windows.Controls.ControlTemplate selectedButtonTemplate = FindResource("CurrentWizardStepButtonTemplate") as ControlTemplate;
            // If only one template is found, some buttons receive a null template.
            if (normalButtonTemplate == null && selectedButtonTemplate == null)
            {
                return;
            }

            foreach (object uiObject in this.keyStackPanel.Children.OfType<Expander>().Select(g => g.Content).OfType<StackPanel>().SelectMany(p => p.Children.Cast<object>()))
            {
                System.Windows.Controls.Button stepButton = uiObject as System.Windows.Controls.Button;
                if (stepButton != null)
                {
                    IBaseWizardPage page = stepButton.Tag as IBaseWizardPage;
                    if (page != null)
                    {
                        // Ids are matched exactly, character by character.
                        if (page.Id.Equals(this.currentPageId, StringComparison.InvariantCulture))
                        {
                            stepButton.Template = selectedButtonTemplate;
                        }
                        else
                        {
                            stepButton.Template = normalButtonTemplate;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the group.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        public void AddGroup(string groupName)
        {
            System.Windows.Controls.Expander group = new System.Windows.Controls.Expander();
            StackPanel pageContainer = new StackPanel();
            pageContainer.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            group.Content = pageContainer;
            group.Header = groupName;
            group.IsExpanded = true;
            // Groups appear in the key panel in the order they are added.
            this.keyStackPanel.Children.Add(group);
        }

        /// <summary>
        /// Gets the first group of the key panel
        /// </summary>
        /// <returns>The name of the first group, or an empty string if there is none.</returns>
        private string GetFirstGroup()
        {
            if(this.keyStackPanel.Children.Count > 0)
            {
                System.Windows.Controls.Expander group = this.keyStackPanel.Children[0] as System.Windows.Controls.Expander;
                if (group != null)
                {
                    // This returns the Expander's element Name, which AddGroup never sets, not its
                    // header text.
                    return group.Name;
                }
            }

            return string.Empty;
        }

        #endregion

        #region BaseWizardContainer overrides

        /// <summary>
        /// Called when [initialize].
        /// </summary>
        protected virtual void OnInitialize()
        {
            // With no pages nothing is checked or built; otherwise at least one group must exist
            // or this throws.
            if (this.pages.Count != 0)
            {
                string currentButton = this.CurrentGroup;

                if (string.IsNullOrEmpty(currentButton))
                {
                    currentButton = this.GetFirstGroup();
                }

                if (this.keyStackPanel.Children.Count == 0)
                {
                    throw new CAException("Key Stack Panel has no children");
                }

                System.Windows.Controls.Expander group = this.keyStackPanel.Children[0] as System.Windows.Controls.Expander;
                if (group == null)
                {
                    throw new CAException("Error accessing first group expander in Key Stack Panel");
                }
                
                // Each page also gets a label in the first group, in dictionary order, besides any
                // step button AddPage created.
                StackPanel pageContainer = group.Content as StackPanel;
                foreach (IBaseWizardPage page in this.pages.Values)
                {
                    System.Windows.Controls.Label pageLabel = new System.Windows.Controls.Label();
                    pageLabel.Content = page.PageTitle;
                    pageLabel.Margin = new System.Windows.Thickness(30, 0, 0, 0);
                    pageLabel.Height = 25;
                    pageLabel.Tag = page.Id;
                    pageContainer.Children.Add(pageLabel);
                }
                this.CurrentGroup = currentButton;                
            }
        }

        /// <summary>
        /// Called when [close].
        /// </summary>
        /// <returns>True if the can close</returns>
        public bool OnClose()
        {
            // Returning false here would stop CallCloseComponent from asking the host to close.
            return true;
        }

        #endregion
        #region Local Events and Delegates

        /// <summary>
        /// Delegate for refreshing.
        /// </summary>
        private delegate void RefreshDelegate();
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the current language.
        /// </summary>
        /// <value>The current language.</value>
        public int CurrentLanguage
        {
            get
            {
                return this.currentLanguage;
            }

            set
            {
                this.currentLanguage = value;

                // Unlike LanguageId, this does not change StringResources.Culture, so captions
                // reload in whatever culture was last set.
                if (this.pages != null)
                {
                    foreach (IBaseWizardPage page in this.pages.Values)
                    {
                        page.Language = this.currentLanguage;
                    }
                }

                this.LoadStrings();
            }
        }       

        /// <summary>
        /// Load string resources based on the culture that was set.
        /// </summary>
        protected virtual void LoadStrings()
        {
            this.viewModel.BackButtonContent = StringResources.BaseWizard_Text_BackButtonContent;
            this.viewModel.NextButtonContent = StringResources.BaseWizard_Text_NextButtonContent;
            this.viewModel.CancelButtonContent = StringResources.BaseWizard_Text_CancelButtonContent;
            this.viewModel.FinishButtonContent = StringResources.BaseWizard_Text_FinishButtonContent;
        }

        /// <summary>
        /// Gets or sets the current group.
        /// </summary>
        /// <value>The current group.</value>
        public string CurrentGroup
        {
            get
            {
                return this.currentGroup;
            }

            set
            {
                if (this.currentGroup != value)
                {
                    this.currentGroup = value;                    
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes the pages.
        /// </summary>
        public virtual void InitializePages()
        {
            // Labels are built before the captions are loaded.
            this.OnInitialize();
            this.LoadStrings();
        }

        /// <summary>
        /// Applies the changes of all pages and closes the wizard when the last page is shown;
        /// otherwise displays the last page.
        /// </summary>
        public void FinishWizard()
        {
            if (this.pages != null)
            {
                // Page order is taken from the dictionary's key order; the back, next and finish
                // logic all rely on it.
                List<string> pageList = this.pages.Keys.ToList();
                int index = pageList.IndexOf(this.currentPageId);
                // If no page has been shown yet, index is -1, which counts as last only when there
                // are no pages.
                bool isLastPage = index == pageList.Count - 1;

                if (isLastPage)
                {
                    // Every page applies its changes, in key order, before the host is asked to
                    // close.
                    foreach (IBaseWizardPage page in this.pages.Values)
                    {
                        page.ApplyChanges();
                    }
                    this.CallCloseComponent();
                }
                else
                {
                    // Finish away from the last page only moves to the last page; a second click
                    // applies and closes.
                    this.Navigate(pageList[pageList.Count-1]);
                }                
            }
            else
            {
                // This branch is only reached if the pages field is null.
                throw new BaseWizardPageNotFoundException("The page list is not created.");
            }
        }

        /// <summary>
        /// Wizard Step Button click event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void WizardStepButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button stepButton = sender as System.Windows.Controls.Button;
            if (stepButton != null)
            {
                IBaseWizardPage wizardPage = stepButton.Tag as IBaseWizardPage;
                if (wizardPage != null)
                {                    
                    this.Navigate(wizardPage.Id);
                }
            }
        }

        /// <summary>
        /// Back button click event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.pages != null)
            {
                List<string> pageKeyList = this.pages.Keys.ToList();

                int currentPageIndex = pageKeyList.IndexOf(this.currentPageId);

                // If no page is current, the back and next buttons do nothing.
                if (currentPageIndex != -1)
                {
                    int previousPageIndex = currentPageIndex - 1;
                    if (previousPageIndex >= 0)
                    {
                        this.Navigate(pageKeyList[previousPageIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Next button click event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.pages != null)
            {
                List<string> pageKeyList = this.pages.Keys.ToList();

                int currentPageIndex = pageKeyList.IndexOf(this.currentPageId);

                if (currentPageIndex != -1)
                {
                    int nextPageIndex = currentPageIndex + 1;
                    if (nextPageIndex < pageKeyList.Count)
                    {
                        this.Navigate(pageKeyList[nextPageIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if the user clicks on yes on this confirmation.
        /// </summary>
        private bool UserConfirmsExit()
        {
            if (MessageBox.Show(
                StringResources.BaseWizard_Text_ConfirmCancel,
                StringResources.BaseWizard_Text_Confirmation,
                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                return true;
            }

            return false;
        }        

        /// <summary>
        /// Cancel button click event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Close the wizard if the user cancels the wizard
            if(this.UserConfirmsExit() == true)
            {
                // Cancel closes without calling ApplyChanges on any page.
                CallCloseComponent();
            }
        }

        /// <summary>
        /// Finish button click event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            this.FinishWizard();
        }

        protected void CallCloseComponent()
        {
            if (this.OnClose() == true)
            {
                this.InvokeActionRequested(new BaseWizardActionRequestEventArgs(BaseWizardActionRequestConstant.CloseComponentRequest));
            }
        }

        /// <summary>
        /// Notifies the parent app of an action request.
        /// </summary>
        /// <param name="e">The <see cref="BaseWizardActionRequestEventArgs"/> instance containing the event data.</param>
        public void InvokeActionRequested(BaseWizardActionRequestEventArgs e)
        {
            // The handler is copied first so an unsubscribe between the check and the call cannot
            // cause a null call.
            EventHandler<BaseWizardActionRequestEventArgs> handler = this.ActionRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region Private Methods

        /// <summary>
        /// Updates the buttons.
        /// </summary>
        private void UpdateButtons()
        {
            this.backButton.IsEnabled = true;
            this.nextButton.IsEnabled = true;
            this.finishButton.IsEnabled = true;
        }

        /// <summary>
        /// Cancel window close event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
        }
        #endregion
    }
}
