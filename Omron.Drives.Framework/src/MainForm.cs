namespace Omron.Drives.Framework
{
	#region using

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml;
	using Omron.Common.DataModel;
	using Omron.Controls;
	using Omron.Drives.Catalog;
	using Omron.Drives.Core;
	using Omron.Drives.Dbl;
	using Omron.Drives.Persistence;
	using Omron.Drives.Views;
	using Omron.Drives.Windows.OutputWindow;

	#endregion

	/// <summary>
	/// The main window: it makes or opens a drive from the catalog, hosts the views of that drive in tabs, takes it
	/// online and offline, saves it, and is the context (IContext) every view is initialized with.
	/// </summary>
	public partial class MainForm : Form, IContext
	{
		#region fields

		private readonly ShellSettings settings;
		private readonly ShellActionManager actionManager;
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		private readonly RegistrySettingsSerializer settingsSerializer;
		private readonly List<IView> views = new List<IView>();
		private readonly List<ViewEntry> viewEntries = new List<ViewEntry>();
		private readonly List<IWindow> windows = new List<IWindow>();
		private readonly OutputWindow output;
		private CatalogManager catalog;
		private ICADevice device;

		#endregion

		public MainForm(ShellSettings settings)
		{
			this.settings = settings;
			this.InitializeComponent();
			this.actionManager = new ShellActionManager(this);
			this.Monitor = new StatusProgressMonitor(this.progressBar);
			this.settingsSerializer = new RegistrySettingsSerializer(Application.ProductVersion, Application.ProductName);
			this.SetProperties();
			this.output = new OutputWindow();
			this.Logger = this.output;
			this.ShowWindow(this.output);
			this.RegisterViews();
			this.OpenCatalog();
		}

		#region IContext

		public ICADevice Device
		{
			get { return this.device; }
		}

		public ICALogger Logger { get; private set; }

		public ICAProgressMonitor Monitor { get; private set; }

		public IActionManager ActionManager
		{
			get { return this.actionManager; }
		}

		public Dictionary<string, object> Properties
		{
			get { return this.properties; }
		}

		public void ShowHelp(int helpId)
		{
			// There is no help system: the request is only logged.
			this.Logger.LogInfo("Framework", "Help topic " + helpId);
		}

		public void ShowExternalHelp(string helpStr)
		{
			this.Logger.LogInfo("Framework", "Help: " + helpStr);
		}

		#endregion

		public CatalogManager Catalog
		{
			get { return this.catalog; }
		}

		/// <summary>
		/// The views open in tabs, the active one first.
		/// </summary>
		public IList<IView> Views
		{
			get { return this.views; }
		}

		public IView ActiveView
		{
			get { return this.tabs.SelectedTab == null ? null : (IView)this.tabs.SelectedTab.Tag; }
		}

		#region drive

		/// <summary>
		/// Makes a new drive for a connection of the catalog, pointed at the drive of the settings.
		/// </summary>
		public ICADevice NewDrive(ICADeviceConnection connection, string name)
		{
			string configString = connection.ConfigString ?? string.Empty;
			ConfigStringHelper.SetValue(ref configString, "ADDRESS", "IPADDR", this.settings.DriveAddress);
			ConfigStringHelper.SetValue(ref configString, "DRVR", "PORT", this.settings.DrivePort.ToString(System.Globalization.CultureInfo.InvariantCulture));
			connection.ConfigString = configString;
			this.properties[SettingsConstants.DriveNameSetting] = name;
			this.properties[SettingsConstants.DeviceNameSetting] = name;
			this.SetDevice(DeviceFactory.Instance.Create(connection, this.Monitor, new WindowsMessageBox(this)));
			return this.device;
		}

		/// <summary>
		/// Opens a drive file written by SaveDrive; the drive takes the file's name.
		/// </summary>
		public ICADevice OpenDrive(string path)
		{
			using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { IgnoreWhitespace = true }))
			{
				var deviceReader = new DeviceReader(reader) { DeviceFactory = DeviceFactory.Instance, CatalogManager = this.catalog };
				ICADevice opened = deviceReader.ReadDevice();
				opened.Messages = new WindowsMessageBox(this);
				this.properties[SettingsConstants.DriveNameSetting] = this.properties[SettingsConstants.DeviceNameSetting] = System.IO.Path.GetFileNameWithoutExtension(path);
				this.SetDevice(opened);
			}

			return this.device;
		}

		public void SaveDrive(string path)
		{
			using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
			{
				new DeviceWriter(writer).WriteDevice(this.device);
			}
		}

		/// <summary>
		/// Takes the drive online (or offline): the views hear of it through the device's IsOnline change.
		/// </summary>
		public void SetOnline(bool online)
		{
			if (this.device != null && this.device.IsOnline != online)
			{
				this.device.IsOnline = online;
			}

			this.onlineMenuItem.Checked = this.device != null && this.device.IsOnline;
		}

		private void OpenCatalog()
		{
			this.catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			this.catalog.Database = this.settings.CatalogDatabase;
			this.catalog.Open();
			this.catalog.CurrentZone = this.catalog.FindZone(ZoneType.Europe);
			this.catalog.CurrentApplication = this.catalog.FindApplication(ApplicationType.CXDrive);
			this.catalog.GetDevices();

			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = this.catalog;
			factory.Database = this.settings.CatalogDatabase;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.CurrentLanguage = this.catalog.CurrentLanguage;
			factory.CurrentZone = this.catalog.CurrentZone;
			factory.CurrentApplication = this.catalog.CurrentApplication;
			factory.Logger = this.Logger;
		}

		/// <summary>
		/// The settings the views read from the context.
		/// </summary>
		private void SetProperties()
		{
			this.properties[SettingsConstants.LanguageSetting] = 0;
			this.properties[SettingsConstants.ApplicationSetting] = ApplicationType.DRIVE_MONITOR;
			this.properties[SettingsConstants.ZoneSetting] = ZoneType.Europe;
			this.properties[SettingsConstants.DriveNameSetting] = string.Empty;
			this.properties[SettingsConstants.DriveCommentSetting] = string.Empty;
			this.properties[SettingsConstants.DeviceNameSetting] = string.Empty;
			this.properties[SettingsConstants.MotorNameSetting] = string.Empty;
			this.properties[SettingsConstants.FilterDriveProgrammingSetting] = 0;
			this.properties[SettingsConstants.ShowReservedSetting] = false;
			this.properties[SettingsConstants.ShowHiddenSetting] = false;
			this.properties[SettingsConstants.ManualsInstalledSetting] = false;
			this.properties["DriveProgramming.lHint"] = 0;
			foreach (string option in new[] { "AutoComplete", "Indentation", "ProgramComparison", "Tracing" })
			{
				this.properties["DriveProgramming.Enable" + option] = false;
			}
		}

		private void SetDevice(ICADevice newDevice)
		{
			this.CloseViews();
			if (this.device != null)
			{
				this.device.PropertyChanged -= this.DevicePropertyChanged;
				this.device.Dispose();
			}

			this.device = newDevice;
			this.device.PropertyChanged += this.DevicePropertyChanged;
			this.device.CommunicationErrorDetected += (s, e) => this.Logger.LogError("Framework", "Communication error", e.Exception);
			if (this.device.ParameterManager != null)
			{
				this.device.ParameterManager.ParameterChanged += (s, e) => this.Dispatch<IParameterListener>(v => v.OnParameterChanged(e.Parameters));
				this.device.ParameterManager.ParameterMonitorChanged += (s, e) => this.Dispatch<IParameterMonitorListener>(v => v.OnParameterMonitorChanged(e.Parameters));
				this.device.ParameterManager.ParameterCommandError += (s, e) => this.Logger.LogError("Framework", e.Message);
			}

			this.Text = "Drive Configuration - " + this.properties[SettingsConstants.DriveNameSetting];
			this.FillViewMenu();
			this.NotifyActiveView();
			this.SetOnline(false);
		}

		private void DevicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsOnline")
			{
				bool online = this.device.IsOnline;
				this.Dispatch<IDeviceListener>(v => v.OnOnlineStatusChanged(online));
			}
			else if (e.PropertyName == "DeviceState")
			{
				DeviceStateType state = this.device.DeviceState;
				this.Dispatch<IDeviceListener>(v => v.OnDeviceStateChanged(state));
			}
		}

		/// <summary>
		/// Calls the views that listen, on the window's thread.
		/// </summary>
		private void Dispatch<TListener>(Action<TListener> call)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action(() => this.Dispatch(call)));
				return;
			}

			foreach (TListener listener in this.views.Cast<object>().Concat(this.windows).OfType<TListener>().ToList())
			{
				call(listener);
			}
		}

		#endregion

		#region views

		/// <summary>
		/// A view the window offers: its menu caption, the drives it applies to and how it is made.
		/// </summary>
		private class ViewEntry
		{
			public string Caption;
			public string Function;
			public Func<ICADevice, bool> AppliesTo;
			public Func<IView> Create;
		}

		private void Offer(string caption, string function, Func<ICADevice, bool> appliesTo, Func<IView> create)
		{
			this.viewEntries.Add(new ViewEntry { Caption = caption, Function = function, AppliesTo = appliesTo, Create = create });
		}

		/// <summary>
		/// Opens a view in a tab of its own: Initialize, the saved settings, Open.
		/// </summary>
		public IView OpenView(IView view)
		{
			var page = new TabPage(view.Caption) { Tag = view };
			var control = view as Control ?? this.Host(view);
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				page.Controls.Add(control);
			}

			this.tabs.TabPages.Add(page);
			this.views.Add(view);
			try
			{
				view.Initialize(this);
			}
			catch
			{
				this.tabs.TabPages.Remove(page);
				this.views.Remove(view);
				throw;
			}

			var serializable = view as ISettingsSerializable;
			if (serializable != null)
			{
				this.settingsSerializer.Deserialize(serializable);
			}

			var observer = view as IActionObserver;
			if (observer != null)
			{
				observer.OnActionExecuted += (s, e) => this.Logger.LogInfo(view.Caption, e.ExecutedAction);
			}

			view.Open();
			this.tabs.SelectedTab = page;
			this.NotifyActiveView();
			return view;
		}

		/// <summary>
		/// Shows a window (output, toolbox, properties, parameters) in the lower pane; a window already shown is
		/// brought forward.
		/// </summary>
		public IWindow ShowWindow(IWindow window)
		{
			IWindow shown = this.windows.FirstOrDefault(w => w.Id == window.Id);
			if (shown == null)
			{
				shown = window;
				var page = new TabPage(window.Caption) { Tag = window };
				var control = window as Control;
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					page.Controls.Add(control);
				}

				this.windowTabs.TabPages.Add(page);
				this.windows.Add(window);
				window.Initialize(this);
				window.Open();
				var listener = window as IViewChangedListener;
				if (listener != null)
				{
					listener.OnActiveViewChanged(this.ActiveView, this.device != null);
				}
			}
			else
			{
				window.Dispose();
			}

			this.windowTabs.SelectedTab = this.windowTabs.TabPages.Cast<TabPage>().First(p => p.Tag == shown);
			return shown;
		}

		/// <summary>
		/// Closes a view when it agrees: its settings are saved and it is disposed.
		/// </summary>
		public bool CloseView(IView view)
		{
			if (!view.Close())
			{
				return false;
			}

			// Focus leaves the view first, so a cell still in edit ends (and asks what it asks) while its page is shown.
			this.tabs.Focus();
			var serializable = view as ISettingsSerializable;
			if (serializable != null)
			{
				this.settingsSerializer.Serialize(serializable);
			}

			TabPage page = this.tabs.TabPages.Cast<TabPage>().First(p => p.Tag == view);
			this.tabs.TabPages.Remove(page);
			this.views.Remove(view);
			view.Dispose();
			this.NotifyActiveView();
			return true;
		}

		/// <summary>
		/// A CloseFunction or CancelFunction action of the active view: the view hears it, then closes.
		/// </summary>
		public void CloseActiveView(IAction action)
		{
			IView view = this.ActiveView;
			if (view == null)
			{
				return;
			}

			var listener = view as IActionListener;
			if (listener != null)
			{
				listener.OnActionPerformed(action);
			}

			this.CloseView(view);
		}

		/// <summary>
		/// Opens the view of a Function.* action (data trace, FFT, monitoring) when the drive has it.
		/// </summary>
		public bool OpenFunction(string actionId)
		{
			ViewEntry entry = this.viewEntries.FirstOrDefault(e => e.Function == actionId && this.device != null && e.AppliesTo(this.device));
			if (entry == null)
			{
				return false;
			}

			IView view = entry.Create();
			if (view is IWindow)
			{
				this.ShowWindow((IWindow)view);
			}
			else
			{
				this.OpenView(view);
			}

			return true;
		}

		public void BroadcastSettings()
		{
			this.Dispatch<ISettingsChangedListener>(v => v.OnSettingsChanged(this.properties));
		}

		/// <summary>
		/// Runs a command of the menu on the active view.
		/// </summary>
		public void PerformAction(string actionId)
		{
			var listener = this.ActiveView as IActionListener;
			IAction action = this.actionManager.Actions[actionId];
			if (listener != null && action.Enabled)
			{
				listener.OnActionPerformed(action);
			}
		}

		private void NotifyActiveView()
		{
			IView active = this.ActiveView;
			foreach (IViewChangedListener window in this.windows.OfType<IViewChangedListener>().ToList())
			{
				window.OnActiveViewChanged(active, this.device != null);
			}
		}

		private void CloseViews()
		{
			foreach (IView view in this.views.ToList())
			{
				this.CloseView(view);
			}
		}

		private void FillViewMenu()
		{
			this.viewMenu.DropDownItems.Clear();
			foreach (ViewEntry entry in this.viewEntries.Where(e => this.device != null && e.AppliesTo(this.device)))
			{
				ViewEntry chosen = entry;
				this.viewMenu.DropDownItems.Add(entry.Caption, null, (s, e) => this.Run(() =>
				{
					IView view = chosen.Create();
					if (view is IWindow)
					{
						this.ShowWindow((IWindow)view);
					}
					else
					{
						this.OpenView(view);
					}
				}));
			}
		}

		#endregion

		#region menu

		private void NewDriveClick(object sender, EventArgs e)
		{
			using (var dialog = new DriveSelectionDialog(this.catalog))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Run(() => this.NewDrive(dialog.Connection, dialog.DriveName));
				}
			}
		}

		private void OpenDriveClick(object sender, EventArgs e)
		{
			using (var dialog = new OpenFileDialog { Filter = "Drive files (*.drive)|*.drive|All files (*.*)|*.*" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Run(() => this.OpenDrive(dialog.FileName));
				}
			}
		}

		private void SaveDriveClick(object sender, EventArgs e)
		{
			if (this.device == null)
			{
				return;
			}

			using (var dialog = new SaveFileDialog { Filter = "Drive files (*.drive)|*.drive", DefaultExt = "drive" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Run(() => this.SaveDrive(dialog.FileName));
				}
			}
		}

		private void OnlineClick(object sender, EventArgs e)
		{
			this.Run(() => this.SetOnline(!this.onlineMenuItem.Checked));
		}

		private void ActionClick(object sender, EventArgs e)
		{
			this.Run(() => this.PerformAction((string)((ToolStripItem)sender).Tag));
		}

		private void CloseViewClick(object sender, EventArgs e)
		{
			if (this.ActiveView != null)
			{
				this.Run(() => this.CloseView(this.ActiveView));
			}
		}

		private void TabsSelectedIndexChanged(object sender, EventArgs e)
		{
			this.NotifyActiveView();
		}

		/// <summary>
		/// Runs a command of the user; a failure is logged and shown instead of ending the program.
		/// </summary>
		private void Run(Action command)
		{
			try
			{
				command();
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		/// <summary>
		/// A failure of a command or of a view's handler: logged to the output window and shown.
		/// </summary>
		public void ShowError(Exception ex)
		{
			this.Logger.LogError("Framework", ex.Message, ex);
			this.onlineMenuItem.Checked = this.device != null && this.device.IsOnline;
			MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			this.CloseViews();
			foreach (IWindow window in this.windows)
			{
				window.Close();
			}

			if (this.device != null)
			{
				this.SetOnline(false);
				this.device.Dispose();
			}

			this.catalog.Close();
			base.OnFormClosing(e);
		}

		#endregion
	}
}
