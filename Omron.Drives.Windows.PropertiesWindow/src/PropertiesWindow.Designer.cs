namespace Omron.Drives.Windows.PropertiesWindow
{
    partial class PropertiesWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Omron.Controls.PropertyControl m_propertyControl;

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_propertyControl = new Omron.Controls.PropertyControl();
            this.SuspendLayout();
            // 
            // m_propertyControl
            // 
            this.m_propertyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyControl.Language = Omron.Controls.Language.English;
            this.m_propertyControl.Location = new System.Drawing.Point(0, 0);
            this.m_propertyControl.Name = "m_propertyControl";
            this.m_propertyControl.Size = new System.Drawing.Size(200, 300);
            this.m_propertyControl.TabIndex = 0;
            this.m_propertyControl.BlockArgumentChanged += new System.EventHandler<Omron.Controls.BlockArgumentChangedEventArgs>(this.OnPropertyControlBlockArgumentChanged);
            // 
            // PropertiesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_propertyControl);
            this.Name = "PropertiesWindow";
            this.Size = new System.Drawing.Size(200, 300);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
