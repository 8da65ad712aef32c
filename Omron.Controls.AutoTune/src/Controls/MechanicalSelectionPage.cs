/*
 * Shows the mechanical system choice of the simple tuning and applies it when the user goes on.
 * The selector fills the page; whenever it reports a new system, the container's
 * SelectedMechanicalSystem records it. Each time the page becomes active, the selector is set back
 * to that stored choice. Next calls the selector's ApplyMechanicalSystemChanges before the
 * container moves to the configuration page.
 */
namespace Omron.Controls.AutoTune.Controls
{
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// The page of the simple tuning where the user chooses the mechanical system; going on
    /// applies its mode and rigidity to the drive parameters.
    /// </summary>
    public class MechanicalSelectionPage : AutoTuneStepPage
    {
        private readonly MechanicalSystemSelector mechanicalSelector;

        public MechanicalSelectionPage()
        {
            this.Id = PagesId.PageMechanicalSelection;
            this.mechanicalSelector = new MechanicalSystemSelector { Name = "mechanicalSelector", Dock = DockStyle.Fill };
            this.ContentPanel.Controls.Add(this.mechanicalSelector);
            // Back leads to the tuning type choice and Next to the tuning configuration page; the
            // container enables each button only if that page exists.
            this.BackButton = new NavButton(PagesId.PageTuningType);
            this.NextButton = new NavButton(PagesId.PageTuningConfiguration);
            this.LoadStrings();
        }

        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            this.mechanicalSelector.Initialize(autoTuneManager);
            // Changes in the selector flow up to the container through this handler.
            this.mechanicalSelector.MechanicalSystemChanged += this.OnMechanicalSystemChanged;
            this.mechanicalSelector.EnableValuesChangesWhenMechanicalSystemChanged = true;
        }

        public override void OnSetActive()
        {
            base.OnSetActive();
            // Without a container there is no stored choice, so the selector keeps its own state.
            if (this.ParentContainer != null)
            {
                this.mechanicalSelector.OnSetActive(this.ParentContainer.SelectedMechanicalSystem);
            }
        }

        public override void OnNextPage()
        {
            // The wizard calls OnNextPage before it navigates, so the mode and rigidity are
            // written before the next page becomes active.
            this.mechanicalSelector.ApplyMechanicalSystemChanges();
        }

        protected override void LoadStrings()
        {
            this.Caption = GetPageCaption(this.Id);
            this.PageTitle = Resources.Control_AutoTune_resChooseMechanicalSystem;
        }

        private void OnMechanicalSystemChanged(object sender, MechanicalSystemChangedEventArgs e)
        {
            if (this.ParentContainer != null)
            {
                // The container keeps the choice, so it survives leaving and returning to this
                // page.
                this.ParentContainer.SelectedMechanicalSystem = e.MechanicalSystem;
            }
        }
    }
}
