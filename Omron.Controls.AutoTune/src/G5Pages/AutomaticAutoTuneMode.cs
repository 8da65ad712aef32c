/*
 * Runs one automatic-tuning step of the wizard: it edits Pn002 through seven radio buttons, edits
 * Pn003 through a spin box mirrored by a bar chart, and hosts a mechanical system selector and a
 * motion profile control. The constructor creates the controls, groups the buttons and hooks their
 * handlers. Initialize then takes the tune manager, loads Pn002 and Pn003, and wires the profile
 * and the selector. User edits go to the device through Utilities.ChangeParameterValue, and device
 * change sets come back through UpdateParameterChanged. The motion source, the mechanical system
 * and the language are shared with the parent container so that they survive page switches.
 * Choosing the custom mode opens a parameter editor in a popup.
 */
namespace Omron.Controls.AutoTune.G5Pages
{
   using Omron.Common.DataModel;
   using Omron.Controls.AutoTune.Controls;
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using Omron.Common.Resources;
   using System.Globalization;
   using DevExpress.XtraLayout.Utils;
   using Omron.Controls.Jog;
   using Omron.Controls.PE4NET;

   /// <summary>
   /// The AutomaticAutoTuneMode page of the adjustment wizard.
   /// Lets the user choose the tuning mode, the rigidity, the mechanical system and the motion control.
   /// </summary>
   public class AutomaticAutoTuneMode : AutoTuneStepPage
   {
      /// <summary>
      /// The chosen mode.
      /// </summary>
      private ICAParameter modeChoiceParameter;

      /// <summary>
      /// The set of radio button controls in the UI for the mode choice values
      /// </summary>
      private RadioButton[] modeChoiceValues;

      /// <summary>
      /// The chosen rigidity.
      /// </summary>
      private ICAParameter rigidityParameter;

      /// <summary>
      /// Stores the current tune manager.
      /// </summary>
      private ICAAutoTuneManager tuneManager;

      /// <summary>
      /// Common PE control popup
      /// </summary>
      private PopupDialog commonDialog;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Designer-created controls. LoadControls places the seven btnPn002v buttons in
      /// modeChoiceValues, and that array's order, not the order of these fields, decides which
      /// Pn002 value each button stands for.
      /// </summary>
      private DevExpress.XtraLayout.LayoutControl lcPn002Mode;
      private System.Windows.Forms.LinkLabel lblPn002Name;
      private System.Windows.Forms.RadioButton btnPn002v0;
      private System.Windows.Forms.RadioButton btnPn002v1;
      private System.Windows.Forms.RadioButton btnPn002v2;
      private System.Windows.Forms.RadioButton btnPn002v3;
      private System.Windows.Forms.RadioButton btnPn002v4;
      private System.Windows.Forms.RadioButton btnPn002v5;
      private System.Windows.Forms.RadioButton btnPn002v6;
      /// <summary>
      /// Carries the caption for Pn002 option 6. Clicking it selects the custom mode and opens the
      /// parameter editor popup.
      /// </summary>
      private System.Windows.Forms.LinkLabel btnPn002v6Text;
      private DevExpress.XtraLayout.LayoutControlGroup lcgModeChoice;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002Link;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v0;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v1;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v2;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v3;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v4;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v5;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v6;
      private DevExpress.XtraLayout.LayoutControlItem layoutItemPn002v6Text;
      private DevExpress.XtraLayout.LayoutControl lcMain;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
      private DevExpress.XtraEditors.LabelControl lblMotionProfileTitle;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
      private DevExpress.XtraEditors.LabelControl lblMotionProfileExplain;
      private DevExpress.XtraLayout.LayoutControlGroup lcgMotionControlChoice;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
      /// <summary>
      /// Sized from the Pn003 maximum in LoadParameters, then kept equal to the spin value by
      /// StiffnessSpin_ValueChanged.
      /// </summary>
      private BarChart rigidityMeter;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
      private System.Windows.Forms.LinkLabel lblPn003Name;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
      /// <summary>
      /// Every ValueChanged on this spin writes Pn003, so each programmatic assignment to Value is
      /// also a write to the device.
      /// </summary>
      private DevExpress.XtraEditors.SpinEdit stiffnessSpin;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
      private DevExpress.XtraEditors.LabelControl lblMechanicalSelect;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
      /// <summary>
      /// Motion source selector. Its choice is copied into the parent container so that other pages
      /// can read it.
      /// </summary>
      private JogMotionProfile jogMotionProfile1;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
      /// <summary>
      /// Mechanical system selector. Its selection is stored in the container and restored in
      /// OnSetActive.
      /// </summary>
      private MechanicalSystemSelector mechanicalSelector;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

