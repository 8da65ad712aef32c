namespace Omron.Drives.Views.DampingControl
{
    partial class DampingControlView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Omron.Controls.DampingControl.Damping dampingControl;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dampingControl = new Omron.Controls.DampingControl.Damping();
            this.SuspendLayout();
            //
            // dampingControl
            //
            this.dampingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dampingControl.Location = new System.Drawing.Point(0, 0);
            this.dampingControl.Name = "dampingControl";
            this.dampingControl.Online = false;
            this.dampingControl.Size = new System.Drawing.Size(714, 547);
            this.dampingControl.TabIndex = 0;
            //
            // DampingControlView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dampingControl);
            this.Name = "DampingControlView";
            this.Size = new System.Drawing.Size(714, 547);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
