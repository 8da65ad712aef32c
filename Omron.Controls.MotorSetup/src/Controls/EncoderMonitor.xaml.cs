/*
 * A WPF user control that shows live encoder speed and position taken from a motor setup wizard
 * model, plus the difference between a reference position and the latest one, scaled into a
 * distance. Assigning Model subscribes to the device's PropertyChanged, so IsOnline changes
 * re-evaluate the Start, Stop and Fix buttons on the UI thread. Start attaches a handler to the
 * monitor context's "Speed" and "Position" properties and starts monitoring. Each change is queued
 * on the dispatcher and routed to the matching text boxes. Stop ends monitoring and detaches the
 * handler, and Fix freezes the current position as the reference. Model must be set before the
 * control loads or a button is clicked, because EnableMonitoring dereferences it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.MotorSetup.Controls
{
    /// <summary>
    /// Interaction logic for EncoderMonitor.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"),
    SuppressMessage("Microsoft.Naming", "CA1709"),
    SuppressMessage("Microsoft.Naming", "CA1703")]
    public partial class EncoderMonitor : UserControl
    {
        /// <summary>
        /// Button states read Model.Device.IsOnline, not this field; setting IsOnline stores the
        /// value and re-evaluates the buttons.
        /// </summary>
        private bool isOnline;
        private bool isMonitoring;
        /// <summary>
        /// When true, ChangePosition keeps txtP0 as a fixed reference instead of overwriting it
        /// with every sample; only Fix or an outside setter changes it here.
        /// </summary>
        private bool isMonitorFixed;
        private LinearMotorSetupWizardModel model;

        /// <summary>
        /// Default constructor
        /// </summary>
        public EncoderMonitor()
        {
            InitializeComponent();
            LoadStrings();

            // Button states are refreshed once the control is loaded, which needs Model already
            // assigned.
            Loaded += EncoderMonitorLoaded;
        }

        /// <summary>
        /// Gets or sets the wizard model.
        /// </summary>
        public LinearMotorSetupWizardModel Model
        {
            get
            {
                return this.model;
            }

            set
            {
                this.model = value;
                // Init runs on every assignment and dereferences the new model, so a null model is
                // not accepted.
                this.Init();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ICA is online.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return this.isOnline;
            }

            set
            {
                this.isOnline = value;
                // Re-evaluates the buttons even when the value is unchanged.
                this.EnableMonitoring();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether monitoring.
        /// </summary>
        public bool IsMonitoring
        {
            get
            {
                return this.isMonitoring;
            }

            set
            {
                // The guard skips the button refresh when the flag does not actually change.
                if (this.isMonitoring != value)
                {
                    this.isMonitoring = value;
                    this.EnableMonitoring();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the monitor is fixed.
        /// </summary>
        public bool IsMonitorFixed
        {
            get
            {
                return this.isMonitorFixed;
            }

            set
            {
                this.isMonitorFixed = value;
            }
        }

        private void DevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsOnline":
                    // BeginInvoke queues the refresh on the control's UI thread, so the buttons
                    // are touched there whatever thread raised the event; other property names are
                    // ignored.
                    this.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            this.ParseOnlineStatus();
                        }));
                    break;
            }
        }

        private void ParseOnlineStatus()
        {
            this.EnableMonitoring();
        }

        private void EncoderMonitorLoaded(object sender, RoutedEventArgs e)
        {
            this.EnableMonitoring();
        }

        private void LoadStrings()
        {
            // lbMM and lbMicro get linear units here; LoadModelDependantStrings replaces them once
            // a model is known.
            this.btnStartMonitor.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Start;
            this.btnStopMonitor.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Stop;
            this.lbDiff.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Difference;
            this.lbEncoderUnits1.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_EncoderUnits;
            this.lbEncoderUnits2.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_EncoderUnits;
            this.lbEncoderUnits3.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_EncoderUnits;
            this.lbMM.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_mms;
            this.lbMicro.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_MicroM;
            this.lbSpeed.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Speed;
            this.lbPosition.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Position;
            this.lbP0.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Position_0;
            this.lbP1.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Position_1;
            this.btnFix.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Fix;
            this.lbDistance.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Distance;
        }

        private void LoadModelDependantStrings()
        {
            // A null model is treated as linear.
            var isRotary = this.model != null && this.model.MotorType == MotorType.Rotary;
            if (isRotary)
            {
                this.lbMM.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_rpm;
                this.lbMicro.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_pulse;
            }
            else
            {
                this.lbMM.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_mms;
                this.lbMicro.Content = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Units_MicroM;
            }
        }

        private void Init()
        {
            ICAParameter encoderResolution;
            // If the resolution can be read, the distance box starts at 0 × resolution, i.e. "0"
            // in the model culture; otherwise it is left unchanged.
            if (this.Model.MotorSetupManager.TryGetEncoderResolution(out encoderResolution))
            {
                this.ChangeDistance(0, encoderResolution.CurrentValue);
            }

            this.LoadModelDependantStrings();

            // Removing before adding keeps repeated assignment from attaching the handler twice to
            // the same device.
            this.Model.Device.PropertyChanged -= this.DevicePropertyChanged;
            this.Model.Device.PropertyChanged += this.DevicePropertyChanged;
        }

        private void EnableMonitoring()
        {
            // Start is enabled only when online and not monitoring, and Stop and Fix only when
            // online and monitoring; offline, all three are disabled.
            this.btnStartMonitor.IsEnabled = this.Model.Device.IsOnline && !this.IsMonitoring;
            this.btnStopMonitor.IsEnabled = this.Model.Device.IsOnline && this.IsMonitoring;
            this.btnFix.IsEnabled = this.Model.Device.IsOnline && this.IsMonitoring;
        }

        private void ChangePosition(double newPosition)
        {
            var newText = newPosition.ToString(this.Model.CurrentCulture);

            // Unfixed, the reference follows every sample, so the difference stays 0; fixed, it is
            // kept unless the box is empty.
            if (!this.IsMonitorFixed)
            {
                this.txtP0.Text = newText;
            }
            else if (string.IsNullOrEmpty(this.txtP0.Text))
            {
                this.txtP0.Text = newText;
            }

            this.txtP1.Text = newText;

            // The reference is parsed back from its text with the same culture it was written in.
            // Example: txtP0 "100" and a new position 250 give diff 150.
            var p0 = double.Parse(this.txtP0.Text, this.Model.CurrentCulture);
            var p1 = newPosition;
            var diff = p1 - p0;
            this.txtDiff.Text = diff.ToString(this.Model.CurrentCulture);

            // Uses Model.Resolution, whereas Init seeds the box from the encoder resolution
            // parameter's CurrentValue.
            this.ChangeDistance(diff, this.Model.Resolution);
        }

        private void ChangeSpeed(double newSpeed)
        {
            this.txtMm.Text = newSpeed.ToString(this.Model.CurrentCulture);
        }

        private void ChangeDistance(double width, double resolution)
        {
            // Distance is width × resolution; for example, a difference of 150 at resolution 0.5
            // shows 75.
            this.txtMicroM.Text = (width * resolution).ToString(this.Model.CurrentCulture);
        }

        private void BtnStartMonitorClick(object sender, RoutedEventArgs e)
        {
            // Setting the flag first disables Start, so the handler is attached only once per
            // Start/Stop cycle.
            this.IsMonitoring = true;
            var monitorContext = this.Model.MotorSetupManager.MonitorContext;
            if (monitorContext != null)
            {
                var properties = monitorContext.Properties;

                if (properties != null)
                {
                    foreach (var p in properties)
                    {
                        if (p.Index == "Speed")
                        {
                            p.PropertyChanged += this.ItemPropertyChanged;
                        }

                        if (p.Index == "Position")
                        {
                            p.PropertyChanged += this.ItemPropertyChanged;
                        }
                    }
                }
            }

            // Subscription comes before StartMonitoring, so changes raised as monitoring begins
            // reach the handler.
            this.Model.MotorSetupManager.StartMonitoring();
            this.EnableMonitoring();
        }

        private void BtnStopMonitorClick(object sender, RoutedEventArgs e)
        {
            this.IsMonitoring = false;

            // Monitoring is stopped before the handler is detached from the same properties that
            // Start subscribed to.
            this.Model.MotorSetupManager.StopMonitoring();

            var monitorContext = this.Model.MotorSetupManager.MonitorContext;
            if (monitorContext != null)
            {
                var properties = monitorContext.Properties;

                if (properties != null)
                {
                    foreach (var p in properties)
                    {
                        if (p.Index == "Speed")
                        {
                            p.PropertyChanged -= this.ItemPropertyChanged;
                        }

                        if (p.Index == "Position")
                        {
                            p.PropertyChanged -= this.ItemPropertyChanged;
                        }
                    }
                }
            }

            this.EnableMonitoring();
        }

        private void BtnFixClick(object sender, RoutedEventArgs e)
        {
            // The latest position becomes the reference; txtDiff and the distance refresh only on
            // the next position sample.
            this.IsMonitorFixed = true;
            this.txtP0.Text = this.txtP1.Text;
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only monitor properties are handled; other senders are dropped.
            if (!(sender is ICAMonitorProperty))
            {
                return;
            }

            // Queued at DataBind priority so the text boxes are updated on the UI thread, whatever
            // thread raised the change.
            this.Dispatcher.BeginInvoke(
                new Action(() => this.ChangeSpeedOrPosition(sender as ICAMonitorProperty)),
                DispatcherPriority.DataBind);
        }

        private void ChangeSpeedOrPosition(ICAMonitorProperty property)
        {
            if (property.Index == "Speed")
            {
                // The unboxing cast requires Value to hold a boxed double, or it throws
                // InvalidCastException.
                this.ChangeSpeed((double)property.Value);
            }

            if (property.Index == "Position")
            {
                this.ChangePosition((double)property.Value);
            }
        }
    }
}