      /// <summary>
      /// Initializes a new instance of the AutomaticAutoTuneMode class.
      /// Load the form controls.
      /// </summary>
      public AutomaticAutoTuneMode()
      {
         // Has to come first, because LoadControls reads the button fields and they stay null
         // until the designer code creates them.
         this.InitializeComponent();

         // Other wizard pages navigate here through NavButton instances built with this exact Id
         // string, so renaming it breaks their Back/Next links.
         this.Id = "PageName.TuneModeAutomatic";

         // Sets Back and Next to neighbouring page ids. The wizard resolves those ids to pages.
         this.LoadNavigationButtons();
         // LoadControls has to run before Initialize, because LoadParameters and
         // UpdateParameterChanged index into the modeChoiceValues array it builds.
         this.LoadControls();
         // At this point no parameters are loaded, so only the fixed captions are set. Initialize
         // calls this again once Pn002 and Pn003 are known.
         this.LoadStrings();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">A flag indicating if it should dispose.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Close the popup dialog and release the motion profile when the page closes.
      /// </summary>
      public override void Close()
      {
         // The base close runs first, and the popup and the profile are released afterwards.
         base.Close();
         if (this.commonDialog != null)
         {
            this.commonDialog.Hide();
            this.commonDialog.Dispose();
         }

         if (this.jogMotionProfile1 != null)
         {
            // Unhook the handler before OnClose so that closing the profile cannot push a value
            // into the container.
            this.jogMotionProfile1.SelectedMotionControlChanged -= this.jogMotionProfile1_SelectedMotionControlChanged;
            // Called even when no handler was hooked, for example when Initialize got a null
            // manager.
            this.jogMotionProfile1.OnClose();
         }
      }

      /// <summary>
      /// Initialize the step page.
      /// </summary>
      /// <param name="autoTuneManager">The tuneManager object we are attached to</param>
      public override void Initialize(ICAAutoTuneManager autoTuneManager)
      {
         // The base class is initialised even for a null manager, so its own setup does not depend
         // on that check.
         base.Initialize(autoTuneManager);

         // Without a manager the parameter fields stay null, and every handler checks for that, so
         // the page shows but writes nothing.
         if (autoTuneManager == null)
         {
            return;
         }

         // Kept for the handlers, which pass it to every parameter write and reach the device
         // through it.
         this.tuneManager = autoTuneManager;

         // The handler is attached only after Initialize, so any SelectedMotionControlChanged
         // raised during initialisation is not copied into the container.
         this.jogMotionProfile1.Initialize(tuneManager.Device);
         this.jogMotionProfile1.ParentApplication = AutoTuneControl.ParentApplication;
         this.jogMotionProfile1.SelectedMotionControlChanged += new System.EventHandler(this.jogMotionProfile1_SelectedMotionControlChanged);
         
         // Parameters must be loaded before LoadStrings, because the labels and help text embed
         // their Index and ShortDescription.
         this.LoadParameters();
         this.LoadStrings();
         // The change handler is attached after Initialize, so the selector's starting selection
         // is not stored in the container by this handler.
         this.mechanicalSelector.Initialize(tuneManager);
         this.mechanicalSelector.MechanicalSystemChanged += this.OnMechanicalSystemChanged;
         // Set last, so the selector can alter values on a system change only once it is fully
         // wired.
         this.mechanicalSelector.EnableValuesChangesWhenMechanicalSystemChanged = true;
      }

      /// <summary>
      /// Update the page from a parameters change.
      /// </summary>
      /// <param name="pars"> The change set. </param>
      protected override void UpdateParameterChanged(ICollection<ICAParameter> pars)
      {
         // The base update runs before this page refreshes its own controls.
         base.UpdateParameterChanged(pars);

         if (this.modeChoiceParameter != null)
         {
            // The cast truncates. For example, a CurrentValue of 2 selects btnPn002v2. Checking it
            // raises Button_CheckedChanged, which writes 2 back to Pn002, but only when the button
            // was not already checked.
            int value = (int)this.modeChoiceParameter.CurrentValue;

            // The current value is used as an index into the seven buttons, so values of 7 or more
            // leave the buttons unchanged.
            if (value < this.modeChoiceValues.Length)
            {
               RadioButton control = this.modeChoiceValues[value];
               if (control != null)
               {
                  // Because all seven buttons share lcPn002Mode as parent, checking one clears the
                  // one that was checked before.
                  control.Checked = true;
               }
            }
         }

         if (this.rigidityParameter != null)
         {
            // The mode buttons are refreshed on every change set, but the spin is only rewritten
            // when Pn003 itself changed.
            if (pars.Contains(this.rigidityParameter))
            {
               // Assigning Value can raise StiffnessSpin_ValueChanged, which also moves the meter
               // and writes the same value back to Pn003.
               this.stiffnessSpin.Value = (decimal)this.rigidityParameter.CurrentValue;
            }
         }
      }

      /// <summary>
      /// Refresh the step page.
      /// </summary>
      public override void OnSetActive()
      {
         // The base refresh runs before the mode buttons, the motion source and the mechanical
         // system are synced.
         base.OnSetActive();

         if (this.modeChoiceParameter != null)
         {
            // Each option sets its button checked or unchecked by comparing it with the current
            // value. Buttons with no matching option keep their state.
            foreach (ICAOption option in this.modeChoiceParameter.Options)
            {
               // Option values double as indexes into modeChoiceValues, so Pn002 options must stay
               // within 0 to 6.
               this.modeChoiceValues[option.Value].Checked = this.modeChoiceParameter.CurrentValue == option.Value;
            }
         }

         // Without a container, neither the motion source nor the mechanical system is synced on
         // activation.
         if (this.ParentContainer != null)
         {
            // When both motion sources are available, the shared choice in the container wins.
            // Otherwise the profile's fixed setting is copied into the container.
            if (jogMotionProfile1.IsApplicationMotionEnabled && jogMotionProfile1.IsExternalMotionEnabled)
            {
               // Example: both sources enabled and the container holds true, so the profile
               // switches to external motion.
               jogMotionProfile1.IsExternalMotionControl = ParentContainer.IsExternalMotionController;
            }
            else
            {
               ParentContainer.IsExternalMotionController = jogMotionProfile1.IsExternalMotionControl;
            }

            // The container holds the mechanical system, so a selection made earlier survives
            // leaving and returning to the page.
            this.mechanicalSelector.OnSetActive(this.ParentContainer.SelectedMechanicalSystem);
         }
      }

      /// <summary>
      /// Load strings from the resources.
      /// </summary>
      protected override void LoadStrings()
      {
         // The "2: " prefix numbers this step in the wizard caption.
         this.Caption = "2: " + Resources.Control_AutoTune_resTuneMode;
         // The page title repeats the numbered caption.
         this.PageTitle = this.Caption;
         // The help title has no step number.
         this.HelpTitle = Resources.Control_AutoTune_resTuneMode;

         if (modeChoiceParameter != null)
         {
            // A single format argument: the index and the short description joined by " - ".
            this.HelpContents = string.Format(CultureInfo.CurrentCulture, Resources.Control_AutoTune_resTuneConfigHelpContent, this.modeChoiceParameter.Index + " - " + this.modeChoiceParameter.ShortDescription);
         }

         if (this.modeChoiceParameter != null)
         {
            // Replaces the designer placeholder text with the parameter index followed by the
            // localised mode-choice text.
            this.lblPn002Name.Text = this.modeChoiceParameter.Index + " " + Resources.Control_AutoTune_resModeChoice;
         }

         if (this.modeChoiceParameter != null && this.rigidityParameter != null)
         {
            // Format arguments are, in order, the Pn002 short description, the Pn002 index and the
            // Pn003 index.
            this.lblMechanicalSelect.Text = string.Format(CultureInfo.CurrentCulture, Resources.Control_AutoTune_resChooseMechanicalSystem, modeChoiceParameter.ShortDescription, modeChoiceParameter.Index, rigidityParameter.Index);
         }

         // These captions do not depend on parameters, so they are correct after the constructor's
         // first call.
         this.lblMotionProfileTitle.Text = Resources.Control_AutoTune_resMotionProfiler;
         this.lblMotionProfileExplain.Text = Resources.Control_AutoTune_resMotionProfilerExplain;

         if (this.ParentContainer != null)
         {
            // When there is no container, for example during the constructor call, the profile
            // keeps whatever language it already had.
            this.jogMotionProfile1.Language = this.ParentContainer.Language;
         }
      }

      /// <summary>
      /// Launch PE control.
      /// </summary>
      /// <param name="sender">Object sending the event.</param>
      /// <param name="e">Event arguments.</param>
      private void BtnPn002v6Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // A new editor is built on every click. The popup below takes it as its child control.
         PEControl control = new PEControl();
         if (this.tuneManager != null && this.tuneManager.Device != null && this.tuneManager.Device.ParameterManager != null)
         {
            // Without a device or parameter manager, the editor is created with no parameters
            // loaded.
            control.LoadParameter(this.tuneManager.Device.ParameterManager.FindParametersByRole("TUNE_CUSTOM"));
            // The editor's online state follows the device at the moment of the click and is not
            // updated afterwards.
            control.Online = this.tuneManager.Device.IsOnline;
         }

         if (this.ParentContainer != null)
         {
            control.Language = this.ParentContainer.Language;
         }
         
         // Checking the custom button fires Button_CheckedChanged, which writes 6 to Pn002 before
         // the editor opens.
         this.btnPn002v6.Checked = true;

         // Without Pn002 the custom button is still checked, but no dialog opens.
         if (this.modeChoiceParameter != null)
         {
            // Stays empty if no option has the value 6.
            string value = string.Empty;
            // The loop does not stop at the first match, so if several options have value 6, the
            // last caption is used.
            foreach (ICAOption option in this.modeChoiceParameter.Options)
            {
               // If no option has value 6, the title holds only the index and the edit text.
               if (option.Value == 6)
               {
                  value = option.Caption;
               }
            }

            // Only one editor popup exists at a time, and any previous one is hidden and disposed
            // first.
            if (this.commonDialog != null)
            {
               this.commonDialog.Hide();
               this.commonDialog.Dispose();
            }

            // Title format: the index, " : ", the option 6 caption, a space and the localised edit
            // text.
            this.commonDialog = new PopupDialog(control, this.modeChoiceParameter.Index + " : " + value + " " + Resources.Control_AutoTune_resEdit);
            // The page is passed as the popup's owner.
            this.commonDialog.Show(this);
            this.commonDialog.Shown += CommonDialog_Shown;
         }
      }

