namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Interaction logic for InputSignalSettingsPage.xaml
    /// </summary>
    public partial class InputSignalSettingsPage : ParameterSetupPage
    {
        /// <summary>
        /// Initializes a new instance of the InputSignalSettingsPage class.
        /// </summary>
        public InputSignalSettingsPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model of the page.
        /// </summary>
        public InputSignalSettingsPageViewModel ViewModel { get; private set; }

        /// <summary>
        /// Gets the page identifier.
        /// </summary>
        public override string Id
        {
            get { return G5ParameterSetupPagesId.InputSignalSettingsPage; }
        }

        /// <summary>
        /// Creates the view model and sets it as data context.
        /// </summary>
        /// <param name="manager">The wizard's manager.</param>
        protected override void InitializePage(G5ParameterSetupManager manager)
        {
            this.ViewModel = new InputSignalSettingsPageViewModel();
            this.ViewModel.Initialize(manager, this);
            this.PageTitle = this.ViewModel.PageTitle;
            this.DataContext = this.ViewModel;
        }
    }
}
