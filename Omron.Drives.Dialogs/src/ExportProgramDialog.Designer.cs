namespace Omron.Drives.Dialogs
{
  partial class ExportProgramDialog
  {
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    ///  true if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.label1 = new System.Windows.Forms.Label();
      this.fileNameTextBox = new System.Windows.Forms.TextBox();
      this.selectFileButton = new System.Windows.Forms.Button();
      this.securityGroupBox = new System.Windows.Forms.GroupBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.rwVerifyTextBox = new System.Windows.Forms.TextBox();
      this.rwPwdTextBox = new System.Windows.Forms.TextBox();
      this.roVerifyTextBox = new System.Windows.Forms.TextBox();
      this.roPwdTextBox = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.securityCheckBox = new System.Windows.Forms.CheckBox();
      this.exportButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.roPwdErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.rwPwdErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.fileNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.roVerifyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.rwVerifyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.securityGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.roPwdErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rwPwdErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileNameErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.roVerifyErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rwVerifyErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 42);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(54, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "File Name";
      // 
      // fileNameTextBox
      // 
      this.fileNameTextBox.Location = new System.Drawing.Point(100, 39);
      this.fileNameTextBox.Name = "fileNameTextBox";
      this.fileNameTextBox.Size = new System.Drawing.Size(259, 20);
      this.fileNameTextBox.TabIndex = 1;
      // 
      // selectFileButton
      // 
      this.selectFileButton.Location = new System.Drawing.Point(365, 37);
      this.selectFileButton.Name = "selectFileButton";
      this.selectFileButton.Size = new System.Drawing.Size(24, 23);
      this.selectFileButton.TabIndex = 2;
      this.selectFileButton.Text = "...";
      this.selectFileButton.UseVisualStyleBackColor = true;
      this.selectFileButton.Click += new System.EventHandler(this.OnSelectFileButtonClick);
      // 
      // securityGroupBox
      // 
      this.securityGroupBox.Controls.Add(this.label5);
      this.securityGroupBox.Controls.Add(this.label4);
      this.securityGroupBox.Controls.Add(this.rwVerifyTextBox);
      this.securityGroupBox.Controls.Add(this.rwPwdTextBox);
      this.securityGroupBox.Controls.Add(this.roVerifyTextBox);
      this.securityGroupBox.Controls.Add(this.roPwdTextBox);
      this.securityGroupBox.Controls.Add(this.label3);
      this.securityGroupBox.Controls.Add(this.label2);
      this.securityGroupBox.Enabled = false;
      this.securityGroupBox.Location = new System.Drawing.Point(15, 68);
      this.securityGroupBox.Name = "securityGroupBox";
      this.securityGroupBox.Size = new System.Drawing.Size(374, 168);
      this.securityGroupBox.TabIndex = 3;
      this.securityGroupBox.TabStop = false;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(6, 54);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(85, 13);
      this.label5.TabIndex = 8;
      this.label5.Text = "Verify  Password";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 127);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(85, 13);
      this.label4.TabIndex = 7;
      this.label4.Text = "Verify  Password";
      // 
      // rwVerifyTextBox
      // 
      this.rwVerifyTextBox.Location = new System.Drawing.Point(140, 127);
      this.rwVerifyTextBox.Name = "rwVerifyTextBox";
      this.rwVerifyTextBox.Size = new System.Drawing.Size(203, 20);
      this.rwVerifyTextBox.TabIndex = 5;
      this.rwVerifyTextBox.UseSystemPasswordChar = true;
      // 
      // rwPwdTextBox
      // 
      this.rwPwdTextBox.Location = new System.Drawing.Point(140, 100);
      this.rwPwdTextBox.Name = "rwPwdTextBox";
      this.rwPwdTextBox.Size = new System.Drawing.Size(203, 20);
      this.rwPwdTextBox.TabIndex = 4;
      this.rwPwdTextBox.UseSystemPasswordChar = true;
      // 
      // roVerifyTextBox
      // 
      this.roVerifyTextBox.Location = new System.Drawing.Point(140, 54);
      this.roVerifyTextBox.Name = "roVerifyTextBox";
      this.roVerifyTextBox.Size = new System.Drawing.Size(203, 20);
      this.roVerifyTextBox.TabIndex = 3;
      this.roVerifyTextBox.UseSystemPasswordChar = true;
      // 
      // roPwdTextBox
      // 
      this.roPwdTextBox.Location = new System.Drawing.Point(140, 27);
      this.roPwdTextBox.Name = "roPwdTextBox";
      this.roPwdTextBox.Size = new System.Drawing.Size(203, 20);
      this.roPwdTextBox.TabIndex = 2;
      this.roPwdTextBox.UseSystemPasswordChar = true;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 100);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(110, 13);
      this.label3.TabIndex = 1;
      this.label3.Text = "Read-Write Password";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 27);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(106, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Read-Only Password";
      // 
      // securityCheckBox
      // 
      this.securityCheckBox.AutoSize = true;
      this.securityCheckBox.Location = new System.Drawing.Point(24, 67);
      this.securityCheckBox.Name = "securityCheckBox";
      this.securityCheckBox.Size = new System.Drawing.Size(64, 17);
      this.securityCheckBox.TabIndex = 6;
      this.securityCheckBox.Text = "Security";
      this.securityCheckBox.UseVisualStyleBackColor = true;
      this.securityCheckBox.CheckedChanged += new System.EventHandler(this.OnSecurityCheckBoxCheckedChanged);
      // 
      // exportButton
      // 
      this.exportButton.Location = new System.Drawing.Point(233, 255);
      this.exportButton.Name = "exportButton";
      this.exportButton.Size = new System.Drawing.Size(75, 23);
      this.exportButton.TabIndex = 4;
      this.exportButton.Text = "Export";
      this.exportButton.UseVisualStyleBackColor = true;
      this.exportButton.Click += new System.EventHandler(this.OnExportButtonClick);
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(314, 255);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 5;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // roPwdErrorProvider
      // 
      this.roPwdErrorProvider.ContainerControl = this;
      // 
      // rwPwdErrorProvider
      // 
      this.rwPwdErrorProvider.ContainerControl = this;
      // 
      // fileNameErrorProvider
      // 
      this.fileNameErrorProvider.ContainerControl = this;
      // 
      // roVerifyErrorProvider
      // 
      this.roVerifyErrorProvider.ContainerControl = this;
      // 
      // rwVerifyErrorProvider
      // 
      this.rwVerifyErrorProvider.ContainerControl = this;
      // 
      // ExportProgramDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(410, 301);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.exportButton);
      this.Controls.Add(this.securityCheckBox);
      this.Controls.Add(this.securityGroupBox);
      this.Controls.Add(this.selectFileButton);
      this.Controls.Add(this.fileNameTextBox);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "ExportProgramDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Export Program...";
      this.securityGroupBox.ResumeLayout(false);
      this.securityGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.roPwdErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rwPwdErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileNameErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.roVerifyErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rwVerifyErrorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox fileNameTextBox;
    private System.Windows.Forms.Button selectFileButton;
    private System.Windows.Forms.GroupBox securityGroupBox;
    private System.Windows.Forms.TextBox rwVerifyTextBox;
    private System.Windows.Forms.TextBox rwPwdTextBox;
    private System.Windows.Forms.TextBox roVerifyTextBox;
    private System.Windows.Forms.TextBox roPwdTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox securityCheckBox;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Button exportButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.ErrorProvider roPwdErrorProvider;
    private System.Windows.Forms.ErrorProvider rwPwdErrorProvider;
    private System.Windows.Forms.ErrorProvider fileNameErrorProvider;
    private System.Windows.Forms.ErrorProvider roVerifyErrorProvider;
    private System.Windows.Forms.ErrorProvider rwVerifyErrorProvider;
  }
}
