namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Interaction logic for OutputSignalSettingsPage.xaml
    /// </summary>
    public partial class OutputSignalSettingsPage : ParameterSetupPage
    {
        /// <summary>
        /// Initializes a new instance of the OutputSignalSettingsPage class.
        /// </summary>
        public OutputSignalSettingsPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model of the page.
        /// </summary>
        public OutputSignalSettingsPageViewModel ViewModel { get; private set; }

        /// <summary>
        /// Gets the page identifier.
        /// </summary>
        public override string Id
        {
            get { return G5ParameterSetupPagesId.OutputSignalSettingsPage; }
        }

        /// <summary>
        /// Creates the view model and sets it as data context.
        /// </summary>
        /// <param name="manager">The wizard's manager.</param>
        protected override void InitializePage(G5ParameterSetupManager manager)
        {
            this.ViewModel = new OutputSignalSettingsPageViewModel();
            this.ViewModel.Initialize(manager, this);
            this.PageTitle = this.ViewModel.PageTitle;
            this.DataContext = this.ViewModel;
        }
    }
}
