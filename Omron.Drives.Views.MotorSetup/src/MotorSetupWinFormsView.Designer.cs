namespace Omron.Drives.Views.MotorSetup
{
    partial class MotorSetupWinFormsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost motorSetupElementHost;
        private MotorSetupView motorSetupView;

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
            this.motorSetupElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.motorSetupView = new Omron.Drives.Views.MotorSetup.MotorSetupView();

            this.SuspendLayout();

            // 
            // motorSetupElementHost
            // 
            this.motorSetupElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motorSetupElementHost.Location = new System.Drawing.Point(0, 0);
            this.motorSetupElementHost.Name = "motorSetupElementHost";
            this.motorSetupElementHost.Size = new System.Drawing.Size(150, 150);
            this.motorSetupElementHost.TabIndex = 0;
            this.motorSetupElementHost.Text = "elementHost1";
            this.motorSetupElementHost.Child = this.motorSetupView;

            // 
            // MotorSetupWinFormsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.motorSetupElementHost);
            this.Name = "MotorSetupWinFormsView";

            this.ResumeLayout(false);

        }

        #endregion
    }
}
