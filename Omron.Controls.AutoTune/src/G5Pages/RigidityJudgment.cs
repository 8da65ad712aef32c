/*
 * Implements the "Rigidity Judgment" page of the auto-tune wizard. It puts the rigidity-setting
 * control next to two spin editors bound to device parameters Pn101 and Pn106. The constructor
 * fixes the page id and the back/next targets; Initialize then stores the tune manager, looks up
 * both parameters and fills the editors from their limits, units and values. OnSetActive and
 * UpdateParameterChanged pull fresh values and editability from those parameters, while edits in
 * the spin boxes are written back through Utilities.ChangeParameterValue. The FFT button turns the
 * servo off and sends the user to the FFT page, setting that page's navigation so it can return
 * here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Controls.AutoTune.Controls;

namespace Omron.Controls.AutoTune.G5Pages
{
    /// <summary>
    /// Rigidity Judgment User Control
    /// </summary>
    public partial class RigidityJudgment : AutoTuneStepPage
    {
        /// <summary>
        /// Stays null until Initialize receives a non-null manager; the handlers below check for
        /// that before using the device.
        /// </summary>
        private ICAAutoTuneManager tuneManager;
        /// <summary>
        /// Both parameter references are filled by LoadParameters; when the device has no such
        /// entry, the matching editor keeps its designer state.
        /// </summary>
        private ICAParameter speedLoopGain1Parameter;
        private ICAParameter speedLoopGain2Parameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="RigidityJudgment"/> class.
        /// </summary>
        public RigidityJudgment()
        {
            this.InitializeComponent();
            // This id is the page name other pages use to navigate back here; BtnFft_Click passes
            // it to the FFT page's back button.
            this.Id = "PageName.RigidityJudgment";
            this.LoadNavigationButtons();
            this.LoadStrings();
        }

        /// <summary>
        /// Initializes the specified autotune manager.
        /// </summary>
        /// <param name="autoTuneManager">The autotune manager.</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            // The base call runs before the null check, so the base page is initialized even when
            // no manager is supplied.
            base.Initialize(autoTuneManager);
            if (autoTuneManager == null)
            {
                return;
            }

            this.tuneManager = autoTuneManager;
            this.rigidityControl.Initialize(this.tuneManager);
            this.LoadParameters();
            // Strings are loaded a second time here, after the parameters, so the explanation text
            // and the rigidity control's strings are refreshed.
            this.LoadStrings();
            // The FFT button stays usable only when the parent container reports that the FFT
            // action is supported for this device.
            this.btnFFT.Enabled = this.ParentContainer.CheckActionIsSupported("PageName.FFT");
        }

        /// <summary>
        /// Called when [set active].
        /// </summary>
        public override void OnSetActive()
        {
            base.OnSetActive();
            this.rigidityControl.OnSetActive();

            // Values can change on other pages while this one is hidden, so each activation
            // reloads both editors from the parameters.
            if (this.speedLoopGain1Parameter != null)
            {
                this.spinSpeedGain1.Value = (decimal)this.speedLoopGain1Parameter.CurrentValue;
                this.spinSpeedGain1.Enabled = this.speedLoopGain1Parameter.IsEditable;
            }

            if (this.speedLoopGain2Parameter != null)
            {
                this.spinSpeedGain2.Value = (decimal)this.speedLoopGain2Parameter.CurrentValue;
                this.spinSpeedGain2.Enabled = this.speedLoopGain2Parameter.IsEditable;
            }
        }

        /// <summary>
        /// Updates the parameter changed.
        /// </summary>
        /// <param name="pars">The pars.</param>
        protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
        {
            base.UpdateParameterChanged(pars);
            this.rigidityControl.OnParameterChanged(pars);

            if (this.speedLoopGain1Parameter != null)
            {
                this.spinSpeedGain1.Value = (decimal)this.speedLoopGain1Parameter.CurrentValue;
                this.spinSpeedGain1.Enabled = this.speedLoopGain1Parameter.IsEditable;
            }

            if (this.speedLoopGain2Parameter != null)
            {
                this.spinSpeedGain2.Value = (decimal)this.speedLoopGain2Parameter.CurrentValue;
                this.spinSpeedGain2.Enabled = this.speedLoopGain2Parameter.IsEditable;
            }
        }

        /// <summary>
        /// Loads the strings of controls
        /// </summary>
        protected override void LoadStrings()
        {
            // The "4: " prefix numbers this page within the wizard's step captions.
            this.Caption = "4: " + Resources.Control_AutoTune_resRigidityJudgment;
            this.PageTitle = this.Caption;
            this.HelpTitle = Resources.Control_AutoTune_resRigidityJudgment;
            this.HelpContents = Resources.Control_AutoTune_resRigidityJudgmentHelp;

            this.btnFFT.Text = Resources.Control_AutoTune_resFFT;
            this.btnFFT.Image = ImageResources.FFT;
            this.lblExplain.Text = Resources.Control_AutoTune_resRigidityJudgmentProcess;
            this.rigidityControl.LoadStrings();
        }

        private void BtnFft_Click(object sender, EventArgs e)
        {
            // The servo is switched off before leaving for the FFT page, provided the manager,
            // device and motor manager all exist.
            if (this.tuneManager != null && this.tuneManager.Device != null && this.tuneManager.Device.MotorManager != null)
            {
                this.tuneManager.Device.MotorManager.ServoOff();
            }

            if (this.ParentContainer != null)
            {
                AutoTuneStepPage pageFft = this.ParentContainer.GetPage("PageName.FFT");
                if (pageFft != null)
                {
                    // The FFT page's back button points to this page, and its next button reuses
                    // this page's next target, so the FFT page is passed through on the way to
                    // BasicTuneResults.
                    pageFft.BackButton = new NavButton(this.Id);
                    pageFft.NextButton = this.NextButton;
                    this.ParentContainer.ActivePage = "PageName.FFT";
                }
                else
                {
                    // If the container holds no FFT page, an action request is raised instead so
                    // the parent can respond.
                    this.ParentContainer.InvokeActionRequested(new AutoTuneActionRequestEventArgs("PageName.FFT"));
                }
            }
        }

        private void LblSpeedGain1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (speedLoopGain1Parameter != null)
            {
                Utilities.ShowParameterDialogHelp(speedLoopGain1Parameter, true, this);
            }
        }

        private void LblSpeedGain2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (speedLoopGain2Parameter != null)
            {
                Utilities.ShowParameterDialogHelp(speedLoopGain2Parameter, true, this);
            }
        }

        private void LoadNavigationButtons()
        {
            this.BackButton = new NavButton("PageName.InertiaEstimation");
            this.NextButton = new NavButton("PageName.BasicTuneResults");
        }

        private void LoadParameters()
        {
            if (tuneManager != null && tuneManager.Device != null)
            {
                this.tuneManager.Device.Parameters.TryGetValue("Pn101", out this.speedLoopGain1Parameter);
                this.tuneManager.Device.Parameters.TryGetValue("Pn106", out this.speedLoopGain2Parameter);

                this.rigidityControl.LoadParameters();

                if (speedLoopGain1Parameter != null)
                {
                    this.lblSpeedGain1.Text = speedLoopGain1Parameter.ShortDescription;
                    // The spin box limits come from the parameter's own minimum and maximum, and
                    // are set before its current value is assigned.
                    this.spinSpeedGain1.Properties.MinValue = (decimal)speedLoopGain1Parameter.Minimum;
                    this.spinSpeedGain1.Properties.MaxValue = (decimal)speedLoopGain1Parameter.Maximum;
                    this.spinSpeedGain1.Value = (decimal)speedLoopGain1Parameter.CurrentValue;
                    // The range label replaces the designer text with the parameter's formatted
                    // range followed by its unit.
                    this.lblRangeSpeedGain1.Text = Utilities.GetFormattedRange(speedLoopGain1Parameter) + " " + speedLoopGain1Parameter.Unit;
                    this.spinSpeedGain1.Enabled = speedLoopGain1Parameter.IsEditable;
                }

                if (speedLoopGain2Parameter != null)
                {
                    this.lblSpeedGain2.Text = speedLoopGain2Parameter.ShortDescription;
                    this.spinSpeedGain2.Properties.MinValue = (decimal)speedLoopGain2Parameter.Minimum;
                    this.spinSpeedGain2.Properties.MaxValue = (decimal)speedLoopGain2Parameter.Maximum;
                    this.spinSpeedGain2.Value = (decimal)speedLoopGain2Parameter.CurrentValue;
                    this.lblRangeSpeedGain2.Text = Utilities.GetFormattedRange(speedLoopGain2Parameter) + " " + speedLoopGain2Parameter.Unit;
                    this.spinSpeedGain2.Enabled = speedLoopGain2Parameter.IsEditable;
                }
            }
        }

        private void SpinSpeedGain1_ValueChanged(object sender, EventArgs e)
        {
            // The spin value is decimal in the editor but is passed on as a double.
            Utilities.ChangeParameterValue(this.tuneManager, this.speedLoopGain1Parameter, (double)this.spinSpeedGain1.Value);
        }

        private void SpinSpeedGain2_ValueChanged(object sender, EventArgs e)
        {
            Utilities.ChangeParameterValue(this.tuneManager, this.speedLoopGain2Parameter, (double)this.spinSpeedGain2.Value);
        }
    }
}
