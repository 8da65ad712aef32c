namespace Omron.Controls.Jog
{
    partial class JogToolBar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.btnSearchOrigin = new DevExpress.XtraEditors.SimpleButton();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.btnReverse = new DevExpress.XtraEditors.SimpleButton();
            this.btnForward = new DevExpress.XtraEditors.SimpleButton();
            this.btnServoOff = new DevExpress.XtraEditors.SimpleButton();
            this.btnServoOn = new DevExpress.XtraEditors.SimpleButton();
            this.lblSpeedLed = new DevExpress.XtraEditors.LabelControl();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblSpeed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnServoOn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnServoOff = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnForward = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnReverse = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnStop = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnSearchOrigin = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnServoOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnServoOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnReverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSearchOrigin)).BeginInit();
            this.SuspendLayout();
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomizationMenu = false;
            this.lcMain.Controls.Add(this.btnSearchOrigin);
            this.lcMain.Controls.Add(this.btnStop);
            this.lcMain.Controls.Add(this.btnReverse);
            this.lcMain.Controls.Add(this.btnForward);
            this.lcMain.Controls.Add(this.btnServoOff);
            this.lcMain.Controls.Add(this.btnServoOn);
            this.lcMain.Controls.Add(this.lblSpeedLed);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(0, 0);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.lcgMain;
            this.lcMain.Size = new System.Drawing.Size(130, 130);
            this.lcMain.TabIndex = 3;
            this.lcMain.Text = "lcMain";
            // 
            // btnSearchOrigin
            // 
            this.btnSearchOrigin.Location = new System.Drawing.Point(3, 51);
            this.btnSearchOrigin.Name = "btnSearchOrigin";
            this.btnSearchOrigin.Size = new System.Drawing.Size(124, 22);
            this.btnSearchOrigin.StyleController = this.lcMain;
            this.btnSearchOrigin.TabIndex = 5;
            this.btnSearchOrigin.Text = "Search Origin";
            this.btnSearchOrigin.Click += new System.EventHandler(this.BtnSearchOrigin_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(3, 75);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(124, 22);
            this.btnStop.StyleController = this.lcMain;
            this.btnStop.TabIndex = 4;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.BtnStop_Click);
            // 
            // btnReverse
            // 
            this.btnReverse.Location = new System.Drawing.Point(66, 27);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(61, 22);
            this.btnReverse.StyleController = this.lcMain;
            this.btnReverse.TabIndex = 4;
            this.btnReverse.Text = "Reverse";
            this.btnReverse.Click += new System.EventHandler(this.BtnReverse_Click);
            // 
            // btnForward
            // 
            this.btnForward.Location = new System.Drawing.Point(3, 27);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(61, 22);
            this.btnForward.StyleController = this.lcMain;
            this.btnForward.TabIndex = 3;
            this.btnForward.Text = "Forward";
            this.btnForward.Click += new System.EventHandler(this.BtnForward_Click);
            // 
            // btnServoOff
            // 
            this.btnServoOff.Location = new System.Drawing.Point(66, 3);
            this.btnServoOff.Name = "btnServoOff";
            this.btnServoOff.Size = new System.Drawing.Size(61, 22);
            this.btnServoOff.StyleController = this.lcMain;
            this.btnServoOff.TabIndex = 3;
            this.btnServoOff.Text = "Servo Off";
            this.btnServoOff.Click += new System.EventHandler(this.BtnServoOff_Click);
            // 
            // btnServoOn
            // 
            this.btnServoOn.Location = new System.Drawing.Point(3, 3);
            this.btnServoOn.Name = "btnServoOn";
            this.btnServoOn.Size = new System.Drawing.Size(61, 22);
            this.btnServoOn.StyleController = this.lcMain;
            this.btnServoOn.TabIndex = 2;
            this.btnServoOn.Text = "Servo On";
            this.btnServoOn.Click += new System.EventHandler(this.BtnServoOn_Click);
            // 
            // lblSpeedLed
            // 
            this.lblSpeedLed.Appearance.BackColor = System.Drawing.Color.Black;
            this.lblSpeedLed.Appearance.BackColor2 = System.Drawing.Color.Black;
            this.lblSpeedLed.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeedLed.Appearance.ForeColor = System.Drawing.Color.Lime;
            this.lblSpeedLed.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSpeedLed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSpeedLed.Enabled = false;
            this.lblSpeedLed.Location = new System.Drawing.Point(3, 99);
            this.lblSpeedLed.Name = "lblSpeedLed";
            this.lblSpeedLed.Size = new System.Drawing.Size(124, 19);
            this.lblSpeedLed.StyleController = this.lcMain;
            this.lblSpeedLed.TabIndex = 3;
            this.lblSpeedLed.Text = "-65";
            // 
            // lcgMain
            // 
            this.lcgMain.CustomizationFormText = "lcgMain";
            this.lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblSpeed,
            this.lciBtnServoOn,
            this.lciBtnServoOff,
            this.lciBtnForward,
            this.lciBtnReverse,
            this.lciBtnStop,
            this.lciBtnSearchOrigin});
            this.lcgMain.Location = new System.Drawing.Point(0, 0);
            this.lcgMain.Name = "lcgMain";
            this.lcgMain.OptionsItemText.TextToControlDistance = 5;
            this.lcgMain.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lcgMain.Size = new System.Drawing.Size(130, 130);
            this.lcgMain.Text = "lcgMain";
            this.lcgMain.TextVisible = false;
            // 
            // lciLblSpeed
            // 
            this.lciLblSpeed.Control = this.lblSpeedLed;
            this.lciLblSpeed.CustomizationFormText = "layoutControlItem4";
            this.lciLblSpeed.Location = new System.Drawing.Point(0, 96);
            this.lciLblSpeed.Name = "lciLblSpeed";
            this.lciLblSpeed.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciLblSpeed.Size = new System.Drawing.Size(126, 30);
            this.lciLblSpeed.Text = "lciLblSpeed";
            this.lciLblSpeed.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblSpeed.TextToControlDistance = 0;
            this.lciLblSpeed.TextVisible = false;
            // 
            // lciBtnServoOn
            // 
            this.lciBtnServoOn.Control = this.btnServoOn;
            this.lciBtnServoOn.CustomizationFormText = "layoutControlItem7";
            this.lciBtnServoOn.Location = new System.Drawing.Point(0, 0);
            this.lciBtnServoOn.Name = "lciBtnServoOn";
            this.lciBtnServoOn.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnServoOn.Size = new System.Drawing.Size(63, 24);
            this.lciBtnServoOn.Text = "lciBtnServoOn";
            this.lciBtnServoOn.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnServoOn.TextToControlDistance = 0;
            this.lciBtnServoOn.TextVisible = false;
            // 
            // lciBtnServoOff
            // 
            this.lciBtnServoOff.Control = this.btnServoOff;
            this.lciBtnServoOff.CustomizationFormText = "layoutControlItem8";
            this.lciBtnServoOff.Location = new System.Drawing.Point(63, 0);
            this.lciBtnServoOff.Name = "lciBtnServoOff";
            this.lciBtnServoOff.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnServoOff.Size = new System.Drawing.Size(63, 24);
            this.lciBtnServoOff.Text = "lciBtnServoOff";
            this.lciBtnServoOff.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnServoOff.TextToControlDistance = 0;
            this.lciBtnServoOff.TextVisible = false;
            // 
            // lciBtnForward
            // 
            this.lciBtnForward.Control = this.btnForward;
            this.lciBtnForward.CustomizationFormText = "layoutControlItem9";
            this.lciBtnForward.Location = new System.Drawing.Point(0, 24);
            this.lciBtnForward.Name = "lciBtnForward";
            this.lciBtnForward.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnForward.Size = new System.Drawing.Size(63, 24);
            this.lciBtnForward.Text = "lciBtnForward";
            this.lciBtnForward.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnForward.TextToControlDistance = 0;
            this.lciBtnForward.TextVisible = false;
            // 
            // lciBtnReverse
            // 
            this.lciBtnReverse.Control = this.btnReverse;
            this.lciBtnReverse.CustomizationFormText = "layoutControlItem10";
            this.lciBtnReverse.Location = new System.Drawing.Point(63, 24);
            this.lciBtnReverse.Name = "lciBtnReverse";
            this.lciBtnReverse.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnReverse.Size = new System.Drawing.Size(63, 24);
            this.lciBtnReverse.Text = "lciBtnReverse";
            this.lciBtnReverse.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnReverse.TextToControlDistance = 0;
            this.lciBtnReverse.TextVisible = false;
            // 
            // lciBtnStop
            // 
            this.lciBtnStop.Control = this.btnStop;
            this.lciBtnStop.CustomizationFormText = "layoutControlItem11";
            this.lciBtnStop.Location = new System.Drawing.Point(0, 72);
            this.lciBtnStop.Name = "lciBtnStop";
            this.lciBtnStop.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnStop.Size = new System.Drawing.Size(126, 24);
            this.lciBtnStop.Text = "lciBtnStop";
            this.lciBtnStop.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnStop.TextToControlDistance = 0;
            this.lciBtnStop.TextVisible = false;
            // 
            // lciBtnSearchOrigin
            // 
            this.lciBtnSearchOrigin.Control = this.btnSearchOrigin;
            this.lciBtnSearchOrigin.CustomizationFormText = "lciBtnSearchOrigin";
            this.lciBtnSearchOrigin.Location = new System.Drawing.Point(0, 48);
            this.lciBtnSearchOrigin.Name = "lciBtnSearchOrigin";
            this.lciBtnSearchOrigin.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lciBtnSearchOrigin.Size = new System.Drawing.Size(126, 24);
            this.lciBtnSearchOrigin.Text = "lciBtnSearchOrigin";
            this.lciBtnSearchOrigin.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnSearchOrigin.TextToControlDistance = 0;
            this.lciBtnSearchOrigin.TextVisible = false;
            // 
            // JogToolBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcMain);
            this.MinimumSize = new System.Drawing.Size(130, 130);
            this.Name = "JogToolBar";
            this.Size = new System.Drawing.Size(130, 130);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnServoOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnServoOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnReverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSearchOrigin)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraEditors.SimpleButton btnReverse;
        private DevExpress.XtraEditors.SimpleButton btnForward;
        private DevExpress.XtraEditors.SimpleButton btnServoOff;
        private DevExpress.XtraEditors.SimpleButton btnServoOn;
        private DevExpress.XtraEditors.SimpleButton btnSearchOrigin;
        private DevExpress.XtraEditors.LabelControl lblSpeedLed;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
        private DevExpress.XtraLayout.LayoutControlItem lciLblSpeed;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnServoOn;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnServoOff;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnForward;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnReverse;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnStop;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnSearchOrigin;
    }
}
