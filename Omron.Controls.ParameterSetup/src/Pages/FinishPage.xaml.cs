namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Interaction logic for FinishPage.xaml
    /// </summary>
    public partial class FinishPage : ParameterSetupPage
    {
        /// <summary>
        /// Initializes a new instance of the FinishPage class.
        /// </summary>
        public FinishPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model of the page.
        /// </summary>
        public FinishPageViewModel ViewModel { get; private set; }

        /// <summary>
        /// Gets the page identifier.
        /// </summary>
        public override string Id
        {
            get { return G5ParameterSetupPagesId.FinishPage; }
        }

        /// <summary>
        /// Applies the wizard values to the document when the wizard finishes.
        /// </summary>
        public override void ApplyChanges()
        {
            this.ViewModel.ApplyWizardsParameterToDocumentParameters();
        }

        /// <summary>
        /// Releases the parameter editor when the wizard closes.
        /// </summary>
        public override void Close()
        {
            this.ViewModel.Dispose();
        }

        /// <summary>
        /// Creates the view model and sets it as data context.
        /// </summary>
        /// <param name="manager">The wizard's manager.</param>
        protected override void InitializePage(G5ParameterSetupManager manager)
        {
            this.ViewModel = new FinishPageViewModel();
            this.ViewModel.Initialize(manager, this);
            this.PageTitle = this.ViewModel.PageTitle;
            this.DataContext = this.ViewModel;
        }
    }
}
