using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Omron.Common.DataModel;
using Omron.Controls.AutoTune.Controls;

using Utilities = Omron.Controls.AutoTune.Controls.Utilities;

namespace Omron.Controls.AutoTune.G5Pages
{
    /// <summary>
    /// The Finish Step Page is part of the Auto Tune process.
    /// This page displays the possible post tune run actions, including
    /// fine tune, restart and save to eeprom.
    /// </summary>
    public partial class Finish : AutoTuneStepPage
    {
        #region Instance members

        ICAParameter paramInertiaUpdate = null;
        ICAParameter paramInertiaEstimate = null;
        ICAAutoTuneManager tuneManager = null;
        #endregion Instance members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Finish"/> class.
        /// </summary>
        public Finish()
        {
            InitializeComponent();
            this.Id = "PageName.Finish";
            LoadNavigationButtons();
            LoadStrings();
        }

        #endregion Constructor

        #region Public Base Class Methods

        /// <summary>
        /// Closes the page and detaches from the parent container events.
        /// </summary>
        public override void Close()
        {
            base.Close();

            // The handler is removed with a new delegate instance. This works because delegates
            // compare equal by target and method.
            if (this.ParentContainer != null)
                this.ParentContainer.CurrentGroupChanged -= new EventHandler(this.ParentContainer_CurrentGroupChanged);
        }

        /// <summary>
        /// Initializes the specified auto tune manager.
        /// </summary>
        /// <param name="autoTuneManager">The auto tune manager.</param>
        public override void Initialize(ICAAutoTuneManager autoTuneManager)
        {
            base.Initialize(autoTuneManager);
            this.tuneManager = autoTuneManager;
            // Parameters are loaded before LoadStrings runs again, so the inertia button's enabled
            // state and text reflect whether Pn632.2-3 was found. The constructor call runs before
            // this point, so the button starts disabled.
            LoadParameters();
            // override string from preferences to get real time mode appropriate titles
            LoadStrings();

            // Close removes this handler. Each Initialize adds it again, so Initialize and Close
            // are expected to be called in pairs.
            if (this.ParentContainer != null)
                this.ParentContainer.CurrentGroupChanged += new EventHandler(this.ParentContainer_CurrentGroupChanged);

            // Sets the save button's state once at start-up, before any online-change notification
            // arrives.
            if (this.tuneManager != null && this.tuneManager.Device != null)
                OnOnlineChanged(this.tuneManager.Device.IsOnline);
        }
        
        /// <summary>
        /// Called when the device online status changes.
        /// </summary>
        /// <param name="online">if set to <c>true</c> [online].</param>
        public override void OnOnlineChanged(bool online)
        {
            if (this.tuneManager != null && this.tuneManager.Device != null)
            {
                // Saving to EEPROM is allowed only while the device reports itself online.
                this.btnSaveToEEPROM.Enabled = this.tuneManager.Device.IsOnline;
            }
        }