      /// <summary>
      /// Mode radio button changed, store the chosen mode in the parameter.
      /// </summary>
      /// <param name="sender">Object sending the event.</param>
      /// <param name="e">Event arguments.</param>
      private void Button_CheckedChanged(object sender, EventArgs e)
      {
         // A null sender is ignored rather than cast.
         if (sender == null)
         {
            return;
         }

         // CheckedChanged fires for the button losing its check as well as the one gaining it.
         // Only the checked one writes, so switching modes writes Pn002 once.
         if (((RadioButton)sender).Checked)
         {
            // The value stays -1 if the sender is not one of the seven buttons, and then nothing
            // is written.
            int selectedValue = -1;
            // Searches the seven entries for the sender by reference.
            for (int i = 0; i < this.modeChoiceValues.Length; i++)
            {
               RadioButton radioButton = this.modeChoiceValues[i];
               if (radioButton == sender)
               {
                  // A button's position in modeChoiceValues is the Pn002 value it stands for.
                  selectedValue = i;
               }
            }

            if (selectedValue != -1)
            {
               // Example: when btnPn002v3 becomes checked, the loop finds i = 3 and Pn002 is set
               // to 3.
               Utilities.ChangeParameterValue(this.tuneManager, this.modeChoiceParameter, selectedValue);            }
         }
      }
      /// <summary>
      /// Our common dialog has been shown, make sure the PE control is OK.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The event arguments.</param>
      private void CommonDialog_Shown(object sender, EventArgs e)
      {
         // Returns null when the sender is not a PopupDialog, and then nothing happens.
         PopupDialog theForm = sender as PopupDialog;

         // This is an exact type match, so a control derived from PEControl is not prepared here.
         if (theForm != null && theForm.ChildControl.GetType() == typeof(PEControl))
         {
            PEControl theControl = theForm.ChildControl as PEControl;
            if (theControl != null)
            {
               if (this.ParentContainer != null)
               {
                  // Front load the UI stuff to make it look better.
                  this.ParentContainer.GridProperties.ApplySettingsToGrid(theControl);
                  // The grid settings, editor setup and help text are applied only when a parent
                  // container exists. Focusing the first parameter happens either way.
                  this.ParentContainer.InitParamEdit(theControl);
                  // Loads the editor's help HTML in the container's language.
                  Utilities.LoadHtmlFirstTime(this.ParentContainer.Language, theControl);
               }

               // Moves focus to the first visible parameter row of the editor.
               theControl.FocusParameterFirstVisible();
            }
         }
      }

      /// <summary>
      /// Opens the help dialog for Pn002, with this page as owner.
      /// </summary>
      private void LblPn002Name_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         Utilities.ShowParameterDialogHelp(this.modeChoiceParameter, true, this ); 
      }

