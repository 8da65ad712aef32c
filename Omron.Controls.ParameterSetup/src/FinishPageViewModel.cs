using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.PE4NET;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// The view model used in the finish page of the parameter setup wizard
    /// </summary>
    public sealed class FinishPageViewModel : ViewModelBase, IDisposable
    {
        private FinishPage view;
        private PEControl peControl;
        private PELogger peLogger;
        private DefaultProgressMonitor defaultProgressMonitor;
        private string errorMessages;
        private string warningMessages;
        private string infoMessages;
        private IDriveModel driveModel;

        /// <summary>
        /// Gets the name of the parameter setup wizard page group.
        /// </summary>
        /// <value>The name of the parameter setup wizard page group.</value>
        public string PageGroupName { get; private set; }

        /// <summary>
        /// Gets the caption of the finish page
        /// </summary>
        /// <value>The caption of the finish page .</value>
        public string PageTitle { get; private set; }

        /// <summary>
        /// Gets a description for the finish page.
        /// </summary>
        /// <value>The description for the finish page.</value>
        public string FinishPageDescription { get; private set; }

        /// <summary>
        /// Gets a value for the parameter group caption.
        /// </summary>
        /// <value>The parameter group caption.</value>
        public string ParameterGroupCaption { get; private set; }
        
        /// <summary>
        /// Gets the caption for the finish group.
        /// </summary>
        /// <value>The finish group caption.</value>
        public string FinishGroupCaption { get; private set; }

        /// <summary>
        /// Gets the save to EEPROM description.
        /// </summary>
        /// <value>The save to EEPROM description.</value>
        public string SaveToEepromDescription { get; private set; }

        /// <summary>
        /// Gets the caption for the save to EEPROM button.
        /// </summary>
        /// <value>The save to EEPROM button content.</value>
        public string SaveToEepromButtonContent { get; private set; }

        /// <summary>
        /// Gets or sets a value of error messages.
        /// </summary>
        /// <value>The error messages.</value>
        public string ErrorMessages
        {
            get
            {
                return this.errorMessages;
            }

            set
            {
                // Strings are compared by value, so assigning identical text raises no
                // notification.
                if (value != this.errorMessages)
                {
                    this.errorMessages = value;
                    this.OnPropertyChanged("ErrorMessages");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value of warning messages.
        /// </summary>
        /// <value>The warning messages.</value>
        public string WarningMessages
        {
            get
            {
                return this.warningMessages;
            }

            set
            {
                if (value != this.warningMessages)
                {
                    this.warningMessages = value;
                    this.OnPropertyChanged("WarningMessages");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value of information messages.
        /// </summary>
        /// <value>The info messages.</value>
        public string InfoMessages
        {
            get
            {
                return this.infoMessages;
            }

            set
            {
                if (value != this.infoMessages)
                {
                    this.infoMessages = value;
                    this.OnPropertyChanged("InfoMessages");
                }
            }
        }

        /// <summary>
        /// Gets a message when device is online.
        /// </summary>
        /// <value>The online notification message.</value>
        public string OnlineNotification { get; private set; }

        /// <summary>
        /// Performs initialization operations on the view model.
        /// </summary>
        /// <param name="manager">The parameter setup wizard manager.</param>
        /// <param name="view">The finish page.</param>
        public void Initialize(G5ParameterSetupManager manager, FinishPage view)
        {
            this.PageGroupName = StringResources.ParameterSetup_Text_WizardPageGroup_ParameterSetup;
            this.Manager = manager;
            this.view = view;
            // Initialize adds these handlers on every call, so it is meant to run once per view
            // model.
            this.view.Loaded += new RoutedEventHandler(OnViewLoaded);
            this.view.saveToEepromButton.Click += new RoutedEventHandler(OnSaveToEepromButtonClick);
            // view and Manager must be assigned before this point. LoadDriveDependentInformation
            // reads both driveModel and view.
            this.driveModel = this.Manager.DriveModel;
            this.driveModel.WizardParameterModifiedByWizardOperation += new EventHandler(OnWizardParameterChanged);
            this.driveModel.ParametersUploaded += new EventHandler(OnParametersUploaded);
            this.InitializeControls();
            this.LoadDriveDependentInformation();
        }

        /// <summary>
        /// Performs application defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // This assumes Initialize has run, since peControl is created only in
            // LoadDriveDependentInformation.
            this.view.Loaded -= new RoutedEventHandler(OnViewLoaded);
            this.view.saveToEepromButton.Click -= new RoutedEventHandler(OnSaveToEepromButtonClick);
            this.driveModel.WizardParameterModifiedByWizardOperation -= new EventHandler(OnWizardParameterChanged);
            this.driveModel.ParametersUploaded -= new EventHandler(OnParametersUploaded);
            this.peControl.Dispose();
        }

        /// <summary>
        /// Called when the device online status changed.
        /// </summary>
        /// <param name="isOnline">Whether the device is online.</param>
        public void OnOnlineStatusChanged(bool isOnline)
        {
            this.UpdateSaveToEepromButtonState();
            // Passing null drops any earlier error and warning text. Only the auto download notice
            // can remain, and only while the device is online.
            this.UpdateMessages(null);
        }

        /// <summary>
        /// Applies the parameter values changed by wizard to the ParameterEditor.
        /// </summary>
        /// <returns>True if the operation was successful; false if not.</returns>
        public bool ApplyWizardsParameterToDocumentParameters()
        {
            // Stays false when the wizard modified no values, so the caller also gets false when
            // there was nothing to apply.
            bool ok = false;
            if (this.driveModel.WizardParameterValuesModified)
            {
                ReadOnlyCollection<ErrorInfo> errorInfos;

                // Apply parameter changed by wizard to the original parameter values. If the device 
                // is online, also try to "transfer" (save) the parameters to EEPROM.
                if (this.Manager.Device.IsOnline)
                {
                    // Ask the user if changes should be saved to EEPROM
                    if (System.Windows.MessageBox.Show(
                            StringResources.ParameterSetup_Text_Wizard_DownloadConfirmationMessage,
                            StringResources.ParameterSetup_Text_Wizard_ConfirmationDialogTitle,
                            MessageBoxButton.YesNo)
                        == MessageBoxResult.Yes)
                    {
                        // Answering Yes calls SaveToEeprom instead of
                        // ApplyWizardParametersToDocumentParameters, not in addition to it.
                        ok = this.driveModel.SaveToEeprom(out errorInfos);
                    }
                    else
                    {
                        ok = this.driveModel.ApplyWizardParametersToDocumentParameters(out errorInfos);
                    }
                }
                else
                {
                    ok = this.driveModel.ApplyWizardParametersToDocumentParameters(out errorInfos);
                }

                // Messages are rebuilt only on failure. On success the text from the last update
                // stays as it was.
                if (!ok)
                {
                    this.UpdateMessages(errorInfos);
                }
            }

            return ok;
        }

        /// <summary>
        /// Initializes the controls on the view.
        /// </summary>
        private void InitializeControls()
        {
            // Starting from empty strings means a later update that collects nothing raises no
            // PropertyChanged.
            this.ErrorMessages = string.Empty;
            this.WarningMessages = string.Empty;
            this.InfoMessages = string.Empty;
        }

        /// <summary>
        /// Loads the drive dependent information.
        /// </summary>
        private void LoadDriveDependentInformation()
        {
            // Update properties with drive model information
            this.PageTitle = this.driveModel.Text_FinishPageTitle;
            this.FinishPageDescription = this.driveModel.Text_FinishPageDescription;
            this.ParameterGroupCaption = this.driveModel.Text_FinishParameterGroupCaption;
            this.FinishGroupCaption = this.driveModel.Text_FinishGroupCaption;
            this.SaveToEepromDescription = this.driveModel.Text_FinishSaveToEepromDescription;
            this.SaveToEepromButtonContent = this.driveModel.Text_FinishSaveToEepromButtonContent;
            this.OnlineNotification = this.driveModel.Text_OnlineNotification;

            this.peControl = new PEControl();
            this.peLogger = new PELogger();
            this.defaultProgressMonitor = new DefaultProgressMonitor();

            if (this.peControl != null && this.peLogger != null && this.defaultProgressMonitor != null)
            {
                this.InitializeParameterEditor();

                // Assign the winforms control to the WPF component
                this.view.paramEditHost.Child = this.peControl;
            }

            // This sets the initial enabled state. It is set again when the view loads and after
            // each parameter change or upload.
            this.UpdateSaveToEepromButtonState();
        }

        /// <summary>
        /// Initializes the parameter editor.
        /// </summary>
        private void InitializeParameterEditor()
        {
            if (this.peControl != null && this.peLogger != null && this.defaultProgressMonitor != null)
            {
                this.peControl.AllowColumnMove = false;
                this.peControl.AllowOutOfRange = false;
                this.peControl.Dock = DockStyle.Fill;
                this.peControl.AutoShiftRow = true;
                this.peControl.Culture = this.Manager.CurrentCulture;
                this.peControl.ExpandAllCategories = true;
                this.peControl.Language = this.Manager.LanguageId;
                this.peControl.Location = new System.Drawing.Point(3, 19);
                this.peLogger.UseOriginalFormat = false;
                this.peControl.Logger = this.peLogger;
                this.peControl.Name = "peControl";
                // The editor is set offline here whatever the device status is. This class changes
                // device online state only through the save button and the messages.
                this.peControl.Online = false;
                this.peControl.PaperKind = System.Drawing.Printing.PaperKind.A4;
                this.peControl.ParameterHelpVisible = true;
                this.peControl.PrintingDescription = "Description: none";
                this.peControl.PrintingHeader = "Drive";
                this.peControl.PrintLanscape = false;
                this.peControl.ProgressMonitor = this.defaultProgressMonitor;
                this.peControl.ReadOnlyBackgroundColor = System.Drawing.Color.LightGray;
                this.peControl.ColumnsAutoWidth = false;
                // 0x37 is 55. The index column uses the same width, and the more-info and status
                // columns use 0x14 (20) and 0x16 (22).
                this.peControl.AddressColumnWidth = 0x37;
                this.peControl.CurrentValueColumnWidth = 120;
                this.peControl.DefaultValueColumnWidth = 60;
                this.peControl.DescriptionColumnWidth = 180;
                this.peControl.DriveValueColumnWidth = 70;
                this.peControl.IndexColumnWidth = 0x37;
                this.peControl.MoreInfoColumnWidth = 0x14;
                this.peControl.RangeColumnWidth = 60;
                this.peControl.StatusColumnWidth = 0x16;
                this.peControl.UnitColumnWidth = 40;
                this.peControl.SplitterFixed = false;
                this.peControl.SplitterPosition = 60;
                this.peControl.TabIndex = 0;
                this.peControl.UndoSupport = true;
                this.peControl.UseCategories = false;
                this.peControl.UserConstantBackgroundColor = System.Drawing.Color.LightCyan;
                this.peControl.UseSubCategories = false;
                this.peControl.VerticalScrollbarAlwaysVisible = false;

                // Load the parameters
                // Note: Only wizard parameters are loaded, so that the other parameters
                // are not accidentally modified by the user
                // If no wizard parameters are present, the parameter editor is left empty
                if (this.driveModel.WizardParameters.Count > 0)
                {
                    this.peControl.LoadParameter(this.driveModel.WizardCAParameters);
                }

                // Runs even when nothing was loaded and the editor is empty.
                this.peControl.FocusParameterFirstVisible();
            }
        }

        /// <summary>
        /// Called when the view is loaded.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // Column visibility is set here instead of in InitializeParameterEditor, once the view
            // has loaded. With no wizard parameters, only the messages are updated.
            if (this.driveModel.WizardParameters.Count > 0)
            {
                // Update the visibility of the additional columns in the parameter editor
                this.driveModel.UpdateParameterEditorColumnsDisplayStatus(this.peControl);
                this.peControl.Refresh();

                this.UpdateSaveToEepromButtonState();
            }

            this.UpdateMessages(null);
        }

        /// <summary>
        /// Called when the save to EEPROM button is clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnSaveToEepromButtonClick(object sender, RoutedEventArgs e)
        {
            ReadOnlyCollection<ErrorInfo> errorInfos;
            bool ok = this.driveModel.SaveToEeprom(out errorInfos);

            // Messages are refreshed even when the save succeeds, because errorInfos can still
            // carry warnings or information.
            this.UpdateMessages(errorInfos);

            // The editor is redrawn and the button state recomputed before the wizard may close.
            // After a successful save WizardParameterValuesModified is expected to change, and the
            // button follows it.
            this.peControl.Refresh();
            this.UpdateSaveToEepromButtonState();

            if (ok)
            {
                // The wizard finishes only after a successful save. On failure the page stays open
                // and shows the collected messages.
                this.Manager.FinishWizard();
            }
        }

        /// <summary>
        /// Handles the WizardParameterChanged event of driveModel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnWizardParameterChanged(object sender, EventArgs e)
        {
            // With no wizard parameters the editor is empty, so the refresh and the button update
            // are skipped. The button keeps its previous state.
            if (this.driveModel.WizardParameters.Count > 0)
            {
                this.peControl.Refresh();
                this.UpdateSaveToEepromButtonState();
            }
        }

        /// <summary>
        /// Handles the ParametersUploaded event of driveModel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnParametersUploaded(object sender, EventArgs e)
        {
            // Same rule as for wizard changes: an upload refreshes the editor only when it shows
            // wizard parameters.
            if (this.driveModel.WizardParameters.Count > 0)
            {
                this.peControl.Refresh();
                this.UpdateSaveToEepromButtonState();
            }
        }

        /// <summary>
        /// Updates the save to EEPROM button state.
        /// </summary>
        private void UpdateSaveToEepromButtonState()
        {
            // The save to EEPROM operation is only available while both online and wizard parameters have been modified
            this.view.saveToEepromButton.IsEnabled = this.Manager.Device.IsOnline && this.driveModel.WizardParameterValuesModified;
        }

        /// <summary>
        /// Updates the messages.
        /// </summary>
        /// <param name="errorInfos">The error infos.</param>
        private void UpdateMessages(ReadOnlyCollection<ErrorInfo> errorInfos)
        {
            // Create the separate collection instances for error message, warning message and information message.
            StringBuilder errorMessagesCollector = new StringBuilder();
            StringBuilder warningMessagesCollector = new StringBuilder();
            StringBuilder informationMessagesCollector = new StringBuilder();

            // A null collection adds nothing from errors, so the result depends only on the online
            // and auto download state.
            if (errorInfos != null)
            {
                string errors, warnings, informationals;
                ViewModelUtility.OrganizeErrorMessages(errorInfos, out errors, out warnings, out informationals);

                errorMessagesCollector.Append(errors);
                warningMessagesCollector.Append(warnings);
                informationMessagesCollector.Append(informationals);
            }

            // Append the information message about activated auto download.
            if (this.Manager.Device.IsOnline && this.Manager.Device.ParameterManager.AutoDownload)
            {
                // AppendLine adds this notice, followed by a line break, after any informational
                // text collected above.
                informationMessagesCollector.AppendLine(StringResources.ParameterSetup_Text_Information_AutodownloadIsActivated);
            }

            // Assign the collected content.
            this.ErrorMessages = errorMessagesCollector.ToString();
            this.WarningMessages = warningMessagesCollector.ToString();
            this.InfoMessages = informationMessagesCollector.ToString();
        }
    }
}
