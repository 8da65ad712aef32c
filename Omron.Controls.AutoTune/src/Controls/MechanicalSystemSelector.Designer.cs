using System;
using System.Collections.Generic;
using System.Linq;

namespace Omron.Controls.AutoTune.Controls
{
    public class MechanicalSystemSelector : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MechanicalSystemSelector()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(643, 416);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // MechanicalSystemSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "MechanicalSystemSelector";
            this.Size = new System.Drawing.Size(643, 416);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Fields
        private Omron.Common.DataModel.ICAAutoTuneManager tuneManager;
        private string nextPage;
        private string mechanicalSystem;
        private Omron.Common.DataModel.ICAParameter modeParameter;
        private Omron.Common.DataModel.ICAParameter rigidityParameter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private readonly System.Collections.Generic.Dictionary<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttons = new System.Collections.Generic.Dictionary<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl>();
        #endregion

        #region Public Methods and Properties
        public event PageChangedDelegate NextPageChanged;

        public event MechanicalSystemChangedDelegate MechanicalSystemChanged;

        /// <summary>
        /// Selected mechanical system
        /// </summary>
        public string MechanicalSelection { get; set; }

        /// <summary>
        /// Change the the parameters values based only on the mechanical system selected
        /// </summary>
        public bool EnableValuesChangesWhenMechanicalSystemChanged { get; set; }

        /// <summary>
        /// Initializes the state of MechanicalSystemSelector object
        /// </summary>
        /// <param name="tuningManager">Tune manager</param>
        public void Initialize(Omron.Common.DataModel.ICAAutoTuneManager tuningManager)
        {
            this.tuneManager = tuningManager;

            if (this.tuneManager != null)
            {
                this.tuneManager.Device.Parameters.TryGetValue("Pn002", out this.modeParameter);
                this.tuneManager.Device.Parameters.TryGetValue("Pn003", out this.rigidityParameter);
            }

            this.nextPage = "PageName.TuningConfiguration";
            this.mechanicalSystem = "HorizontalBallscrew";
            this.EnableValuesChangesWhenMechanicalSystemChanged = false;           

            this.LoadControls();
            this.LoadStrings();
        }

        /// <summary>
        /// Event handler for the OnSetActive event of the page control
        /// </summary>
        /// <param name="selectedSystem">Selected mechanical system</param>
        public void OnSetActive(string selectedSystem)
        {
            if (!string.IsNullOrEmpty(selectedSystem))
            {
                //Select the specified mechanical system
                foreach (KeyValuePair<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttonItem in this.buttons)
                {
                    buttonItem.Key.Checked = false;
                }

                foreach (KeyValuePair<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttonItem in this.buttons)
                {
                    buttonItem.Key.Checked = (buttonItem.Key.Name == selectedSystem);
                }
            }
            else if (modeParameter != null)
            {
                //Select the default mechanical system
                if (!string.IsNullOrEmpty(this.tuneManager.DefaultMechanicalSystem))
                {
                    foreach (KeyValuePair<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttonItem in this.buttons)
                    {
                        buttonItem.Key.Checked = (buttonItem.Key.Name == this.tuneManager.DefaultMechanicalSystem);                        
                    }
                }
                else //if DefaultMechanicalSystem is not set select first button
                {
                    foreach (KeyValuePair<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttonItem in this.buttons)
                    {
                        buttonItem.Key.Checked = true;
                        break;
                    }
                }
            }

            //Set the Friction torque Compensation to Large
            Omron.Common.DataModel.ICAParameter frictionSizeParameter;
            if (this.tuneManager.Device.Parameters.TryGetValue("Pn631", out frictionSizeParameter))
            {
                Utilities.ChangeParameterValue(tuneManager, frictionSizeParameter, 3.0);
            }
        }

        /// <summary>
        /// Load the resources for the actual culture
        /// </summary>
        public void LoadStrings()
        {
            foreach (KeyValuePair<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttonItem in this.buttons)
            {
                switch (buttonItem.Key.Name)
                {
                    case "HorizontalBallscrew":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalHorizontalBallScrew;
                        break;
                    case "VerticalBallscrew":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalVerticalBallScrew;
                        break;

                    case "Turntable":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalTurntable;
                        break;

                    case "ConveyorBelt":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalConveyorBelt;
                        break;

                    case "RollFeeder":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalRollFeeder;
                        break;

                    case "Suspension":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalSuspension;
                        break;

                    case "RackAndPinion":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalRackAndPinion;
                        break;

                    case "Cart":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalCart;
                        break;
                    case "PinionDriveCart":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalPinionDrivenCart;
                        break;
                    case "OtherMachines":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalOtherMachines;
                        break;
                    case "Linear for positioning":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalLinearPositioning;
                        break;
                    case "Linear for stability":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalLinearStability;
                        break;
                    case "Vertical":
                        buttonItem.Value.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalVertical;
                        break;
                }
            }
        }

