namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Interaction logic for BasicSettingsPage.xaml
    /// </summary>
    public partial class BasicSettingsPage : ParameterSetupPage
    {
        /// <summary>
        /// Initializes a new instance of the BasicSettingsPage class.
        /// </summary>
        public BasicSettingsPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model of the page.
        /// </summary>
        public BasicSettingsPageViewModel ViewModel { get; private set; }

        /// <summary>
        /// Gets the page identifier.
        /// </summary>
        public override string Id
        {
            get { return G5ParameterSetupPagesId.BasicSettingsPage; }
        }

        /// <summary>
        /// Creates the view model and sets it as data context.
        /// </summary>
        /// <param name="manager">The wizard's manager.</param>
        protected override void InitializePage(G5ParameterSetupManager manager)
        {
            this.ViewModel = new BasicSettingsPageViewModel();
            this.ViewModel.Initialize(manager, this);
            this.PageTitle = this.ViewModel.PageTitle;
            this.DataContext = this.ViewModel;
        }
    }
}
