/*
 * Shows the drive's rotation direction choices as radio buttons and keeps their checked state in
 * step with the wizard value of the rotation direction parameter; clicking a button writes that
 * direction as the new wizard value. Initialize must run first, since it captures the view and the
 * manager's drive model that every other method reads. The drive model's ParametersUploaded event
 * re-runs the check update. Online status and monitored parameters arrive through the two public
 * handlers, which fill the notifying properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// View model for the rotation direction page: one radio button per rotation direction value;
    /// choosing one sets the wizard value of the rotation direction parameter.
    /// </summary>
    public class RotationSettingsPageViewModel : ViewModelBase
    {
        private RotationSettingsPage view;
        private IDriveModel driveModel;
        private string onlineNotification;
        private string monitoredRotationDirection;

        public string PageGroupName { get; private set; }
        public string PageTitle { get; private set; }
        public string RotationTitle { get; private set; }
        public string RotationParameter { get; private set; }
        public string RotationDescription { get; private set; }
        public string JogDescription { get; private set; }

        /// <summary>
        /// Gets the online notice; empty while offline.
        /// </summary>
        public string OnlineNotification
        {
            get { return this.onlineNotification; }
            private set
            {
                // Notifies only on a real change, so repeated monitor updates with the same text
                // raise nothing.
                if (value != this.onlineNotification)
                {
                    this.onlineNotification = value;
                    this.OnPropertyChanged("OnlineNotification");
                }
            }
        }

        /// <summary>
        /// Gets the rotation direction the drive reports while monitored.
        /// </summary>
        public string MonitoredRotationDirection
        {
            get { return this.monitoredRotationDirection; }
            private set
            {
                if (value != this.monitoredRotationDirection)
                {
                    this.monitoredRotationDirection = value;
                    this.OnPropertyChanged("MonitoredRotationDirection");
                }
            }
        }

        /// <summary>
        /// Hooks the view and the drive model and builds the rotation direction choices.
        /// </summary>
        public void Initialize(G5ParameterSetupManager manager, RotationSettingsPage view)
        {
            this.Manager = manager;
            this.view = view;
            this.driveModel = this.Manager.DriveModel;
            // Re-checks the radio buttons after each upload, so the page follows values read from
            // the drive.
            this.driveModel.ParametersUploaded += (s, e) => this.LoadRotationDirection();

            this.PageGroupName = StringResources.ParameterSetup_Text_WizardPageGroup_ParameterSetup;
            this.PageTitle = this.driveModel.Text_RotationPageTitle;
            this.RotationTitle = this.driveModel.Text_RotationRotationTitle;
            this.RotationParameter = this.driveModel.Text_RotationRotationParameter;
            this.RotationDescription = this.driveModel.Text_RotationRotationDescription;
            this.JogDescription = this.driveModel.Text_RotationJogDescription;

            // Each button keeps its direction model in Tag; the check update and the click handler
            // read it back from there, so Tag must stay a ParameterValueModel.
            foreach (var direction in this.driveModel.RotationDirections)
            {
                var rb = new RadioButton();
                rb.Content = direction.Description;
                rb.Tag = direction;
                rb.Style = this.view.FindResource("RadioButtonStyle") as Style;
                rb.Click += this.OnRotationDirectionRadioButtonClick;
                this.view.rotationDirectionStackPanel.Children.Add(rb);
            }

            // Checks the button of the current wizard value, then applies the current online state
            // so the notice is right from the start.
            this.LoadRotationDirection();
            this.OnOnlineStatusChanged(this.Manager.IsOnline);
        }

        /// <summary>
        /// Called when the device online status changed.
        /// </summary>
        public void OnOnlineStatusChanged(bool isOnline)
        {
            this.OnlineNotification = isOnline ? this.driveModel.Text_OnlineNotification : string.Empty;
            // Going offline clears the monitored direction so a stale drive value stays hidden;
            // going online leaves it until the next monitor update.
            if (!isOnline)
            {
                this.MonitoredRotationDirection = string.Empty;
            }
        }

        /// <summary>
        /// Shows the drive's rotation direction when it is among the monitored parameters.
        /// </summary>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            if (pars == null)
            {
                return;
            }

            var parameter = pars.FirstOrDefault(p => p.Index == this.driveModel.RotationDirectionParameterIndex);
            // When this batch lacks the rotation parameter, the shown direction stays as it was; a
            // value matching no direction's codes clears it. For example, DriveValue 1 shows the
            // direction whose Codes contain 1.
            if (parameter != null)
            {
                var direction = this.driveModel.RotationDirections.FirstOrDefault(d => d.Codes.Contains((byte)parameter.DriveValue));
                this.MonitoredRotationDirection = direction != null ? direction.Description : string.Empty;
            }
        }

        /// <summary>
        /// Checks the radio button of the current wizard value.
        /// </summary>
        private void LoadRotationDirection()
        {
            double value;
            // When the wizard value cannot be read, the buttons keep their previous state.
            if (this.driveModel.TryGetParameterValue(this.driveModel.RotationDirectionParameterIndex, ParameterValueType.Wizard, out value))
            {
                foreach (var rb in this.view.rotationDirectionStackPanel.Children.OfType<RadioButton>())
                {
                    // A direction may own several codes, so matching uses Contains; every button
                    // is set, so one checked earlier is cleared when its codes lack the value.
                    rb.IsChecked = ((ParameterValueModel)rb.Tag).Codes.Contains((byte)value);
                }
            }
        }

        private void OnRotationDirectionRadioButtonClick(object sender, RoutedEventArgs e)
        {
            var model = ((RadioButton)sender).Tag as ParameterValueModel;
            if (model != null)
            {
                ReadOnlyCollection<ErrorInfo> errors;
                // Of the direction's codes, only LatestCode is written as the wizard value.
                this.driveModel.SetWizardParameterValue(this.driveModel.RotationDirectionParameterIndex, model.LatestCode, out errors);
            }
        }
    }
}
