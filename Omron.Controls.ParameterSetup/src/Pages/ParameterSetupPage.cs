using System.Windows.Controls;
using Omron.Controls.BaseWizard;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// The wizard page part shared by the pages of the parameter setup wizard: identifier, group,
    /// title and the position among the steps. A page gets its view model in InitializePage.
    /// </summary>
    public abstract class ParameterSetupPage : Page, IBaseWizardPage
    {
        /// <summary>
        /// Gets the page identifier (a G5ParameterSetupPagesId value).
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        /// Gets the group the page belongs to.
        /// </summary>
        public string PageGroup
        {
            get { return G5ParameterSetupGroupsId.GroupParameterSetup; }
        }

        /// <summary>
        /// Gets the title shown in the step list.
        /// </summary>
        public string PageTitle { get; protected set; }

        /// <summary>
        /// Gets the manager of the wizard.
        /// </summary>
        public IBaseWizardManager Manager { get; private set; }

        /// <summary>
        /// Gets the page's own next button; the pages use the wizard's buttons.
        /// </summary>
        public Button NextButton
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the page's own back button; the pages use the wizard's buttons.
        /// </summary>
        public Button BackButton
        {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the language identifier.
        /// </summary>
        public int Language { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the page is shown.
        /// </summary>
        public bool Visible
        {
            get { return this.Visibility == System.Windows.Visibility.Visible; }
            set { this.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        /// <summary>
        /// Gets a value indicating whether this is the first step.
        /// </summary>
        public bool IsFirstPage
        {
            get { return this.Id == G5ParameterSetupPagesId.BasicSettingsPage; }
        }

        /// <summary>
        /// Gets a value indicating whether this is the last step.
        /// </summary>
        public bool IsLastPage
        {
            get { return this.Id == G5ParameterSetupPagesId.FinishPage; }
        }

        /// <summary>
        /// Initializes the page with the wizard's manager.
        /// </summary>
        /// <param name="manager">A G5ParameterSetupManager.</param>
        public void Initialize(IBaseWizardManager manager)
        {
            this.Manager = manager;
            this.InitializePage((G5ParameterSetupManager)manager);
        }

        /// <summary>
        /// Called when the page is shown.
        /// </summary>
        public virtual void Activate()
        {
        }

        /// <summary>
        /// Called when the page is left.
        /// </summary>
        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// Called when the wizard closes.
        /// </summary>
        public virtual void Close()
        {
        }

        /// <summary>
        /// Called when the wizard finishes.
        /// </summary>
        public virtual void ApplyChanges()
        {
        }

        /// <summary>
        /// Creates the view model of the page and sets it as data context.
        /// </summary>
        /// <param name="manager">The wizard's manager.</param>
        protected abstract void InitializePage(G5ParameterSetupManager manager);
    }
}
