using Omron.Common.DataModel;

namespace Omron.Drives.Views.Alarms
{
    partial class AlarmsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.m_alarmsControl = new global::Omron.Controls.Alarms.AlarmsControl();
            this.SuspendLayout();
            // 
            // m_alarmsControl
            // 
            this.m_alarmsControl.AlarmHistoryDescriptionColumnWidth = 300;
            this.m_alarmsControl.AlarmHistoryDriveValueColumnWidth = 100;
            this.m_alarmsControl.AlarmHistoryIndexColumnWidth = 75;
            this.m_alarmsControl.AlarmManager = null;
            this.m_alarmsControl.AlarmTraceDescriptionColumnWidth = 300;
            this.m_alarmsControl.AlarmTraceDriveValueColumnWidth = 100;
            this.m_alarmsControl.AlarmTraceIndexColumnWidth = 75;
            this.m_alarmsControl.AutoScroll = true;
            this.m_alarmsControl.AutoSize = true;
            this.m_alarmsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_alarmsControl.DeviceType = unchecked((Omron.Common.DataModel.EnDeviceType)(-1));
            this.m_alarmsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_alarmsControl.Location = new System.Drawing.Point(3, 3);
            this.m_alarmsControl.Name = "m_alarmsControl";
            this.m_alarmsControl.Size = new System.Drawing.Size(0, 0);
            this.m_alarmsControl.TabIndex = 0;
            // 
            // AlarmsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.m_alarmsControl);
            this.Name = "AlarmsView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private global::Omron.Controls.Alarms.AlarmsControl m_alarmsControl;
        private int languageID;
        private IContext context;
        private ApplicationType hostApplication;



    }
}
