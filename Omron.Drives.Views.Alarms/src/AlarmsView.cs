/*
 * Adapts host-framework callbacks to one alarms control. Initialize stores the context and, when a
 * device is present, reads the host application type, sets the device type for inverter hosts,
 * applies language and colour style, and then hands the device and its alarm manager to the
 * control. Open loads data and starts monitoring of the current alarm, and Close stops it. The
 * device, parameter and settings callbacks return early while the context or its device is
 * missing. Help is reached both through the "Help" action and through the control's help request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Omron.Common.DataModel;
using Omron.Controls;
using Omron.Controls.Alarms;

namespace Omron.Drives.Views.Alarms
{
    public partial class AlarmsView : UserControl, IView, IDeviceListener, ISettingsSerializable, IParameterListener, IActionListener
    {
        public AlarmsView()
        {
            InitializeComponent();

            // A help request on the view, such as F1, leads to the same help as the "Help" action.
            HelpRequested += new HelpEventHandler(AlarmsControlHelpRequested);
        }

        #region IView Members

        public bool IsMonitoring
        {
            // Reflects the control's live state, which Open switches on and Close switches off.
            get { return m_alarmsControl.IsMonitoringCurrentAlarm; }
        }

        public string Id
        {
            get { return "Omron.Drives.Views.AlarmView"; }
        }

        public string Caption
        {
            get { return "Alarms"; }
        }

        public bool IsClosable
        {
            get { return true; }
        }

        public bool IsModal
        {
            get { return false; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Language
        {
            get { return languageID; }

            set
            {
                // Kept in the field so the getter returns the last value set, and forwarded so the
                // control's texts follow it.
                languageID = value;
                m_alarmsControl.Language = value;
            }
        }

        public void Initialize(IContext context)
        {
            this.context = context;
            
            // The context is stored even when no device is present, so later callbacks can repeat
            // this check and stay idle.
            if (this.context == null || this.context.Device == null)
                return;

            // SigmaWin is passed as the fallback value for the "Application" property.
            hostApplication = StyleManager.GetApplicationTypeProperty(context.Properties, "Application", ApplicationType.SigmaWin);

            if (hostApplication == ApplicationType.Inverter)
            {
                int deviceType = context.Device.Connection.Firmware.Model.Family.Type.Id;

                // Only ids that name a defined EnDeviceType member are applied; any other id
                // leaves the control's existing device type, initially the designer's -1.
                if (Enum.IsDefined(typeof(EnDeviceType), deviceType))
                    m_alarmsControl.DeviceType = (EnDeviceType)deviceType;
            }
        
            // The cast unboxes, so the "Language" property must exist and hold an int.
            Language = (int)context.Properties["Language"];
            // NJDrive hosts get the green style, and every other host gets blue.
            StyleManager.SetApplicationStyle(hostApplication == ApplicationType.NJDrive ? StyleManager.StyleType.Green : StyleManager.StyleType.Blue, this);
            
            // Runs last, after the device type and language have been set on the control.
            m_alarmsControl.Initialize(this.context.Device, this.context.Device.AlarmManager);
        }

        public void Open()
        {
            if (context == null || context.Device == null)
                return;

            // Loads data once before monitoring of the current alarm begins.
            m_alarmsControl.UpdateData();
            m_alarmsControl.StartMonitoringCurrentAlarm();
        }

        public bool Close()
        {
            if (context == null || context.Device == null)
                return true;

            // Always returns true, so closing is never refused.
            m_alarmsControl.StopMonitoringCurrentAlarm();
            
            return true;
        }

        #endregion

        #region IDeviceListener Members

        public void OnOnlineStatusChanged(bool isOnline)
        {
            if (context == null || context.Device == null)
                return;
            
            // The online flag is not used; any change triggers a full data reload.
            m_alarmsControl.UpdateData();
        }

        public void OnDeviceStateChanged(DeviceStateType type)
        {
            if (context == null || context.Device == null)
                return;

            m_alarmsControl.UpdateData();
        }

        #endregion

        #region ISettingsSerializable Members

        public void OnSettingsSave(IDictionary<string, object> props)
        {
            if (context == null || context.Device == null)
                return;

            // These six keys must match the ones read back in OnSettingsLoad.
            props["AlarmTraceIndexColumn.Width"]            = m_alarmsControl.AlarmTraceIndexColumnWidth;
            props["AlarmTraceDescriptionColumn.Width"]      = m_alarmsControl.AlarmTraceDescriptionColumnWidth;
            props["AlarmTraceDriveValueColumn.Width"]       = m_alarmsControl.AlarmTraceDriveValueColumnWidth;

            props["AlarmHistoryIndexColumn.Width"]          = m_alarmsControl.AlarmHistoryIndexColumnWidth;
            props["AlarmHistoryDescriptionColumn.Width"]    = m_alarmsControl.AlarmHistoryDescriptionColumnWidth;
            props["AlarmHistoryDriveValueColumn.Width"]     = m_alarmsControl.AlarmHistoryDriveValueColumnWidth;
        }

        public void OnSettingsLoad(IDictionary<string, object> props)
        {
            if (context == null || context.Device == null)
                return;

            // Each key must be present and hold a boxed int, or the indexer or cast throws before
            // the remaining widths are set.
            m_alarmsControl.AlarmTraceIndexColumnWidth         = (int)props["AlarmTraceIndexColumn.Width"];
            m_alarmsControl.AlarmTraceDescriptionColumnWidth   = (int)props["AlarmTraceDescriptionColumn.Width"];
            m_alarmsControl.AlarmTraceDriveValueColumnWidth    = (int)props["AlarmTraceDriveValueColumn.Width"];

            m_alarmsControl.AlarmHistoryIndexColumnWidth       = (int)props["AlarmHistoryIndexColumn.Width"];
            m_alarmsControl.AlarmHistoryDescriptionColumnWidth = (int)props["AlarmHistoryDescriptionColumn.Width"];
            m_alarmsControl.AlarmHistoryDriveValueColumnWidth  = (int)props["AlarmHistoryDriveValueColumn.Width"];
        }

        #endregion

        #region IParameterListener Members

        public void OnParameterChanged(ICollection<ICAParameter> pars)
        {
            if (context == null || context.Device == null)
                return;

            // Calls Refresh rather than UpdateData, and the changed parameters are not examined.
            m_alarmsControl.Refresh();
        }

        #endregion

        #region IActionListener Members

        public void OnActionPerformed(IAction action)
        {
            // Only the "Help" action id is handled; all other actions are ignored.
            if (action.Id == "Help")
                ShowHelp();
        }

        #endregion

        #region Private Methods

        private void ShowHelp()
        {
            // Both help paths end here with the same fixed topic number.
            context.ShowHelp(507);
        }

        private void AlarmsControlHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        #endregion
    }
}