        /// <summary>
        /// Called when the page becomes active.
        /// </summary>
        public override void OnSetActive()
        {
            base.OnSetActive();

            if (this.ParentContainer != null)
            {
                // This runs before the inertia reset below, which compares the parameters'
                // CurrentValue.
                this.ParentContainer.UploadParameters();

                // The step number depends on the navigation group: 6 for AutomaticPro and 5 for
                // Manual. Any other group keeps the existing Caption. The same numbering appears
                // in LoadStrings and ParentContainer_CurrentGroupChanged and must be kept in step
                // with them.
                if (this.ParentContainer.CurrentGroup == NavigationGroup.AutomaticPro)
                {
                    this.Caption = "6: " + Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
                    this.PageTitle = this.Caption;
                }
                if (this.ParentContainer.CurrentGroup == NavigationGroup.Manual)
                {
                    this.Caption = "5: " + Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
                    this.PageTitle = this.Caption;
                }
            }

            // reset inertia update and estimation
            if (this.paramInertiaUpdate != null)
            {
                // Pn002.1 is read only in factory setting or axis not in config and operation mode,
                // when axis is in this state, Pn632.0-1 and Pn632.2-3 are also read only
                if (this.paramInertiaUpdate.IsEditable == false || this.paramInertiaEstimate.IsEditable == false)
                {
                    ICAParameter param;
                    // Only when either inertia value is not already 0 does this touch Pn002.
                    // Otherwise the read-only path writes nothing and Pn002 is left as it was.
                    if (this.paramInertiaUpdate.CurrentValue != 0.0 || this.paramInertiaEstimate.CurrentValue != 0.0)
                    {
                        // If Pn002 is not in the device's parameter set, the inertia values are
                        // left unchanged in this read-only case.
                        if (this.tuneManager.Device.Parameters.TryGetValue("Pn002", out param) == true)
                        {
                            // Pn002's value is captured before the temporary write of 6.0 so it
                            // can be put back once both inertia parameters have been written.
                            double param2OldValue = param.CurrentValue;
                            // firstly, temporarily change Pn002
                            Utilities.ChangeParameterValue(this.tuneManager, param, 6.0);

                            // Going by the read-only note above, these two writes must stay
                            // between the Pn002 change and its restore. Moved outside, they would
                            // target parameters that are read-only.
                            Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaUpdate, 0.0);
                            Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaEstimate, 0.0);

                            // finally, restore Pn002 value
                            Utilities.ChangeParameterValue(this.tuneManager, param, param2OldValue);
                        }
                    }
                }
                else
                {
                        // When both parameters are editable, no Pn002 change is needed. Note that
                        // this branch writes each parameter's DefaultValue, while the read-only
                        // branch writes 0.
                        Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaUpdate, paramInertiaUpdate.DefaultValue);
                        Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaEstimate, paramInertiaEstimate.DefaultValue);
                }
            }
        }

        /// <summary>
        /// Loads the String resources.
        /// </summary>
        protected override void LoadStrings()
        {
            // Sets the unnumbered caption first. The numbered prefix is applied at the end only
            // when a ParentContainer with a matching group exists.
            this.Caption = Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
            this.PageTitle = this.Caption;
            this.HelpTitle = Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
            this.HelpContents = Omron.Common.Resources.Resources.Control_AutoTune_resFinishHelp;

            this.lcgFinish.Text = Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
            this.lcgFineTune.Text = Omron.Common.Resources.Resources.Control_AutoTune_resFineAdjustment;
            this.lcgRestartTune.Text = Omron.Common.Resources.Resources.Control_AutoTune_resRestart;

            this.lblFineTune.Text = Omron.Common.Resources.Resources.Control_AutoTune_resFineAdjustmentQ;
            this.lblDisableSafety.Text = Omron.Common.Resources.Resources.Control_AutoTune_resSafetyDisable;
            this.lblDisableSafety.Appearance.Image = Omron.Common.Resources.ImageResources.warning;
            this.lblDisableSafety.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHelpInertia.Text = Omron.Common.Resources.Resources.Control_AutoTune_resInertiaCondition;
            // The inertia button is enabled only when Pn632.2-3 was found on the device. This
            // holds only after LoadParameters has run.
            if (this.paramInertiaUpdate != null)
            {
                this.btnDisableInertiaUpdate.Enabled = true;
                // The format receives the parameter's Index and the value 1, which is the value
                // BtnDisableInertiaUpdate_Click writes.
                this.btnDisableInertiaUpdate.Text = String.Format(CultureInfo.CurrentCulture, Omron.Common.Resources.Resources.Control_AutoTune_resDisableInertia, this.paramInertiaUpdate.Index, 1);
            }
            else
            {
                this.btnDisableInertiaUpdate.Enabled = false;
            }
            this.lblDisableQ.Text = Omron.Common.Resources.Resources.Control_AutoTune_resDisableQuestion;
            this.lblSaveEepQ.Text = Omron.Common.Resources.Resources.Control_AutoTune_resSaveEepromExplain;
            this.lblRestartTune.Text = Omron.Common.Resources.Resources.Control_AutoTune_resRestartDescription;
            this.btnDisable.Text = Omron.Common.Resources.Resources.Control_AutoTune_resDisable;
            this.btnFineTune.Text = Omron.Common.Resources.Resources.Control_AutoTune_resFineAdjustmentResults;
            this.btnSaveToEEPROM.Text = Omron.Common.Resources.Resources.Control_AutoTune_resSaveEeprom;
            this.btnSaveToEEPROM.Image = Omron.Common.Resources.ImageResources.saveToEEPROM;
            this.btnRestart.Text = Omron.Common.Resources.Resources.Control_AutoTune_resRestart;

            if (this.ParentContainer != null)
            {
                if (this.ParentContainer.CurrentGroup == NavigationGroup.AutomaticPro)
                {
                    this.Caption = "6: " + Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
                    this.PageTitle = this.Caption;
                }
                if (this.ParentContainer.CurrentGroup == NavigationGroup.Manual)
                {
                    this.Caption = "5: " + Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
                    this.PageTitle = this.Caption;
                }
            }
        }

        #endregion Public Base Class Methods

        #region Control Events/Callbacks

        /// <summary>
        /// Handles the Click event of the btnDisable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnDisable_Click(object sender, EventArgs e)
        {
            if (this.tuneManager != null)
            {
                if (this.tuneManager.Device != null && this.tuneManager.Device.ParameterManager != null)
                {
                    // get all the auto configuration parameters and reset to default values; Pn002 is set to no auto
                    ICollection<ICAParameter> params1 = this.tuneManager.Device.ParameterManager.FindParametersByRole("AUTO_CONF");
                    foreach (ICAParameter param in params1)
                    {
                        // Pn002 is forced to 0 (no auto), not its default. Every other AUTO_CONF
                        // parameter goes to its default. An empty collection changes nothing.
                        Utilities.ChangeParameterValue(this.tuneManager, param, param.Index == "Pn002" ? 0.0 /*no auto*/ : param.DefaultValue);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the btnDisableInertiaUpdate.Click event of the Finish control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnDisableInertiaUpdate_Click(object sender, EventArgs e)
        {
            if (this.paramInertiaUpdate != null)
            {
                // Pn002.1 is read only in factory setting or axis not in config and operation mode,
                // when axis is in this state, Pn632.0-1 and Pn632.2-3 are also read only
                if (this.paramInertiaUpdate.IsEditable == false || this.paramInertiaEstimate.IsEditable == false)
                {
                    ICAParameter param;
                    // This mirrors the reset in OnSetActive but targets 1 for both parameters.
                    // Pn002 is not touched when both are already 1.
                    if (this.paramInertiaUpdate.CurrentValue != 1.0 || this.paramInertiaEstimate.CurrentValue != 1.0)
                    {
                        if (this.tuneManager.Device.Parameters.TryGetValue("Pn002", out param) == true)
                        {
                            double param2OldValue = param.CurrentValue;
                            // firstly, temporarily change Pn002
                            Utilities.ChangeParameterValue(this.tuneManager, param, 6.0);
                            // These writes must stay between the temporary Pn002 change and its
                            // restore, as in OnSetActive.
                            Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaUpdate, 1.0);
                            Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaEstimate, 1.0);

                            // finally, restore Pn002 value
                            Utilities.ChangeParameterValue(this.tuneManager, param, param2OldValue);
                        }
                    }
                }
                else
                {
                    Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaUpdate, 1.0);
                    Utilities.ChangeParameterValue(this.tuneManager, this.paramInertiaEstimate, 1.0);
                }
            }

        }

        /// <summary>
        /// Handles the Click event of the btnFineTune control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnFineTune_Click(object sender, EventArgs e)
        {
            if (this.ParentContainer != null)
            {
                AutoTuneStepPage page = this.ParentContainer.GetPage("PageName.FunctionList");
                if (page != null)
                {
                    // make our button work
                    page.BackButton = new NavButton(this.Id);
                    this.ParentContainer.ActivePage = "PageName.FunctionList";
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRestart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnRestart_Click(object sender, EventArgs e)
        {
            if (this.ParentContainer != null)
                this.ParentContainer.ActivePage = "PageName.RealTimeTune";
        }

        /// <summary>
        /// Handles the btnSaveToEEPROM.Click event of the Finish control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnSaveToEEPROM_Click(object sender, EventArgs e)
        {
            if (this.ParentContainer != null)
                this.ParentContainer.SaveToEeprom();
        }

        #endregion Control Events/Callbacks

        #region Private Methods

        /// <summary>
        /// Loads the back navigation buttons for this page
        /// </summary>
        private void LoadNavigationButtons()
        {
            // From this page, back navigation prefers the "PageName.All" page.
            this.PreferedBackButtons.Add(new NavButton("PageName.All"));
            this.BackButton = new NavButton(true);
        }

        /// <summary>
        /// Loads the different parameters that might be displayed by this page
        /// </summary>
        private void LoadParameters()
        {
            // TryGetValue leaves a field null when its key is absent. A null paramInertiaUpdate
            // skips the inertia reset in OnSetActive and disables the inertia button.
            if (this.tuneManager != null)
            {
                // inertia update, Pn632.2-3
                this.tuneManager.Device.Parameters.TryGetValue("Pn632.2-3", out this.paramInertiaUpdate);
                // inertia estimation, Pn632.0-1
                this.tuneManager.Device.Parameters.TryGetValue("Pn632.0-1", out this.paramInertiaEstimate);
            }
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// When the current tune mode is changed, this event handler is called.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void ParentContainer_CurrentGroupChanged(object sender, EventArgs e)
        {
            // Keeps the step-numbered caption current when the group changes while this page
            // exists.
            if (this.ParentContainer != null)
            {
                if (this.ParentContainer.CurrentGroup == NavigationGroup.AutomaticPro)
                {
                    this.Caption = "6: " + Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
                    this.PageTitle = this.Caption;
                }
                if (this.ParentContainer.CurrentGroup == NavigationGroup.Manual)
                {
                    this.Caption = "5: " + Omron.Common.Resources.Resources.Control_AutoTune_resFinish;
                    this.PageTitle = this.Caption;
                }
            }
        }

        /// <summary>
        /// Handles the link click event of the help Inertia Conditions link.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void LblHelpInertia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ShowHelpDialog(Omron.Common.Resources.Resources.Control_AutoTune_resInertiaRatioConditions, Omron.Common.Resources.Resources.Control_AutoTune_resInertiaCondition, this);
        }

        #endregion Event Handlers
    }
}
