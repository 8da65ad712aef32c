/*
 * Shows motor and drive information labels in a WPF user control and switches the peak/nominal
 * force labels to torque labels when the model's motor is rotary. The constructor fills every
 * label with fixed resource text, using the linear (force) wording by default. Assigning Model
 * rebinds the DataContext, subscribes to the device's ParameterChanged event and reapplies the
 * motor-type labels. Later parameter changes carrying the MOTORTYPE role reapply those labels,
 * marshalled onto the UI thread. Dispose removes the subscription from the current model's
 * parameter manager.
 */
namespace Omron.Controls.MotorSetup.Controls
{
    using System.Windows.Controls;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Interaction logic for InfoMotorControl.xaml
    /// </summary>
    public partial class InfoMotorControl : UserControl, System.IDisposable
    {
        /// <summary>
        /// Backing variable of the model <see cref="Model"/>.
        /// </summary>
        private LinearMotorSetupWizardModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoMotorControl"/> class.
        /// </summary>
        public InfoMotorControl()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because the label fields it writes are created by
            // the XAML loading.
            this.LoadResources();
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public LinearMotorSetupWizardModel Model
        {
            get
            {
                return this.model;
            }

            set
            {
                this.model = value;
                // UpdateControl reads value.Device.ParameterManager directly, so the assigned
                // model needs a device with a parameter manager.
                this.UpdateControl();
            }
        }

        /// <summary>
        /// An event handler changing additional parameters of motor.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Omron.Common.DataModel.ParameterChangedEventArgs"/> instance containing the event data.</param>
        private void ParameterManagerParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // Each parameter with the MOTORTYPE role triggers a reload, so one event with two such
            // parameters reloads twice; the result is the same either way.
            foreach (var parameter in e.Parameters)
            {
                if (parameter.Roles.Contains("MOTORTYPE"))
                {
                    this.LoadModelDependantResources();
                }
            }
        }

        /// <summary>
        /// Loads all resources which are loaded based on the motor and drive type.
        /// </summary>
        private void LoadModelDependantResources()
        {
            // ParameterChanged may be raised off the UI thread, and WPF labels may only be touched
            // on their dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new System.Action(this.LoadModelDependantResources));
                // The synchronous Invoke has already run the method on the UI thread, so returning
                // here keeps it from running a second time.
                return;
            }

            // A null model or any motor type other than Rotary falls through to the force/newton
            // labels.
            bool rotate = this.model != null && this.model.MotorType == MotorType.Rotary;

            if (rotate)
            {
                this.lbFPeak.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_TPeak;
                this.lbFNominal.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_TNominal;
                this.lbN1.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Nm;
                this.lbN2.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Nm;
            }
            else
            {
                this.lbFPeak.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_FPeak;
                this.lbFNominal.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_FNominal;
                this.lbN1.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_N;
                this.lbN2.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_N;
            }
        }

        /// <summary>
        /// Updates the control and bindings.
        /// </summary>
        private void UpdateControl()
        {
            // Clearing first makes bindings refresh even when the same model instance is assigned
            // again.
            this.DataContext = null;
            this.DataContext = this.model;
            // Removing before adding keeps repeated Model assignments from stacking duplicate
            // handlers on the same parameter manager.
            this.model.Device.ParameterManager.ParameterChanged -= new System.EventHandler<Omron.Common.DataModel.ParameterChangedEventArgs>(this.ParameterManagerParameterChanged);
            this.model.Device.ParameterManager.ParameterChanged += new System.EventHandler<Omron.Common.DataModel.ParameterChangedEventArgs>(this.ParameterManagerParameterChanged);
            // Applies the labels for the new model's current motor type, since no ParameterChanged
            // event may follow.
            this.LoadModelDependantResources();
        }

        /// <summary>
        /// Loads combinations of the resources.
        /// </summary>
        private void LoadResources()
        {
            this.lbArms.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Arms;
            this.lbArms2.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Arms;
            this.lbDevice.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_DeviceInformation;
            this.lbPeak.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_IPeak;
            this.lbNominal.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Nominal;

            this.lbDevice.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Drive;
            this.lbArms3.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Arms;
            this.lbArms4.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Arms;
            this.lbINominal.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Nominal;
            this.lbSelectedMotor.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_Motor;
            this.lbIPeak.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_IPeak;

            // Linear wording is the default until a model is set; LoadModelDependantResources
            // overwrites these four labels afterwards.
            this.lbFPeak.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_FPeak;
            this.lbFNominal.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_FNominal;

            this.lbN1.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_N;
            this.lbN2.Content = Omron.Common.Resources.Resources.G5Wizard_InfoMotorControl_N;
        }

        /// <summary>
        /// Disposes this control and unregister model.
        /// </summary>
        public void Dispose()
        {
            // With no model ever assigned, no handler was attached, so there is nothing to remove.
            if (this.Model != null)
            {
                this.model.Device.ParameterManager.ParameterChanged -= this.ParameterManagerParameterChanged;
            }
        }
    }
}