        /// <summary>
        /// Apply the mechanical values to some parameters
        /// </summary>
        public void ApplyMechanicalSystemChanges()
        {
            if (this.modeParameter != null && this.rigidityParameter != null)
            {
                switch (MechanicalSelection)
                {
                    //configs to ball screw
                    case "HorizontalBallscrew":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 2.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 16.0); 
                        break;

                    //configs to ball screw with friction
                    case "VerticalBallscrew":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 3.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 16.0);
                        break;

                    //configs to circular axis
                    case "Turntable":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 1.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 12.0);
                        break;

                    //configs to belt, wire or chain      
                    case "ConveyorBelt":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 4.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 11.0);
                        break;

                    //configs to circular axis  - same of the turntable        
                    case "RollFeeder":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 1.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 12.0);
                        break;

                    //configs to belt, wire or chain
                    case "Suspension":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 3.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 10.0);
                        break;

                    //configs to rack               
                    case "RackAndPinion":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 4.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 11.0);
                        break;

                    //configs to flat drives           
                    case "Cart":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 1.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 10.0);
                        break;

                    //configs to rack
                    case "PinionDriveCart":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 4.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 10.0);
                        break;

                    //configs to default values (modenumber and rigidezzalevel)       
                    case "OtherMachines":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, this.modeParameter.DefaultValue);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, this.rigidityParameter.DefaultValue);
                        break;
                    case "Linear for positioning":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 2.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 16.0);
                        break;
                    case "Linear for stability":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 1.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 16.0);
                        break;
                    case "Vertical":
                        Utilities.ChangeParameterValue(tuneManager, this.modeParameter, 3.0);
                        Utilities.ChangeParameterValue(tuneManager, this.rigidityParameter, 16.0);
                        break;
                    //change none parameter       
                }
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Loads the flat drives controls
        /// </summary>
        private void LoadControls()
        {
            if (this.DeviceWithLinearMotor())
            {
                this.LoadControlsForLinearMotor();
            }
            else
            {
                this.LoadControlsForRotaryMotor();
            }
        }

        /// <summary>
        /// Get if device has selected a linear motor
        /// </summary>
        /// <returns></returns>
        private bool DeviceWithLinearMotor()
        {
            bool result;
            
            bool isLinearMotor = false;
            bool isDirectDrive = tuneManager.Device.Connection.Firmware.Model.Family.Code == "R88D-KN-L";
            bool isLinearModel = tuneManager.Device.Connection.Firmware.Model.Family.Code == "R88D-KT-L";

            ICollection<Omron.Common.DataModel.ICAParameter> motorTypeParameter = this.tuneManager.Device.ParameterManager.FindParametersByRole("MOTORTYPE");
            if (motorTypeParameter.Any())
            {
                Omron.Common.DataModel.ICAParameter param = motorTypeParameter.First();
                isLinearMotor = (Convert.ToInt32(param.CurrentValue) != 2);
            }

            result = isLinearModel || (isDirectDrive && isLinearMotor);

            return result;
        }

        /// <summary>
        ///  Loads the flat drives controls using resources
        /// </summary>
        private void LoadControlsForRotaryMotor()
        {
            this.buttons.Clear();
            this.SuspendLayout();
            
            //Fill with elements horizontal ball and verticall ball, conveyor belt
            this.CreateImagePanel(
               Omron.Common.Resources.ImageResources.horizontalBallscrew, 
               Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalHorizontalBallScrew, 
               "HorizontalBallscrew");

            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.verticalBallscrew, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalVerticalBallScrew, 
                "VerticalBallscrew");
            
            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.turntable, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalTurntable, 
                "Turntable");
            
            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.conveyorBelt, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalConveyorBelt, 
                "ConveyorBelt");

            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.rollFeeder, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalRollFeeder, 
                "RollFeeder");
            
            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.suspension, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalSuspension, 
                "Suspension");
            
            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.rackAndPinion, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalRackAndPinion, 
                "RackAndPinion");
            
            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.cart, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalCart, 
                "Cart");            
            
            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.pinionDrivenCart, 
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalPinionDrivenCart, 
                "PinionDriveCart");

            this.CreateImagePanel(
                null,
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalOtherMachines,
                "OtherMachines");
            

            this.ResumeLayout();
        }

        /// <summary>
        /// Loads the flat drives controls using resources
        /// </summary>
        private void LoadControlsForLinearMotor()
        {
            this.buttons.Clear();
            this.SuspendLayout();

            this.CreateImagePanel(
               Omron.Common.Resources.ImageResources.HLinear,
               Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalLinearPositioning,
               "Linear for positioning");

            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.HLinear,
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalLinearStability,
                "Linear for stability");

            this.CreateImagePanel(
                Omron.Common.Resources.ImageResources.VLinear,
                Omron.Common.Resources.Resources.Control_AutoTune_resMechanicalVertical,
                "Vertical");       

            this.ResumeLayout();
        }


        /// <summary>
        /// Creates the a flat drive picture
        /// </summary>
        /// <param name="image">Picture resource to be used</param>
        /// <param name="title">Title</param>
        /// <param name="name">Name of the flat drive</param>
        private void CreateImagePanel(System.Drawing.Image image, string title, string name)
        {
            DevExpress.XtraEditors.PanelControl panel = new DevExpress.XtraEditors.PanelControl()
            {
                Size = new System.Drawing.Size(120, 120)
            };

            DevExpress.XtraEditors.LabelControl label = new DevExpress.XtraEditors.LabelControl()
            {
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None,
                Text = title,
                Dock = System.Windows.Forms.DockStyle.Top,
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                Padding = new System.Windows.Forms.Padding(5, 1, 1, 1)
            };

            string buttonText = string.Empty;
            if (image == null)
            {
                buttonText = ". . .";
            }

            DevExpress.XtraEditors.CheckButton button = new DevExpress.XtraEditors.CheckButton()
            {
                ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat,
                AllowAllUnchecked = true,
                Image = image,
                ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter,
                Name = name,
                Dock = System.Windows.Forms.DockStyle.Fill,
                GroupIndex = 5,
                Text = buttonText
            };
            button.CheckedChanged += this.Button_CheckedChanged;

            panel.Controls.Add(label);
            panel.Controls.Add(button);
            this.flowLayoutPanel.Controls.Add(panel);

            this.buttons[button] = label;
        }

        /// <summary>
        /// Called after clicking in one flat drive type
        /// </summary>
        /// <param name="sender">Control calling the event</param>
        /// <param name="e">Empty arguments</param>
        private void Button_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckButton button = sender as DevExpress.XtraEditors.CheckButton;

            if (button != null)
            {
                if (button.Checked)
                {
                    foreach (KeyValuePair<DevExpress.XtraEditors.CheckButton, DevExpress.XtraEditors.LabelControl> buttonItem in this.buttons)
                    {
                        if (buttonItem.Key != button)
                        {
                            buttonItem.Key.Checked = false;
                        }
                    }

                    this.buttons[button].BackColor = System.Drawing.Color.Black;
                    this.buttons[button].ForeColor = System.Drawing.Color.White;

                    MechanicalSelection = button.Name;

                    if (this.EnableValuesChangesWhenMechanicalSystemChanged)
                    {
                        ApplyMechanicalSystemChanges();
                    }

                    CheckPageChanged(button.Name);
                    CheckMechanicalSystemChanged(button.Name);
                }
                else
                {
                    this.buttons[button].BackColor = System.Drawing.Color.White;
                    this.buttons[button].ForeColor = System.Drawing.Color.Black;
                }
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Checks if a page changed event must be fired
        /// </summary>
        /// <param name="mechanicalSystem">Selected mechanical system</param>
        private void CheckPageChanged(string mechanicalSystem)
        {
            bool fireEvent = false;

            if (mechanicalSystem == "OtherMachines")
            {
                if (this.nextPage != "PageName.TuneModeAutomatic")
                {
                    this.nextPage = "PageName.TuneModeAutomatic";
                    fireEvent = true;
                }
            }
            else if (this.nextPage == "PageName.TuneModeAutomatic")
            {                            
                this.nextPage = "PageName.TuningConfiguration";
                fireEvent = true;
            }

            if (fireEvent && this.NextPageChanged != null)
            {
                this.NextPageChanged(this, new PageChangedEventArgs(this.nextPage));
            }
        }

        /// <summary>
        /// Checks if a mechanical system changed event must be fired
        /// </summary>
        /// <param name="mechanicalSystem">Selected mechanical system</param>
        private void CheckMechanicalSystemChanged(string mechanicalSystem)
        {
            if (this.mechanicalSystem != mechanicalSystem)
            {
                this.mechanicalSystem = mechanicalSystem;

                if (this.MechanicalSystemChanged != null)
                {
                    this.MechanicalSystemChanged(this, new MechanicalSystemChangedEventArgs(this.mechanicalSystem));
                }
            }
        }
        #endregion

        #region Class delegates
        /// <summary>
        /// Delegate to use the event PageChanged
        /// </summary>
        /// <param name="sender">Control calling the event</param>
        /// <param name="e">Event arguments</param>
        public delegate void PageChangedDelegate(object sender, PageChangedEventArgs e);

        public delegate void MechanicalSystemChangedDelegate(object sender, MechanicalSystemChangedEventArgs e);

        #endregion
    }
}
