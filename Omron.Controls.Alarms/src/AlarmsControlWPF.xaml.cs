namespace Omron.Controls
{
   using System;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Globalization;
   using Omron.Common.DataModel;
   using System.Windows.Controls;
   using Omron.Common.Resources;
   using System.Windows.Controls.Primitives;
   using Omron.Drives.BaseClasses;

   using Resources = Omron.Common.Resources.Resources;

   /// <summary>
   /// Alarms Control.
   /// </summary>
   public sealed partial class AlarmsControlWPF : UserControl
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the AlarmsControlWPF class.
      /// </summary>
      public AlarmsControlWPF()
      {
         this.InitializeComponent();
         this.Loaded += new System.Windows.RoutedEventHandler(this.AlarmsControlLoaded);
         this.Unloaded += new System.Windows.RoutedEventHandler(this.AlarmsControlUnloaded);
      }

      #endregion

      #region Members

      /// <summary>
      /// This is the parameter role name used to find the parameters whose units decide whether
      /// trace units are shown.
      /// </summary>
      private const string AlarmTrace = "ALARMTRACE";

      /// <summary>
      /// Alarm manager.
      /// </summary>
      private ICAAlarmManager alarmManager;

      /// <summary>
      /// Device.
      /// </summary>
      private ICADevice device;

      /// <summary>
      /// Check if the control is initialized.
      /// </summary>
      private bool initialized;

      /// <summary>
      /// Language identifier
      /// </summary>
      private int languageID;

      /// <summary>
      /// Device type
      /// </summary>
      private EnDeviceType deviceType = EnDeviceType.DriveUnknown;

      /// <summary>
      /// Order of the columns in the alarm grids.
      /// </summary>
      internal enum ColumnOrder
      {
         /// <summary>
         /// These values match the position of each column in every grid: index first, then
         /// description, then drive value.
         /// </summary>
         Index = 0,
         Description = 1,
         DriveValues = 2,
      }

      #endregion

      #region Public Properties

      /// <summary>
      /// Gets or sets the Alarm Manager.
      /// </summary>
      public ICAAlarmManager AlarmManager
      {
         get
         {
            return this.alarmManager;
         }

         set
         {
            this.alarmManager = value;
         }
      }

      /// <summary>
      /// Gets or sets the Device Type.
      /// </summary>
      public EnDeviceType DeviceType
      {
         get
         {
            return this.deviceType;
         }

         set
         {
            this.deviceType = value;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the control is ready to operate, i.e. it has been initialized.
      /// </summary>
      public bool IsReady
      {
         get
         {
            // Readiness depends only on both references being set, not on the initialized flag.
            // Setting AlarmManager alone leaves the control not ready until a device is supplied
            // through Initialize.
            return this.alarmManager != null && this.device != null;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the device is online.
      /// </summary>
      public bool Online
      {
         get
         {
            this.CheckIsReady("Alarms component not correctly initialized - Online property failed");
            return this.device.IsOnline;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the control is currently monitoring the current alarm or not.
      /// </summary>
      public bool IsMonitoringCurrentAlarm
      {
         get
         {
            this.CheckIsReady("Alarms component not correctly initialized - IsMonitoringCurrentAlarm property failed");
            return this.alarmManager.IsMonitoringEnabled;
         }
      }

      /// <summary>
      /// Gets or sets the language ID.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int LanguageID
      {
         get { return this.languageID; }
         set
         {
            this.languageID = value;
            // Captions are rebuilt at once, and the drive value caption depends on deviceType, so
            // DeviceType should be set before LanguageID.
            this.LoadStrings();
         }
      }

      /// <summary>
      /// Gets or sets the localized information for the control.
      /// </summary>
      [Category("Appearance")]
      [Description("Language of the Component")]
      [RefreshProperties(RefreshProperties.All)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public CultureInfo Culture
      {
         get { return Omron.Common.Resources.Resources.Culture; }

         set
         {
            Omron.Common.Resources.Resources.Culture = value;
            this.LoadStrings();
            System.Action updatingMessage = delegate
            {
            };
            // Invoking an empty delegate synchronously at Render priority returns only after the
            // dispatcher reaches that priority, so the new captions get a chance to render first.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, updatingMessage);
         }
      }

      /// <summary>
      /// Gets or sets the alarm trace index column width.
      /// </summary>
      [Category("Appearance")]
      [Description("Alarm Trace Index column width")]
      [RefreshProperties(RefreshProperties.All)]
      public int AlarmTraceIndexColumnWidth
      {
         // The cast to int drops the fractional part of the column's double width.
         get { return (int)this.traceIndexColumn.Width; }
         set { this.traceIndexColumn.Width = value; }
      }

      /// <summary>
      /// Gets or sets the alarm trace description column width.
      /// </summary>
      [Category("Appearance")]
      [Description("Alarm Trace Description column width")]
      [RefreshProperties(RefreshProperties.All)]
      public int AlarmTraceDescriptionColumnWidth
      {
         get { return (int)this.traceDescriptionColumn.Width; }
         set { this.traceDescriptionColumn.Width = value; }
      }

      /// <summary>
      /// Gets or sets the alarm trace value column width.
      /// </summary>
      [Category("Appearance")]
      [Description("Alarm Trace Drive Value column width")]
      [RefreshProperties(RefreshProperties.All)]
      public int AlarmTraceDriveValueColumnWidth
      {
         get { return (int)this.traceValueColumn.Width; }
         set { this.traceValueColumn.Width = value; }
      }

      /// <summary>
      /// Gets or sets the alarm history index column width.
      /// </summary>
      [Category("Appearance")]
      [Description("Alarm History Index column width")]
      [RefreshProperties(RefreshProperties.All)]
      public int AlarmHistoryIndexColumnWidth
      {
         get { return (int)this.historyIndexColumn.Width; }
         set { this.historyIndexColumn.Width = value; }
      }

      /// <summary>
      /// Gets or sets the alarm history description column width.
      /// </summary>
      [Category("Appearance")]
      [Description("Alarm History Description column width")]
      [RefreshProperties(RefreshProperties.All)]
      public int AlarmHistoryDescriptionColumnWidth
      {
         get { return (int)this.historyDescriptionColumn.Width; }
         set { this.historyDescriptionColumn.Width = value; }
      }

      /// <summary>
      /// Gets or sets the alarm history value column width.
      /// </summary>
      [Category("Appearance")]
      [Description("Alarm History Drive Value column width")]
      [RefreshProperties(RefreshProperties.All)]
      public int AlarmHistoryDriveValueColumnWidth
      {
         get { return (int)this.historyValueColumn.Width; }
         set { this.historyValueColumn.Width = value; }
      }

      /// <summary>
      /// Gets a value indicating whether the concurrency information should be displayed.
      /// </summary>
      [Browsable(false)]
      private bool ShowConcurrenceInfo
      {
         get;
         set;
      }

      /// <summary>
      /// Gets a value indicating whether the occurrence information should be displayed.
      /// </summary>
      [Browsable(false)]
      private bool ShowOccurrenceInfo
      {
         get;
         set;
      }

      /// <summary>
      /// Gets a value indicating whether the life information should be displayed.
      /// </summary>
      [Browsable(false)]
      private bool ShowLifeInfo
      {
         get;
         set;
      }

      /// <summary>
      /// Gets a value indicating whether the units of the Alarm Trace must be shown
      /// </summary>
      [Browsable(false)]
      private bool ShowAlarmsUnits
      {
         get;
         set;
      }

      #endregion

      /// <summary>
      /// Initializes the component with the device the alarms belong to and the alarm manager.
      /// </summary>
      public void Initialize(ICADevice dev, ICAAlarmManager manager)
      {
         // If the control is initialized twice, exception will be raised.
         if (this.initialized)
         {
            throw new CAException("Cannot initialize Alarms Control twice");
         }

         this.device = dev;
         this.alarmManager = manager;

         // Set visible the columns taking into account the type of alarms (Life, occurrence or concurrency)
         this.InitializeGrid();
         this.initialized = true;
      }

      /// <summary>
      /// Updates the data displayed in the control.
      /// </summary>
      public void UpdateData()
      {
         this.CheckIsReady("Alarms component not correctly initialized - UpdateData method failed");
         this.UpdateCurrentAlarm();
         this.UpdateAlarmHistoryTraceConcurrencyAndLife();
         this.UpdateButtonState();
      }

      /// <summary>
      /// Starts monitoring the current alarm by setting the alarm manager.
      /// </summary>
      public void StartMonitoringCurrentAlarm()
      {
         this.CheckIsReady("Alarms component not correctly initialized - StartMonitoringCurrentAlarm method failed");
         // The handler is attached before monitoring is switched on, so a change raised as soon as
         // monitoring starts reaches this control.
         this.alarmManager.AlarmChanged += new EventHandler(this.AlarmChanged);
         this.alarmManager.IsMonitoringEnabled = true;
      }

      /// <summary>
      /// Stops monitoring the current alarm by resetting the alarm manager.
      /// </summary>
      public void StopMonitoringCurrentAlarm()
      {
         this.CheckIsReady("Alarms component not correctly initialized - StopMonitoringCurrentAlarm method failed");
         // Removing a new delegate detaches the one added in StartMonitoringCurrentAlarm because
         // delegate equality compares target and method. Calling Start twice adds the handler
         // twice, and each Stop removes only one of them.
         this.alarmManager.AlarmChanged -= new EventHandler(this.AlarmChanged);
         this.alarmManager.IsMonitoringEnabled = false;
      }

      /// <summary>
      /// Prepare the Datagrid control 
      /// </summary>
      private void InitializeGrid()
      {
         //Discover which kind of Alarms will be shown.
         this.ShowAlarmsUnits = this.ShowAlarmTraceWithUnits();
         this.ShowOccurrenceInfo = this.alarmManager.HasOccurrenceInfo;
         this.ShowConcurrenceInfo = this.alarmManager.HasOccurrenceInfo;
         this.ShowLifeInfo = this.alarmManager.HasLifeInfo;

         //This box can be hidden even in alarm manager has the required info available.
         if (!this.alarmManager.HasConcurrencyInfo)
         {
            // A tab removed here stays removed for the lifetime of the control, because Initialize
            // cannot run again.
            this.tabControl.Items.Remove(this.concurrencyTabPage);
         }

         //This box can be hidden even in alarm manager has the required info available.
         if (!this.alarmManager.HasOccurrenceInfo)
         {
            this.historyGridView.Columns.Remove(this.historyOcurrenceColumn);
         }

         //Set the columns header text
         if (this.ShowLifeInfo)
         {
            //Whenever AlarmLife are available the Alarm Trace
            //must be renamed with "Alarm Trace"
            this.clearHistoryButton.Content = Omron.Common.Resources.Resources.Alarm_ClearHistoryTrace_Text;
            // The life tab and the unit columns are kept only in this branch, and the clear button
            // caption reflects that it clears both history and trace.
            this.traceTabPage.Header = Omron.Common.Resources.Resources.Alarm_AlarmTrace_Text;
         }
         else
         {
            //Whenever AlarmLife is NOT available, 
            //the Alarm History will not be shown
            this.traceGridView.Columns.Remove(this.traceUnitColumn);
            this.lifeGridView.Columns.Remove(this.lifeUnitColumn);
            this.tabControl.Items.Remove(this.lifeTabPage);

            this.clearHistoryButton.Content = Omron.Common.Resources.Resources.Alarm_ClearHistory_Text;
            this.traceTabPage.Header = Omron.Common.Resources.Resources.Alarm_AlarmIncidental_Text;

            if (!this.ShowAlarmTraceWithUnits())
            {
               this.lifeGridView.Columns.Remove(this.lifeUnitColumn);
            }
         }

         // Each cast with "as" yields null when the collection is not a
         // BindableCollection<ICAAlarm>, and the grid then shows no rows.
         this.historyGrid.ItemsSource = this.alarmManager.AlarmHistory as BindableCollection<ICAAlarm>;
         this.traceGrid.ItemsSource = this.alarmManager.AlarmTrace as BindableCollection<ICAAlarm>;
         this.lifeGrid.ItemsSource = this.alarmManager.AlarmLifeInfo as BindableCollection<ICAAlarm>;
         this.concurrencyGrid.ItemsSource = this.alarmManager.AlarmConcurrency as BindableCollection<ICAAlarm>;
      }

      /// <summary>
      /// Checks whether the alarm has unit information or not.
      /// </summary>
      /// <returns>True in case the alarm rows have information about the Unit</returns>
      private bool ShowAlarmTraceWithUnits()
      {
         // The result of FindParametersByRole is cast to ICollection, so any result that is not an
         // ICollection throws InvalidCastException here.
         var alarmParams = (System.Collections.ICollection)device.ParameterManager.FindParametersByRole(AlarmTrace);

         // Having no parameters with the alarm trace role means no units are shown. Otherwise one
         // parameter with a non-empty Unit is enough to return true.
         if (alarmParams.Count == 0)
         {
            return false;
         }
         else
         {
            foreach (ICAParameter param in alarmParams)
            {
               if (!string.IsNullOrEmpty(param.Unit))
               {
                  return true;
               }
            }

            return false;
         }
      }

      /// <summary>
      /// Event handler invoked when the user press the clear current alarm button.
      /// </summary>
      private void ResetAlarmButtonClick(object sender, System.Windows.RoutedEventArgs e)
      {
         this.CheckIsReady("Alarms component not correctly initialized - m_resetAlarmButton_Click method failed");
         if (this.alarmManager.IsAlarmClearable)
         {
            this.alarmManager.ClearAlarm();
         }

         // The display is refreshed even when nothing was cleared, so the label and button states
         // match the drive again.
         this.UpdateData();
      }

      /// <summary>
      /// Updates the alarm information displayed in the control.
      /// </summary>
      private void UpdateCurrentAlarm()
      {
         this.CheckIsReady("Alarms component not correctly initialized - UpdateCurrentAlarm method failed");

         if (this.Online)
         {
            ICAAlarm alarm = null;
            try
            {
               alarm = this.alarmManager.CurrentAlarm;
            }
            catch (Exception)
            {
               // An exception while reading the current alarm is logged only if the device still
               // reports itself online. A read that fails because the link dropped is silently
               // ignored.
               if (this.device.IsOnline)
               {
                  Trace.TraceError("Cannot update the alarm state");
               }
            }

            // When no alarm could be read, the label keeps its previous caption rather than being
            // cleared.
            if (alarm != null)
            {
               // The label starts with non-string content, so the first comparison is false and
               // the caption is assigned. Later assignments happen only when the caption text
               // actually changes.
               if (!alarm.Caption.Equals(this.currentAlarmLabel.Content as string))
               {
                  this.currentAlarmLabel.Content = alarm.Caption;
               }
            }
         }
         else
         {
            // An offline device always shows an empty current alarm.
            this.currentAlarmLabel.Content = string.Empty;
         }
      }

      /// <summary>
      /// Updates the alarm history, as well as the trace, concurrency and life.
      /// </summary>
      private void UpdateAlarmHistoryTraceConcurrencyAndLife()
      {
         if (this.Online)
         {
            // History, trace, life and concurrency are refreshed by one manager call, and only
            // while the device is online.
            this.alarmManager.UpdateAlarmHistoryTrace();
         }
      }

      /// <summary>
      /// Updates the button state, either enabled or disabled depending on the conditions.
      /// </summary>
      private void UpdateButtonState()
      {
         this.CheckIsReady("Alarms component not correctly initialized - UpdatButtonState method failed");
         this.resetAlarmButton.IsEnabled = this.alarmManager.IsAlarmClearable;
         // The clear button is enabled if either list can be cleared. This matches
         // ClearHistoryButtonClick, which clears each list independently.
         this.clearHistoryButton.IsEnabled = this.alarmManager.IsHistoryClearable || this.alarmManager.IsTraceClearable;
      }

      /// <summary>
      /// Event handler invoked when the user presses the clear history button.
      /// </summary>
      private void ClearHistoryButtonClick(object sender, System.Windows.RoutedEventArgs e)
      {
         this.CheckIsReady("Alarms component not correctly initialized - Clear History button click method failed");
         if (this.alarmManager.IsHistoryClearable)
         {
            // History and trace are checked separately, so a single click clears whichever of the
            // two is clearable.
            this.alarmManager.ClearAlarmHistory();
         }

         if (this.alarmManager.IsTraceClearable)
         {
            this.alarmManager.ClearAlarmTrace();
         }

         this.UpdateData();
      }

      /// <summary>
      /// Loads the strings from the resources.
      /// </summary>
      private void LoadStrings()
      {
         this.groupBox1.Header = Omron.Common.Resources.Resources.Alarm_CurrentAlarmInformation_Text;
         this.groupBox2.Header = Omron.Common.Resources.Resources.Alarm_AlarmHistoryTrace_Text;
         this.resetAlarmButton.Content = Omron.Common.Resources.Resources.Alarm_Clear_Text;
         this.historyTabPage.Header = Omron.Common.Resources.Resources.Alarm_AlarmHistory_Text;
         this.lifeTabPage.Header = Omron.Common.Resources.Resources.Alarm_AlarmLife_Text;
         this.concurrencyTabPage.Header = Omron.Common.Resources.Resources.Alarm_AlarmConcurrence_Text;

         //Obtains the string of the Drive value.
         string driveValueCaption = GridHelper.GetDriveValueCaption(this.deviceType);

         //Set the History Header
         this.historyIndexColumn.Header = Omron.Common.Resources.Resources.Alarm_Index_Text;
         this.historyDescriptionColumn.Header = Omron.Common.Resources.Resources.Alarm_Description_Text;
         this.historyValueColumn.Header = driveValueCaption;
         this.historyOcurrenceColumn.Header = Omron.Common.Resources.Resources.Alarm_Occurrence_Text;

         //Set the Trace Header
         this.traceIndexColumn.Header = Omron.Common.Resources.Resources.Alarm_Index_Text;
         this.traceDescriptionColumn.Header = Omron.Common.Resources.Resources.Alarm_Description_Text;
         this.traceValueColumn.Header = driveValueCaption;
         this.traceUnitColumn.Header = Omron.Common.Resources.Resources.Alarm_Unit_Text;

         //Set the life Header
         this.lifeIndexColumn.Header = Omron.Common.Resources.Resources.Alarm_Index_Text;
         this.lifeDescriptionColumn.Header = Omron.Common.Resources.Resources.Alarm_Description_Text;
         this.lifeValueColumn.Header = driveValueCaption;
         this.lifeUnitColumn.Header = Omron.Common.Resources.Resources.Alarm_Unit_Text;

         //Set the concurrency Header
         this.concurrencyIndexColumn.Header = Omron.Common.Resources.Resources.Alarm_Index_Text;
         this.concurrencyDescriptionColumn.Header = Omron.Common.Resources.Resources.Alarm_Description_Text;
         this.concurrencyValueColumn.Header = driveValueCaption;
      }

      /// <summary>
      /// Checks whether the control is ready to operate, i.e. it has been initialized, and throws a CAException in case it is not.
      /// </summary>
      /// <param name="failureMessage">The failure message.</param>
      private void CheckIsReady(string failureMessage)
      {
         if (!this.IsReady)
         {
            throw new CAException(failureMessage);
         }
      }

      #region event handlers

      /// <summary>
      /// The method executed whenever an alarm changes, in which the alarm is updated
      /// </summary>
      private void AlarmChanged(object sender, EventArgs e)
      {
         // This is raised by the alarm manager while monitoring is enabled, and it refreshes only
         // the current alarm label, not the lists or buttons.
         this.UpdateCurrentAlarm();
      }

      #endregion event handlers

      /// <summary>
      /// Column width clamping is attached on Loaded and detached on Unloaded, so every load of the
      /// control adds exactly one handler to each list.
      /// </summary>
      private void AlarmsControlLoaded(object sender, System.Windows.RoutedEventArgs e)
      {
         // The final true argument registers the handler with handledEventsToo, so it still runs
         // when the column header has already marked the drag event as handled.
         this.historyGrid.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn), true);
         this.traceGrid.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn), true);
         this.lifeGrid.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn), true);
         this.concurrencyGrid.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn), true);
      }

      private void AlarmsControlUnloaded(object sender, System.Windows.RoutedEventArgs e)
      {
         // RemoveHandler takes a fresh delegate here, which works because delegates compare equal
         // when they have the same target and method.
         this.historyGrid.RemoveHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn));
         this.traceGrid.RemoveHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn));
         this.lifeGrid.RemoveHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn));
         this.concurrencyGrid.RemoveHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ResizeGridViewColumn));
      }

      /// <summary>
      /// Keeps a dragged column from going narrower than its header's MinWidth, which a GridView
      /// column does not enforce on its own.
      /// </summary>
      private void ResizeGridViewColumn(object sender, DragDeltaEventArgs e)
      {
         System.Windows.Controls.Primitives.Thumb s = e.OriginalSource as System.Windows.Controls.Primitives.Thumb;
         GridViewColumnHeader p = s == null ? null : s.TemplatedParent as GridViewColumnHeader;
         // For example, dragging the description column, whose header MinWidth is 50, down to 20
         // sets its width back to 50.
         if (p != null && p.Column != null && p.Column.ActualWidth < p.MinWidth)
         {
            p.Column.Width = p.MinWidth;
         }
      }
   }

}