      /// <summary>
      /// The same help call as for Pn002, but for Pn003.
      /// </summary>
      private void LblPn003Name_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         Utilities.ShowParameterDialogHelp(this.rigidityParameter, true, this ); 
      }

      /// <summary>
      /// Wire up the controls.
      /// </summary>
      private void LoadControls()
      {
         // The array position is the Pn002 value: index 0 holds btnPn002v0 and index 6 holds the
         // custom button. Button_CheckedChanged and the option loops both depend on this.
         this.modeChoiceValues = new RadioButton[] { 
            this.btnPn002v0, 
            this.btnPn002v1, 
            this.btnPn002v2, 
            this.btnPn002v3, 
            this.btnPn002v4, 
            this.btnPn002v5,
            this.btnPn002v6 };

         foreach (RadioButton control in this.modeChoiceValues)
         {
            // Buttons are cleared before the handler is attached, so this reset never writes to
            // Pn002.
            control.Checked = false;
            // Each of the seven buttons shares one handler, which finds the value from the
            // button's position in the array.
            control.CheckedChanged += this.Button_CheckedChanged;
         }
      }

      /// <summary>
      /// Load the navigation buttons for this screen..
      /// </summary>
      private void LoadNavigationButtons()
      {
         // These ids must match the Id values set by the neighbouring pages.
         this.BackButton = new NavButton("PageName.RealTimeTune");
         // The next step is the page registered as "PageName.InertiaEstimation".
         this.NextButton = new NavButton("PageName.InertiaEstimation");
      }

      /// <summary>
      /// Load the parameters from storage.
      /// </summary>
      private void LoadParameters()
      {
         // Load up the mode options.
         if (this.tuneManager != null && this.tuneManager.Device != null)
         {
            // On a miss, TryGetValue leaves the field null, so the Pn003 controls keep their
            // designer values and every Pn003 handler does nothing.
            if (this.tuneManager.Device.Parameters.TryGetValue("Pn003", out this.rigidityParameter))
            {
               // The meter is sized from the parameter maximum before its current value is set.
               this.rigidityMeter.Initialize((int)this.rigidityParameter.Maximum);
               // Truncated to int, as the meter works in whole values.
               this.rigidityMeter.CurrentValue = (int)this.rigidityParameter.CurrentValue;
               // rigidityParameter is already set here, so when this value differs from the spin's
               // starting 0, StiffnessSpin_ValueChanged fires and writes the same value back to
               // Pn003. The value is assigned before the range below is applied.
               this.stiffnessSpin.Value = (decimal)this.rigidityParameter.CurrentValue;
               // The spin range follows the parameter limits. Together with Increment 1 and the
               // "f0" mask, it accepts whole rigidity levels only.
               this.stiffnessSpin.Properties.MinValue = (Decimal)this.rigidityParameter.Minimum;
               this.stiffnessSpin.Properties.MaxValue = (Decimal)this.rigidityParameter.Maximum;
               // One step per spin-button click.
               this.stiffnessSpin.Properties.Increment = 1;
               
               // Replaces the designer placeholder text with the index and the short description.
               this.lblPn003Name.Text = this.rigidityParameter.Index + " " + this.rigidityParameter.ShortDescription;
            }

            // Pn002 is looked up after Pn003. Both must be set before LoadStrings can fill the
            // mechanical system label.
            if (this.tuneManager.Device.Parameters.TryGetValue("Pn002", out this.modeChoiceParameter))
            {
               foreach (ICAOption option in this.modeChoiceParameter.Options)
               {
                  // tuneManager and the parameter are already set, so checking a button here also
                  // runs Button_CheckedChanged and writes the current value back to Pn002.
                  this.modeChoiceValues[option.Value].Checked = this.modeChoiceParameter.CurrentValue == option.Value;
                  // The custom option's caption goes on the link label, because btnPn002v6 is a
                  // bare 15-pixel radio button.
                  if (option.Value != 6)
                  {
                     // For example, option 2 is shown as "2:" followed by its caption on the radio
                     // button itself.
                     this.modeChoiceValues[option.Value].Text = option.Value + ":" + option.Caption;
                  }
                  else
                  {
                     this.btnPn002v6Text.Text = option.Value + ":" + option.Caption;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Stiffness value changed, display that in the bar chart.
      /// </summary>
      /// <param name="sender">The object sending the event.</param>
      /// <param name="e">The event arguments.</param>
      private void StiffnessSpin_ValueChanged(object sender, EventArgs e)
      {
         // Without Pn003, the meter is left as it is and nothing is written.
         if (this.rigidityParameter != null)
         {
            // The cast to int drops any fraction, which the "f0" mask keeps from appearing.
            this.rigidityMeter.CurrentValue = (int)this.stiffnessSpin.Value;
            // The decimal is converted to double for the parameter write.
            Utilities.ChangeParameterValue(tuneManager, rigidityParameter, Convert.ToDouble(this.stiffnessSpin.Value));
         }
      }

      /// <summary>
      /// Update global parameters when user changes the motion type.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The event arguments.</param>
      private void jogMotionProfile1_SelectedMotionControlChanged(object sender, EventArgs e)
      {
         // With no container, the profile's choice stays local to this page.
         if (this.ParentContainer != null)
         {
            // The container keeps the motion source so other pages share it. OnSetActive reads it
            // back.
            this.ParentContainer.IsExternalMotionController = jogMotionProfile1.IsExternalMotionControl;
         }
      }

      /// <summary>
      /// Raised by the selector after Initialize has attached this handler.
      /// </summary>
      private void OnMechanicalSystemChanged(object sender, MechanicalSystemChangedEventArgs e)
      {
         // Without a container the selection is not kept, so OnSetActive has nothing to restore.
         if (this.ParentContainer != null)
         {
             // The container keeps the mechanical system, which OnSetActive restores into the
             // selector.
             this.ParentContainer.SelectedMechanicalSystem = e.MechanicalSystem;
         }
      }

      /// <summary>
      /// Required method for Designer support.
      /// </summary>
      private void InitializeComponent()
      {
         this.lcPn002Mode = new DevExpress.XtraLayout.LayoutControl();
         this.lblPn002Name = new System.Windows.Forms.LinkLabel();
         this.btnPn002v0 = new System.Windows.Forms.RadioButton();
         this.btnPn002v1 = new System.Windows.Forms.RadioButton();
         this.btnPn002v2 = new System.Windows.Forms.RadioButton();
         this.btnPn002v3 = new System.Windows.Forms.RadioButton();
         this.btnPn002v4 = new System.Windows.Forms.RadioButton();
         this.btnPn002v5 = new System.Windows.Forms.RadioButton();
         this.btnPn002v6 = new System.Windows.Forms.RadioButton();
         this.btnPn002v6Text = new System.Windows.Forms.LinkLabel();
         this.lcgModeChoice = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutItemPn002Link = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v0 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v1 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v2 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v3 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v4 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v5 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v6 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutItemPn002v6Text = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcMain = new DevExpress.XtraLayout.LayoutControl();
         this.jogMotionProfile1 = new JogMotionProfile();
         this.lblMechanicalSelect = new DevExpress.XtraEditors.LabelControl();
         this.stiffnessSpin = new DevExpress.XtraEditors.SpinEdit();
         this.lblPn003Name = new System.Windows.Forms.LinkLabel();
         this.rigidityMeter = new BarChart();
         this.lblMotionProfileTitle = new DevExpress.XtraEditors.LabelControl();
         this.lblMotionProfileExplain = new DevExpress.XtraEditors.LabelControl();
         this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcgMotionControlChoice = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
         this.mechanicalSelector = new MechanicalSystemSelector();
         this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
         ((System.ComponentModel.ISupportInitialize)this.lcPn002Mode).BeginInit();
         this.lcPn002Mode.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)this.lcgModeChoice).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002Link).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v0).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v1).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v2).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v3).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v4).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v5).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v6).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v6Text).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.lcMain).BeginInit();
         this.lcMain.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)this.stiffnessSpin.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.lcgMotionControlChoice).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem2).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem3).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem9).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup2).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem5).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem6).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem7).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup3).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem8).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem4).BeginInit();
         this.SuspendLayout();
         // 
         // TitlePanel
         // 
         this.TitlePanel.Size = new System.Drawing.Size(808, 20);
         // 
         // ContentPanel
         // 
         this.ContentPanel.Controls.Add(this.lcMain);
         this.ContentPanel.Size = new System.Drawing.Size(808, 547);
         // 
         // lcPn002Mode
         // 
         this.lcPn002Mode.AllowCustomizationMenu = false;
         this.lcPn002Mode.Controls.Add(this.lblPn002Name);
         this.lcPn002Mode.Controls.Add(this.btnPn002v0);
         this.lcPn002Mode.Controls.Add(this.btnPn002v1);
         this.lcPn002Mode.Controls.Add(this.btnPn002v2);
         this.lcPn002Mode.Controls.Add(this.btnPn002v3);
         this.lcPn002Mode.Controls.Add(this.btnPn002v4);
         this.lcPn002Mode.Controls.Add(this.btnPn002v5);
         this.lcPn002Mode.Controls.Add(this.btnPn002v6);
         this.lcPn002Mode.Controls.Add(this.btnPn002v6Text);
         this.lcPn002Mode.Location = new System.Drawing.Point(10, 367);
         this.lcPn002Mode.MaximumSize = new System.Drawing.Size(0, 200);
         this.lcPn002Mode.MinimumSize = new System.Drawing.Size(10, 50);
         this.lcPn002Mode.Name = "lcPn002Mode";
         this.lcPn002Mode.Root = this.lcgModeChoice;
         this.lcPn002Mode.Size = new System.Drawing.Size(446, 181);
         this.lcPn002Mode.TabIndex = 11;
         this.lcPn002Mode.Text = "layoutControl2";
         // 
         // lblPn002Name
         // 
         this.lblPn002Name.BackColor = System.Drawing.Color.Transparent;
         this.lblPn002Name.Location = new System.Drawing.Point(12, 12);
         this.lblPn002Name.Name = "lblPn002Name";
         this.lblPn002Name.Size = new System.Drawing.Size(405, 21);
         this.lblPn002Name.TabIndex = 7;
         this.lblPn002Name.TabStop = true;
         this.lblPn002Name.Text = "1.Pn002  Mode choice";
         this.lblPn002Name.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPn002Name_LinkClicked);
         // 
         // btnPn002v0
         // 
         this.btnPn002v0.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v0.Location = new System.Drawing.Point(30, 37);
         this.btnPn002v0.Name = "btnPn002v0";
         this.btnPn002v0.Size = new System.Drawing.Size(387, 18);
         this.btnPn002v0.TabIndex = 8;
         this.btnPn002v0.Text = "Pn002v0";
         this.btnPn002v0.UseVisualStyleBackColor = false;
         // 
         // btnPn002v1
         // 
         this.btnPn002v1.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v1.Location = new System.Drawing.Point(30, 59);
         this.btnPn002v1.Name = "btnPn002v1";
         this.btnPn002v1.Size = new System.Drawing.Size(387, 18);
         this.btnPn002v1.TabIndex = 1;
         this.btnPn002v1.Text = "Pn002v1";
         this.btnPn002v1.UseVisualStyleBackColor = false;
         // 
         // btnPn002v2
         // 
         this.btnPn002v2.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v2.Location = new System.Drawing.Point(30, 81);
         this.btnPn002v2.Name = "btnPn002v2";
         this.btnPn002v2.Size = new System.Drawing.Size(387, 18);
         this.btnPn002v2.TabIndex = 2;
         this.btnPn002v2.Text = "Positioning";
         this.btnPn002v2.UseVisualStyleBackColor = false;
         // 
         // btnPn002v3
         // 
         this.btnPn002v3.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v3.Location = new System.Drawing.Point(30, 103);
         this.btnPn002v3.Name = "btnPn002v3";
         this.btnPn002v3.Size = new System.Drawing.Size(387, 18);
         this.btnPn002v3.TabIndex = 3;
         this.btnPn002v3.Text = "Vertical axis";
         this.btnPn002v3.UseVisualStyleBackColor = false;
         // 
         // btnPn002v4
         // 
         this.btnPn002v4.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v4.Location = new System.Drawing.Point(30, 125);
         this.btnPn002v4.Name = "btnPn002v4";
         this.btnPn002v4.Size = new System.Drawing.Size(387, 18);
         this.btnPn002v4.TabIndex = 5;
         this.btnPn002v4.Text = "Load estimate";
         this.btnPn002v4.UseVisualStyleBackColor = false;
         // 
         // btnPn002v5
         // 
         this.btnPn002v5.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v5.Location = new System.Drawing.Point(30, 147);
         this.btnPn002v5.Name = "btnPn002v5";
         this.btnPn002v5.Size = new System.Drawing.Size(387, 18);
         this.btnPn002v5.TabIndex = 4;
         this.btnPn002v5.Text = "Friction compensation";
         this.btnPn002v5.UseVisualStyleBackColor = false;
         // 
         // btnPn002v6
         // 
         this.btnPn002v6.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v6.Location = new System.Drawing.Point(30, 169);
         this.btnPn002v6.Name = "btnPn002v6";
         this.btnPn002v6.Size = new System.Drawing.Size(15, 18);
         this.btnPn002v6.TabIndex = 8;
         this.btnPn002v6.TabStop = true;
         this.btnPn002v6.UseVisualStyleBackColor = false;
         // 
         // btnPn002v6Text
         // 
         this.btnPn002v6Text.BackColor = System.Drawing.Color.Transparent;
         this.btnPn002v6Text.Location = new System.Drawing.Point(46, 170);
         this.btnPn002v6Text.Name = "btnPn002v6Text";
         this.btnPn002v6Text.Size = new System.Drawing.Size(372, 18);
         this.btnPn002v6Text.TabIndex = 9;
         this.btnPn002v6Text.TabStop = true;
         this.btnPn002v6Text.Text = "linkLabel1";
         this.btnPn002v6Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnPn002v6Text_LinkClicked);
         // 
         // lcgModeChoice
         // 
         this.lcgModeChoice.CustomizationFormText = "layoutControlGroup1";
         this.lcgModeChoice.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemPn002Link,
            this.layoutItemPn002v0,
            this.layoutItemPn002v1,
            this.layoutItemPn002v2,
            this.layoutItemPn002v3,
            this.layoutItemPn002v4,
            this.layoutItemPn002v5,
            this.layoutItemPn002v6,
            this.layoutItemPn002v6Text});
         this.lcgModeChoice.Location = new System.Drawing.Point(0, 0);
         this.lcgModeChoice.Name = "lcgModeChoice";
         this.lcgModeChoice.OptionsItemText.TextToControlDistance = 5;
         this.lcgModeChoice.Size = new System.Drawing.Size(429, 199);
         this.lcgModeChoice.Text = "lcgModeChoice";
         this.lcgModeChoice.TextVisible = false;
         // 
         // layoutItemPn002Link
         // 
         this.layoutItemPn002Link.Control = this.lblPn002Name;
         this.layoutItemPn002Link.CustomizationFormText = "layoutControlItem17";
         this.layoutItemPn002Link.Location = new System.Drawing.Point(0, 0);
         this.layoutItemPn002Link.MaxSize = new System.Drawing.Size(0, 25);
         this.layoutItemPn002Link.MinSize = new System.Drawing.Size(30, 25);
         this.layoutItemPn002Link.Name = "layoutItemPn002Link";
         this.layoutItemPn002Link.Size = new System.Drawing.Size(409, 25);
         this.layoutItemPn002Link.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002Link.Text = "layoutItemPn002Link";
         this.layoutItemPn002Link.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002Link.TextToControlDistance = 0;
         this.layoutItemPn002Link.TextVisible = false;
         // 
         // layoutItemPn002v0
         // 
         this.layoutItemPn002v0.Control = this.btnPn002v0;
         this.layoutItemPn002v0.CustomizationFormText = "layoutItemPn002v0";
         this.layoutItemPn002v0.Location = new System.Drawing.Point(0, 25);
         this.layoutItemPn002v0.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v0.MinSize = new System.Drawing.Size(30, 22);
         this.layoutItemPn002v0.Name = "layoutItemPn002v0";
         this.layoutItemPn002v0.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
         this.layoutItemPn002v0.Size = new System.Drawing.Size(409, 22);
         this.layoutItemPn002v0.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v0.Text = "layoutItemPn002v0";
         this.layoutItemPn002v0.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v0.TextToControlDistance = 0;
         this.layoutItemPn002v0.TextVisible = false;
         // 
         // layoutItemPn002v1
         // 
         this.layoutItemPn002v1.Control = this.btnPn002v1;
         this.layoutItemPn002v1.CustomizationFormText = "layoutControlItem10";
         this.layoutItemPn002v1.Location = new System.Drawing.Point(0, 47);
         this.layoutItemPn002v1.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v1.MinSize = new System.Drawing.Size(30, 22);
         this.layoutItemPn002v1.Name = "layoutItemPn002v1";
         this.layoutItemPn002v1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
         this.layoutItemPn002v1.Size = new System.Drawing.Size(409, 22);
         this.layoutItemPn002v1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v1.Text = "layoutItemPn002v1";
         this.layoutItemPn002v1.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v1.TextToControlDistance = 0;
         this.layoutItemPn002v1.TextVisible = false;
         // 
         // layoutItemPn002v2
         // 
         this.layoutItemPn002v2.Control = this.btnPn002v2;
         this.layoutItemPn002v2.CustomizationFormText = "layoutControlItem9";
         this.layoutItemPn002v2.Location = new System.Drawing.Point(0, 69);
         this.layoutItemPn002v2.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v2.MinSize = new System.Drawing.Size(30, 22);
         this.layoutItemPn002v2.Name = "layoutItemPn002v2";
         this.layoutItemPn002v2.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
         this.layoutItemPn002v2.Size = new System.Drawing.Size(409, 22);
         this.layoutItemPn002v2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v2.Text = "layoutItemPn002v2";
         this.layoutItemPn002v2.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v2.TextToControlDistance = 0;
         this.layoutItemPn002v2.TextVisible = false;
         // 
         // layoutItemPn002v3
         // 
         this.layoutItemPn002v3.Control = this.btnPn002v3;
         this.layoutItemPn002v3.CustomizationFormText = "layoutControlItem11";
         this.layoutItemPn002v3.Location = new System.Drawing.Point(0, 91);
         this.layoutItemPn002v3.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v3.MinSize = new System.Drawing.Size(30, 22);
         this.layoutItemPn002v3.Name = "layoutItemPn002v3";
         this.layoutItemPn002v3.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
         this.layoutItemPn002v3.Size = new System.Drawing.Size(409, 22);
         this.layoutItemPn002v3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v3.Text = "layoutItemPn002v3";
         this.layoutItemPn002v3.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v3.TextToControlDistance = 0;
         this.layoutItemPn002v3.TextVisible = false;
         // 
         // layoutItemPn002v4
         // 
         this.layoutItemPn002v4.Control = this.btnPn002v4;
         this.layoutItemPn002v4.CustomizationFormText = "layoutControlItem13";
         this.layoutItemPn002v4.Location = new System.Drawing.Point(0, 113);
         this.layoutItemPn002v4.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v4.MinSize = new System.Drawing.Size(91, 22);
         this.layoutItemPn002v4.Name = "layoutItemPn002v4";
         this.layoutItemPn002v4.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
         this.layoutItemPn002v4.Size = new System.Drawing.Size(409, 22);
         this.layoutItemPn002v4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v4.Text = "layoutItemPn002v4";
         this.layoutItemPn002v4.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v4.TextToControlDistance = 0;
         this.layoutItemPn002v4.TextVisible = false;
         // 
         // layoutItemPn002v5
         // 
         this.layoutItemPn002v5.Control = this.btnPn002v5;
         this.layoutItemPn002v5.CustomizationFormText = "layoutControlItem12";
         this.layoutItemPn002v5.Location = new System.Drawing.Point(0, 135);
         this.layoutItemPn002v5.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v5.MinSize = new System.Drawing.Size(30, 22);
         this.layoutItemPn002v5.Name = "layoutItemPn002v5";
         this.layoutItemPn002v5.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
         this.layoutItemPn002v5.Size = new System.Drawing.Size(409, 22);
         this.layoutItemPn002v5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v5.Text = "layoutItemPn002v5";
         this.layoutItemPn002v5.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v5.TextToControlDistance = 0;
         this.layoutItemPn002v5.TextVisible = false;
         // 
         // layoutItemPn002v6
         // 
         this.layoutItemPn002v6.Control = this.btnPn002v6;
         this.layoutItemPn002v6.CustomizationFormText = "layoutControlItem22";
         this.layoutItemPn002v6.Location = new System.Drawing.Point(0, 157);
         this.layoutItemPn002v6.MaxSize = new System.Drawing.Size(35, 22);
         this.layoutItemPn002v6.MinSize = new System.Drawing.Size(35, 22);
         this.layoutItemPn002v6.Name = "layoutItemPn002v6";
         this.layoutItemPn002v6.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 0, 2, 2);
         this.layoutItemPn002v6.Size = new System.Drawing.Size(35, 22);
         this.layoutItemPn002v6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v6.Text = "layoutItemPn002v6";
         this.layoutItemPn002v6.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v6.TextToControlDistance = 0;
         this.layoutItemPn002v6.TextVisible = false;
         // 
         // layoutItemPn002v6Text
         // 
         this.layoutItemPn002v6Text.Control = this.btnPn002v6Text;
         this.layoutItemPn002v6Text.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         this.layoutItemPn002v6Text.CustomizationFormText = "layoutControlItem23";
         this.layoutItemPn002v6Text.ImageToTextDistance = 0;
         this.layoutItemPn002v6Text.Location = new System.Drawing.Point(35, 157);
         this.layoutItemPn002v6Text.MaxSize = new System.Drawing.Size(0, 22);
         this.layoutItemPn002v6Text.MinSize = new System.Drawing.Size(20, 22);
         this.layoutItemPn002v6Text.Name = "layoutItemPn002v6Text";
         this.layoutItemPn002v6Text.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 3, 1);
         this.layoutItemPn002v6Text.Size = new System.Drawing.Size(374, 22);
         this.layoutItemPn002v6Text.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutItemPn002v6Text.Text = "layoutItemPn002v6Text";
         this.layoutItemPn002v6Text.TextSize = new System.Drawing.Size(0, 0);
         this.layoutItemPn002v6Text.TextToControlDistance = 0;
         this.layoutItemPn002v6Text.TextVisible = false;
         // 
         // lcMain
         // 
         this.lcMain.AllowCustomizationMenu = false;
         this.lcMain.Controls.Add(this.mechanicalSelector);
         this.lcMain.Controls.Add(this.jogMotionProfile1);
         this.lcMain.Controls.Add(this.lblMechanicalSelect);
         this.lcMain.Controls.Add(this.stiffnessSpin);
         this.lcMain.Controls.Add(this.lblPn003Name);
         this.lcMain.Controls.Add(this.rigidityMeter);
         this.lcMain.Controls.Add(this.lblMotionProfileTitle);
         this.lcMain.Controls.Add(this.lcPn002Mode);
         this.lcMain.Controls.Add(this.lblMotionProfileExplain);
         this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lcMain.Location = new System.Drawing.Point(2, 2);
         this.lcMain.Name = "lcMain";
         this.lcMain.Root = this.layoutControlGroup1;
         this.lcMain.Size = new System.Drawing.Size(915, 558);
         this.lcMain.TabIndex = 12;
         this.lcMain.Text = "layoutControl1";
         // 
         // jogMotionProfile1
         // 
         this.jogMotionProfile1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.jogMotionProfile1.IsExternalMotionControl = false;
         this.jogMotionProfile1.JogButtonsVisible = false;
         this.jogMotionProfile1.JogConfigurationVisible = false;
         this.jogMotionProfile1.Location = new System.Drawing.Point(22, 69);
         this.jogMotionProfile1.MinimumSize = new System.Drawing.Size(0, 72);
         this.jogMotionProfile1.Name = "jogMotionProfile1";
         this.jogMotionProfile1.ParentApplication = default(ApplicationType);
         this.jogMotionProfile1.Size = new System.Drawing.Size(871, 74);
         this.jogMotionProfile1.TabIndex = 23;
         // 
         // lblMechanicalSelect
         // 
         this.lblMechanicalSelect.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.lblMechanicalSelect.Location = new System.Drawing.Point(24, 169);
         this.lblMechanicalSelect.Name = "lblMechanicalSelect";
         this.lblMechanicalSelect.Size = new System.Drawing.Size(867, 13);
         this.lblMechanicalSelect.StyleController = this.lcMain;
         this.lblMechanicalSelect.TabIndex = 22;
         this.lblMechanicalSelect.Text = "labelControl1";
         // 
         // stiffnessSpin
         // 
         this.stiffnessSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
         this.stiffnessSpin.Location = new System.Drawing.Point(755, 381);
         this.stiffnessSpin.Name = "stiffnessSpin";
         this.stiffnessSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.stiffnessSpin.Properties.Mask.EditMask = "f0";
         this.stiffnessSpin.Size = new System.Drawing.Size(136, 20);
         this.stiffnessSpin.StyleController = this.lcMain;
         this.stiffnessSpin.TabIndex = 14;
         this.stiffnessSpin.ValueChanged += new System.EventHandler(this.StiffnessSpin_ValueChanged);
         // 
         // lblPn003Name
         // 
         this.lblPn003Name.BackColor = System.Drawing.Color.Transparent;
         this.lblPn003Name.Location = new System.Drawing.Point(470, 381);
         this.lblPn003Name.Name = "lblPn003Name";
         this.lblPn003Name.Size = new System.Drawing.Size(281, 36);
         this.lblPn003Name.TabIndex = 21;
         this.lblPn003Name.TabStop = true;
         this.lblPn003Name.Text = "Pn003 Rigidity Setting";
         this.lblPn003Name.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPn003Name_LinkClicked);
         // 
         // rigidityMeter
         // 
         this.rigidityMeter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.rigidityMeter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.rigidityMeter.CurrentValue = 0;
         this.rigidityMeter.Location = new System.Drawing.Point(470, 421);
         this.rigidityMeter.Name = "rigidityMeter";
         this.rigidityMeter.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.rigidityMeter.Size = new System.Drawing.Size(421, 113);
         this.rigidityMeter.TabIndex = 9;
         // 
         // lblMotionProfileTitle
         // 
         this.lblMotionProfileTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.lblMotionProfileTitle.Appearance.Options.UseFont = true;
         this.lblMotionProfileTitle.Appearance.Options.UseTextOptions = true;
         this.lblMotionProfileTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.lblMotionProfileTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.lblMotionProfileTitle.Location = new System.Drawing.Point(22, 22);
         this.lblMotionProfileTitle.Name = "lblMotionProfileTitle";
         this.lblMotionProfileTitle.Size = new System.Drawing.Size(871, 13);
         this.lblMotionProfileTitle.StyleController = this.lcMain;
         this.lblMotionProfileTitle.TabIndex = 12;
         this.lblMotionProfileTitle.Text = "Motion Profile Generator";
         // 
         // lblMotionProfileExplain
         // 
         this.lblMotionProfileExplain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.lblMotionProfileExplain.Location = new System.Drawing.Point(22, 39);
         this.lblMotionProfileExplain.Name = "lblMotionProfileExplain";
         this.lblMotionProfileExplain.Size = new System.Drawing.Size(871, 26);
         this.lblMotionProfileExplain.StyleController = this.lcMain;
         this.lblMotionProfileExplain.TabIndex = 13;
         this.lblMotionProfileExplain.Text = "Real Time Autotuning requires Forward and Reverse axis Motion to be performed.\r\nPlease decide whether:";
         // 
         // layoutControlGroup1
         // 
         this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
         this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.layoutControlGroup1.GroupBordersVisible = false;
         this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lcgMotionControlChoice,
            this.layoutControlGroup2,
            this.layoutControlGroup3});
         this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
         this.layoutControlGroup1.Name = "layoutControlGroup1";
         this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
         this.layoutControlGroup1.Size = new System.Drawing.Size(915, 558);
         this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.layoutControlGroup1.Text = "layoutControlGroup1";
         this.layoutControlGroup1.TextVisible = false;
         // 
         // layoutControlItem1
         // 
         this.layoutControlItem1.Control = this.lcPn002Mode;
         this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
         this.layoutControlItem1.Location = new System.Drawing.Point(0, 357);
         this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 190);
         this.layoutControlItem1.MinSize = new System.Drawing.Size(10, 50);
         this.layoutControlItem1.Name = "layoutControlItem1";
         this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.layoutControlItem1.Size = new System.Drawing.Size(446, 181);
         this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutControlItem1.Text = "layoutControlItem1";
         this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem1.TextToControlDistance = 0;
         this.layoutControlItem1.TextVisible = false;
         // 
         // lcgMotionControlChoice
         // 
         this.lcgMotionControlChoice.CustomizationFormText = "layoutControlGroup3";
         this.lcgMotionControlChoice.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem9});
         this.lcgMotionControlChoice.Location = new System.Drawing.Point(0, 0);
         this.lcgMotionControlChoice.Name = "lcgMotionControlChoice";
         this.lcgMotionControlChoice.OptionsItemText.TextToControlDistance = 5;
         this.lcgMotionControlChoice.Size = new System.Drawing.Size(895, 165);
         this.lcgMotionControlChoice.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.lcgMotionControlChoice.Text = "lcgMotionControlChoice";
         this.lcgMotionControlChoice.TextVisible = false;
         // 
         // layoutControlItem2
         // 
         this.layoutControlItem2.Control = this.lblMotionProfileTitle;
         this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
         this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem2.Name = "layoutControlItem2";
         this.layoutControlItem2.Size = new System.Drawing.Size(875, 17);
         this.layoutControlItem2.Text = "layoutControlItem2";
         this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem2.TextToControlDistance = 0;
         this.layoutControlItem2.TextVisible = false;
         // 
         // layoutControlItem3
         // 
         this.layoutControlItem3.Control = this.lblMotionProfileExplain;
         this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
         this.layoutControlItem3.Location = new System.Drawing.Point(0, 17);
         this.layoutControlItem3.Name = "layoutControlItem3";
         this.layoutControlItem3.Size = new System.Drawing.Size(875, 30);
         this.layoutControlItem3.Text = "layoutControlItem3";
         this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem3.TextToControlDistance = 0;
         this.layoutControlItem3.TextVisible = false;
         // 
         // layoutControlItem9
         // 
         this.layoutControlItem9.Control = this.jogMotionProfile1;
         this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
         this.layoutControlItem9.Location = new System.Drawing.Point(0, 47);
         this.layoutControlItem9.Name = "layoutControlItem9";
         this.layoutControlItem9.Size = new System.Drawing.Size(875, 78);
         this.layoutControlItem9.Text = "layoutControlItem9";
         this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem9.TextToControlDistance = 0;
         this.layoutControlItem9.TextVisible = false;
         // 
         // layoutControlGroup2
         // 
         this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
         this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7});
         this.layoutControlGroup2.Location = new System.Drawing.Point(446, 357);
         this.layoutControlGroup2.Name = "layoutControlGroup2";
         this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
         this.layoutControlGroup2.Size = new System.Drawing.Size(449, 181);
         this.layoutControlGroup2.Text = "layoutControlGroup2";
         this.layoutControlGroup2.TextVisible = false;
         // 
         // layoutControlItem5
         // 
         this.layoutControlItem5.Control = this.rigidityMeter;
         this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
         this.layoutControlItem5.Location = new System.Drawing.Point(0, 40);
         this.layoutControlItem5.Name = "layoutControlItem5";
         this.layoutControlItem5.Size = new System.Drawing.Size(425, 117);
         this.layoutControlItem5.Text = "layoutControlItem5";
         this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem5.TextToControlDistance = 0;
         this.layoutControlItem5.TextVisible = false;
         // 
         // layoutControlItem6
         // 
         this.layoutControlItem6.Control = this.lblPn003Name;
         this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
         this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 45);
         this.layoutControlItem6.MinSize = new System.Drawing.Size(30, 40);
         this.layoutControlItem6.Name = "layoutControlItem6";
         this.layoutControlItem6.Size = new System.Drawing.Size(285, 40);
         this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutControlItem6.Text = "layoutControlItem6";
         this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem6.TextToControlDistance = 0;
         this.layoutControlItem6.TextVisible = false;
         // 
         // layoutControlItem7
         // 
         this.layoutControlItem7.Control = this.stiffnessSpin;
         this.layoutControlItem7.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
         this.layoutControlItem7.Location = new System.Drawing.Point(285, 0);
         this.layoutControlItem7.Name = "layoutControlItem7";
         this.layoutControlItem7.Size = new System.Drawing.Size(140, 40);
         this.layoutControlItem7.Text = "layoutControlItem7";
         this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem7.TextToControlDistance = 0;
         this.layoutControlItem7.TextVisible = false;
         // 
         // layoutControlGroup3
         // 
         this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
         this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem4});
         this.layoutControlGroup3.Location = new System.Drawing.Point(0, 145);
         this.layoutControlGroup3.Name = "layoutControlGroup3";
         this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
         this.layoutControlGroup3.Size = new System.Drawing.Size(895, 212);
         this.layoutControlGroup3.Text = "layoutControlGroup3";
         this.layoutControlGroup3.TextVisible = false;
         // 
         // layoutControlItem8
         // 
         this.layoutControlItem8.Control = this.lblMechanicalSelect;
         this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
         this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem8.Name = "layoutControlItem8";
         this.layoutControlItem8.Size = new System.Drawing.Size(871, 17);
         this.layoutControlItem8.Text = "layoutControlItem8";
         this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem8.TextToControlDistance = 0;
         this.layoutControlItem8.TextVisible = false;
         // 
         // mechanicalSelector
         // 
         this.mechanicalSelector.Location = new System.Drawing.Point(24, 186);
         this.mechanicalSelector.Name = "mechanicalSelector";
         this.mechanicalSelector.Size = new System.Drawing.Size(867, 167);
         this.mechanicalSelector.TabIndex = 24;
         // 
         // layoutControlItem4
         // 
         this.layoutControlItem4.Control = this.mechanicalSelector;
         this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
         this.layoutControlItem4.Location = new System.Drawing.Point(0, 17);
         this.layoutControlItem4.Name = "layoutControlItem4";
         this.layoutControlItem4.Size = new System.Drawing.Size(871, 171);
         this.layoutControlItem4.Text = "layoutControlItem4";
         this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem4.TextToControlDistance = 0;
         this.layoutControlItem4.TextVisible = false;
         // 
         // AutomaticAutoTuneMode
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Name = "AutomaticAutoTuneMode";
         this.Size = new System.Drawing.Size(919, 582);
         ((System.ComponentModel.ISupportInitialize)this.lcPn002Mode).EndInit();
         this.lcPn002Mode.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)this.lcgModeChoice).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002Link).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v0).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v1).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v2).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v3).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v4).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v5).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v6).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutItemPn002v6Text).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.lcMain).EndInit();
         this.lcMain.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)this.stiffnessSpin.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.lcgMotionControlChoice).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem2).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem3).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem9).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup2).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem5).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem6).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem7).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup3).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem8).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.layoutControlItem4).EndInit();
         this.ResumeLayout(false);
      }
   }
}
