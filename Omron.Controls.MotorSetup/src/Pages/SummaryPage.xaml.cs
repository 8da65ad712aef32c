/*
 * Final wizard page: it shows the resulting parameters as a read-only list, lets the user write
 * them to EEPROM, and reports the next wizard step from a confirmation checkbox and three radio
 * buttons. The constructor loads the texts, creates the parameter editor and subscribes to the
 * device's PropertyChanged so the EEPROM button follows the online state; Dispose undoes both.
 * Every Loaded event reloads the parameters. The EEPROM write runs on a worker thread and queues
 * each UI update back through the Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.WizardEngine;
using Omron.Controls.UI.Common;
using Omron.Controls.PE4NET;

namespace Omron.Controls.MotorSetup.Pages
{
	/// <summary>
	/// Interaction logic for SummaryPage.xaml
	/// </summary>
	public partial class SummaryPage : UserControl, IWizardStep, INotifyPropertyChangedEx, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Makes the default radio choice happen only on the first Loaded event, so a later visit
		/// keeps the user's choice.
		/// </summary>
		private bool isLoaded = false;
		private LinearMotorSetupWizardModel model;
		private IWizardEngine engine;
		private IWizardPage page;
		
		private ICollection<ICAParameter> parameters;
		private ParameterEditorUtilities paramEditorUtils;

		private PEControl parameterEditor;

		#region Properties

		public event PropertyChangedEventHandler PropertyChanged;

		public LinearMotorSetupWizardModel Model
		{
			get
			{
				return model;
			}
			set
			{
				model = value;
			}
		}

		public IWizardEngine Engine
		{
			get
			{
				return engine;
			}
			set
			{
				engine = value;
			}
		}

		public IWizardPage Page
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
			}
		}

		public bool IsNotifying
		{
			get { return isNotifying; }
			set { isNotifying = value; }
		}

		#endregion

		// (private) IsNotifying property properly mapped to variable
		private bool isNotifying = true;
		
		#region Methods

		/// <summary>
		/// Requires a model with a Device: Model is set first because LoadResources reads its
		/// application type and firmware caption, and the device subscription below dereferences
		/// it.
		/// </summary>
		public SummaryPage(LinearMotorSetupWizardModel model)
		{
			// Required to initialize variables
			InitializeComponent();

			this.Model = model;

			LoadResources();
			this.Loaded += SummaryPageLoaded;

			InitParameterEditor();

			// Attach to the DevicePropertyChanged event
			this.Model.Device.PropertyChanged += DevicePropertyChanged;
		}

		public void SetScrollViewer(ScrollViewer scrollViewer)
		{
			this.hostParameter.RegisterScrollViewer(scrollViewer);
		}

		public void NotifyOfPropertyChange(string propertyName)
		{
            if (IsNotifying && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}

		public virtual void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
		{

		}

		/// <summary>
		/// Order matters: an unchecked confirmation gives 4 whatever radio is selected; otherwise
		/// the checked radio gives 1, 2 or 3, and 0 if none is checked.
		/// </summary>
		public int ConditionalNextStep()
		{
			if (this.cbFinishedAll.IsChecked == false)
				return 4;
			else if (rbContinueOnlineTuning.IsChecked == true)
				return 1;
			else if (rbTestRun.IsChecked == true)
				return 2;
			else if (rbNothing.IsChecked == true)
				return 3;

			return 0;
		}

		public void Dispose()
		{
			// Removes the handler added in the constructor so the device does not keep calling
			// into a disposed page.
			if (Model != null && Model.Device != null)
			{
				// Detach from the DevicePropertyChanged event
				this.Model.Device.PropertyChanged -= DevicePropertyChanged;
			}

			if (parameterEditor != null)
				parameterEditor.Dispose();
		}

		/// <summary>
		/// DevicePropertyChanged
		/// </summary>
		private void DevicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only IsOnline is handled; the update is queued through the Dispatcher so it runs on
			// the UI thread whatever thread raises the event.
			switch (e.PropertyName)
			{
				case nameof(ICABaseDevice.IsOnline):
					this.Dispatcher.BeginInvoke(new System.Action(() =>
					{
						// Refresh the save to EEPROM button's enable status
						btnSaveToEeprom.IsEnabled = Model.Device.IsOnline;
					}));
					break;
			}
		}

		/// <summary>
		/// page loaded event handler
		/// </summary>
		private void SummaryPageLoaded(object sender, RoutedEventArgs e)
		{
			if (isLoaded == false)
			{
				isLoaded = true;

				// Setting false before true makes IsChecked actually change, so its Checked
				// handling runs even when the button was already checked.
				rbContinueOnlineTuning.IsChecked = false;
				rbContinueOnlineTuning.IsChecked = true;

			}
			// Runs on every load, so the list and the EEPROM button reflect the device's current
			// state each time the page is shown.
			LoadParameters();
		}

		/// <summary>
		/// To indicate all operation complete by user
		/// </summary>
		private void CbFinishedAllChecked(object sender, RoutedEventArgs e)
		{
			// This is the FrameworkElement IsLoaded property, not the isLoaded field; it keeps the
			// handler from touching Engine before the page is in the visual tree.
			if (IsLoaded)
			{
				// Check if the checkbox is ticked or not
				bool @checked = cbFinishedAll.IsChecked.Value;
				
				// Enable the next option (finished button control)
				LinearMotorSetupWizardController.SetWizardPageActiveState(Engine.NextPage, @checked);
			}
		}

		/// <summary>
		/// Save to the eeprom
		/// </summary>
		private void SaveToEepromClick(object sender, RoutedEventArgs e)
		{
			// Disable button click
			btnSaveToEeprom.IsEnabled = false;

			// Start a worker thread
			ThreadStart threadStart = new ThreadStart(delegate()
			{
				// With no manager nothing is written and no message is shown, but the button is
				// still re-enabled below.
				if (Model.MotorSetupManager != null)
				{
					try
					{
						// Force EEPROM write
						Model.MotorSetupManager.ForceParametersDownload();

						// Invoke the dispatcher
						this.Dispatcher.BeginInvoke(new System.Action(() =>
						{
							// Display the message
							string caption = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Information;
							string message = Omron.Common.Resources.Resources.Controls_MotorSetup_resEEPROMSuccessful;

							// The success message and the editor refresh run on the UI thread,
							// queued from the worker.
							Model.Device.Messages.Show(caption, message, CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);

							// Refresh the parameter editor
							parameterEditor.Refresh();
						}));
					}
					catch (Exception ex)
					{
						this.Dispatcher.BeginInvoke(new System.Action(() =>
						{
							// The failure is logged with its exception on the UI thread before the
							// error message is shown.
							Model.Logger.LogError("SaveToEeprom", ex.Message, ex);
							
							// Display the message
							string caption = Omron.Common.Resources.Resources.Controls_MotorSetup_Label_Information;
							string message = Omron.Common.Resources.Resources.Control_AutoTune_resEEPROMError;

							Model.Device.Messages.Show(caption, message, CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);

							// Refresh the parameter editor
							parameterEditor.Refresh();
						}));
					}
				}

				// Queued after the success or failure callback, so the button comes back only when
				// the work is done and only if the device is online.
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					btnSaveToEeprom.IsEnabled = Model.Device.IsOnline;
				}));
			});

			// The button was disabled before starting this thread, so repeated clicks cannot start
			// a second write while one is running.
			Thread thread = new Thread(threadStart);
			thread.Start();
		}

		/// <summary>
		/// Load the page resources
		/// </summary>
		private void LoadResources()
		{
			// Load the page resources
			this.lbTitle.Content = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Result;
			
			// Lets HTML markup inside the help resources render as formatting.
			this.txtSummaryHelp.TextFormatter = new Omron.Controls.UI.Common.HTMLConverter.HtmlFormatter();

			// The help text depends on the application type and connection; for example, a
			// KTWizard device whose caption ends in "ECT-L" over PCONUSB gets the KN_ECT_L_USB
			// text. Combinations not matched below leave the text as it is.
			switch (Model.ParentApplication)
			{
				// The "ECT-L" test must come before the plain "L" test, because a caption ending
				// in "ECT-L" also ends in "L".
				case ApplicationType.KTWizard:
					// ECT-Lシリーズ、にて、ケーブルが USBケーブル の場合、注意文を追記する
					if (Model.Device.Connection.Firmware.Model.Caption.EndsWith("ECT-L"))
					{
						if (Model.Device.Connection.Type == ProtocolType.PCONUSB)
							this.txtSummaryHelp.Text = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Help_KN_ECT_L_USB;
						if (Model.Device.Connection.Type == ProtocolType.NCF)
							this.txtSummaryHelp.Text = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Help_KN_ECT_L_NCF;
					}
					// Lシリーズ、にて、ケーブルが USBケーブル の場合
					else
					if (Model.Device.Connection.Firmware.Model.Caption.EndsWith("L"))
					{
						// Captions ending in "L" but not "ECT-L" get a note only over PCONUSB.
						if (Model.Device.Connection.Type == ProtocolType.PCONUSB)
							this.txtSummaryHelp.Text = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Help_KT_L_USB;
					}
					break;

				// Here only an ECT-L device connected over Ethernet gets a dedicated help text.
				case ApplicationType.Drive:
					if (Model.Device.Connection.Firmware.Model.Caption.EndsWith("ECT-L"))
					{
						if (Model.Device.Connection.Type == ProtocolType.Ethernet)
							this.txtSummaryHelp.Text = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Help_KN_ECT_L_NEX;
					}
					break;
			}

			// Save to EEPROM button
			this.btnSaveToEeprom.Content = Omron.Common.Resources.Resources.Control_AutoTune_resSaveEeprom;

			// next action group box
			this.gbNextAction.Header = Omron.Common.Resources.Resources.G5Wizard_NextAction;
			this.rbContinueOnlineTuning.Content = Omron.Common.Resources.Resources.G5Wizard_Nothing;
			this.rbContinueOnlineTuning.Content = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_ContinueOnline;
			this.rbTestRun.Content = Omron.Common.Resources.Resources.Control_AutoTune_resTestRun;
			this.rbNothing.Content = Omron.Common.Resources.Resources.G5Wizard_Nothing;
			
			// confirmation
			this.cbFinishedAll.Content = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Confirmation;

			// parameters
			this.gbParameters.Header = Omron.Common.Resources.Resources.G5Wizard_SummaryPage_Parameters;
		}

		/// <summary>
		/// initialize parameter editor
		/// </summary>
		private void InitParameterEditor()
		{
			// create by self
			parameterEditor = new PEControl();
			// The editor is created once and hosted in hostParameter; LoadParameters refills and
			// configures it on each load.
			this.hostParameter.Child = parameterEditor;

			// Kept for the life of the page and used on every LoadParameters call.
			paramEditorUtils = new ParameterEditorUtilities(Model.Device, Model.ParentApplication);
		}

		/// <summary>
		/// Load the result parameters
		/// </summary>
		private void LoadParameters()
		{
			// Check the connection
			btnSaveToEeprom.IsEnabled = Model.Device.IsOnline;

			// Load the parameters
			ParameterFilter parameterFilter = ParameterFilter.HorizontalMotorized; // 0x0004

			// The manager's parameter set for this filter is made visible before being shown.
			parameters = paramEditorUtils.MakeParametersVisible(
				Model.MotorSetupManager.GetParameters(parameterFilter));

			parameterEditor.LoadParameter(parameters);
			parameterEditor.FocusParameterFirstVisible();
			// Editor online mode follows the model's online state; with cell editing off, the list
			// is view-only either way.
			parameterEditor.Online = Model.IsOnline;
			parameterEditor.ShowHelp = false;
			parameterEditor.ParameterHelpVisible = false;
			parameterEditor.ShowFilterToolBar = false;
			parameterEditor.EnableCellEditing = false;
			// InitParamEdit runs after the parameters are loaded and again on every page load.
			this.paramEditorUtils.InitParamEdit(this.parameterEditor);
			parameterEditor.ShowMoreInfoColumn = false;
			// Refresh comes last so the editor redraws with every flag above applied.
			parameterEditor.Refresh();
		}
		#endregion
	}
}
