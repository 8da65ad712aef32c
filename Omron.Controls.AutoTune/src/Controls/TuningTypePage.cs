/*
 * Chooses the way of tuning with three radio buttons that map to AutomaticSimple, AutomaticPro and
 * Manual. Every change of a radio button, and each activation of the page, recomputes the group
 * from the checked button. It then points the Next button at that group's first page, stores the
 * group on the container and refreshes the wizard's buttons. The Pro and Manual choices are
 * enabled only when the container offers advanced tuning.
 */
namespace Omron.Controls.AutoTune.Controls
{
    using System;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// The first page of the wizard (<see cref="PagesId.PageTuningType"/>): the user chooses the
    /// way of tuning, which sets the container's group and the page that comes next.
    /// </summary>
    public class TuningTypePage : AutoTuneStepPage
    {
        private readonly RadioButton radioSimple;
        private readonly RadioButton radioPro;
        private readonly RadioButton radioManual;

        public TuningTypePage()
        {
            this.Id = PagesId.PageTuningType;
            // Simple is checked at the start, so with no user action the group is AutomaticSimple.
            this.radioSimple = new RadioButton { Name = "radioSimple", Text = NavigationGroup.AutomaticSimple.ToString(), Dock = DockStyle.Top, Checked = true };
            this.radioPro = new RadioButton { Name = "radioPro", Text = NavigationGroup.AutomaticPro.ToString(), Dock = DockStyle.Top };
            this.radioManual = new RadioButton { Name = "radioManual", Text = NavigationGroup.Manual.ToString(), Dock = DockStyle.Top };
            // Controls docked to the top are laid out from the last one added, so adding in
            // reverse puts Simple on top, then Pro, then Manual.
            this.ContentPanel.Controls.Add(this.radioManual);
            this.ContentPanel.Controls.Add(this.radioPro);
            this.ContentPanel.Controls.Add(this.radioSimple);
            // Switching selection raises CheckedChanged on both the old and the new button. Both
            // calls compute the same result from the final checked states.
            this.radioSimple.CheckedChanged += this.RadioCheckedChanged;
            this.radioPro.CheckedChanged += this.RadioCheckedChanged;
            this.radioManual.CheckedChanged += this.RadioCheckedChanged;
            this.LoadStrings();
        }

        public override void OnSetActive()
        {
            base.OnSetActive();
            // Without a container, or with advanced tuning off, only the simple choice can be
            // selected.
            bool advanced = this.ParentContainer != null && this.ParentContainer.EnableAdvancedTuning;
            this.radioPro.Enabled = advanced;
            this.radioManual.Enabled = advanced;
            // Resyncs the container's group and the Next target with the checked button each time
            // the page is shown.
            this.RadioCheckedChanged(this, EventArgs.Empty);
        }

        protected override void LoadStrings()
        {
            this.Caption = GetPageCaption(this.Id);
            this.PageTitle = Resources.Control_AutoTune_resModeChoice;
        }

        private void RadioCheckedChanged(object sender, EventArgs e)
        {
            // Pro takes precedence, then Manual; if neither is checked the group is
            // AutomaticSimple.
            NavigationGroup group = this.radioPro.Checked ? NavigationGroup.AutomaticPro : this.radioManual.Checked ? NavigationGroup.Manual : NavigationGroup.AutomaticSimple;
            // The target must be set before RefreshButtons, which enables Next only if the wizard
            // has a page with that id. The automatic and manual mode pages exist only when
            // advanced tuning is on.
            this.NextButton = new NavButton(group == NavigationGroup.AutomaticPro ? PagesId.PageAutoTuneModeAutomatic : group == NavigationGroup.Manual ? PagesId.PageAutoTuneModeManual : PagesId.PageMechanicalSelection);
            if (this.ParentContainer != null)
            {
                // The container raises CurrentGroupChanged only when the group actually differs.
                this.ParentContainer.CurrentGroup = group;
                this.ParentContainer.RefreshButtons();
            }
        }
    }
}
