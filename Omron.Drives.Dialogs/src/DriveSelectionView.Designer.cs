namespace Omron.Drives.Dialogs
{
  partial class DriveSelectionView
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
      this.m_driveNameGroupBox = new System.Windows.Forms.GroupBox();
      this.m_driveNameTextBox = new System.Windows.Forms.TextBox();
      this.m_driveTypeGroupBox = new System.Windows.Forms.GroupBox();
      this.m_driveNameLbl = new System.Windows.Forms.Label();
      this.m_driveSypeSettingsButton = new System.Windows.Forms.Button();
      this.m_familyComboBox = new System.Windows.Forms.ComboBox();
      this.m_typeComboBox = new System.Windows.Forms.ComboBox();
      this.m_conGroupBox = new System.Windows.Forms.GroupBox();
      this.m_connectionSettingButton = new System.Windows.Forms.Button();
      this.m_connectionComboBox = new System.Windows.Forms.ComboBox();
      this.m_commentGroupBox = new System.Windows.Forms.GroupBox();
      this.m_commentsTextBox = new System.Windows.Forms.TextBox();
      this.m_driveNameGroupBox.SuspendLayout();
      this.m_driveTypeGroupBox.SuspendLayout();
      this.m_conGroupBox.SuspendLayout();
      this.m_commentGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_driveNameGroupBox
      // 
      this.m_driveNameGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_driveNameGroupBox.Controls.Add(this.m_driveNameTextBox);
      this.m_driveNameGroupBox.Location = new System.Drawing.Point(3, 3);
      this.m_driveNameGroupBox.Name = "m_driveNameGroupBox";
      this.m_driveNameGroupBox.Size = new System.Drawing.Size(443, 54);
      this.m_driveNameGroupBox.TabIndex = 0;
      this.m_driveNameGroupBox.TabStop = false;
      this.m_driveNameGroupBox.Text = "Drive Name";
      // 
      // m_driveNameTextBox
      // 
      this.m_driveNameTextBox.Location = new System.Drawing.Point(6, 19);
      this.m_driveNameTextBox.Name = "m_driveNameTextBox";
      this.m_driveNameTextBox.Size = new System.Drawing.Size(431, 20);
      this.m_driveNameTextBox.TabIndex = 0;
      this.m_driveNameTextBox.Text = "Drive1";
      // 
      // m_driveTypeGroupBox
      // 
      this.m_driveTypeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_driveTypeGroupBox.Controls.Add(this.m_driveNameLbl);
      this.m_driveTypeGroupBox.Controls.Add(this.m_driveSypeSettingsButton);
      this.m_driveTypeGroupBox.Controls.Add(this.m_familyComboBox);
      this.m_driveTypeGroupBox.Controls.Add(this.m_typeComboBox);
      this.m_driveTypeGroupBox.Location = new System.Drawing.Point(4, 64);
      this.m_driveTypeGroupBox.Name = "m_driveTypeGroupBox";
      this.m_driveTypeGroupBox.Size = new System.Drawing.Size(442, 89);
      this.m_driveTypeGroupBox.TabIndex = 1;
      this.m_driveTypeGroupBox.TabStop = false;
      this.m_driveTypeGroupBox.Text = "Drive Type";
      // 
      // m_driveNameLbl
      // 
      this.m_driveNameLbl.Location = new System.Drawing.Point(174, 57);
      this.m_driveNameLbl.Name = "m_driveNameLbl";
      this.m_driveNameLbl.Size = new System.Drawing.Size(262, 23);
      this.m_driveNameLbl.TabIndex = 3;
      this.m_driveNameLbl.Text = "SJDH-12345";
      // 
      // m_driveSypeSettingsButton
      // 
      this.m_driveSypeSettingsButton.Location = new System.Drawing.Point(330, 20);
      this.m_driveSypeSettingsButton.Name = "m_driveSypeSettingsButton";
      this.m_driveSypeSettingsButton.Size = new System.Drawing.Size(106, 23);
      this.m_driveSypeSettingsButton.TabIndex = 2;
      this.m_driveSypeSettingsButton.Text = "Settings...";
      this.m_driveSypeSettingsButton.UseVisualStyleBackColor = true;
      this.m_driveSypeSettingsButton.Click += new System.EventHandler(this.DriveSypeSettingsButton_Click);
      // 
      // m_familyComboBox
      // 
      this.m_familyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_familyComboBox.FormattingEnabled = true;
      this.m_familyComboBox.Location = new System.Drawing.Point(174, 20);
      this.m_familyComboBox.Name = "m_familyComboBox";
      this.m_familyComboBox.Size = new System.Drawing.Size(150, 21);
      this.m_familyComboBox.TabIndex = 1;
      this.m_familyComboBox.SelectedIndexChanged += new System.EventHandler(this.FamilyComboBox_SelectedIndexChanged);
      // 
      // m_typeComboBox
      // 
      this.m_typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_typeComboBox.FormattingEnabled = true;
      this.m_typeComboBox.Location = new System.Drawing.Point(18, 20);
      this.m_typeComboBox.Name = "m_typeComboBox";
      this.m_typeComboBox.Size = new System.Drawing.Size(150, 21);
      this.m_typeComboBox.TabIndex = 0;
      this.m_typeComboBox.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
      // 
      // m_conGroupBox
      // 
      this.m_conGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_conGroupBox.Controls.Add(this.m_connectionSettingButton);
      this.m_conGroupBox.Controls.Add(this.m_connectionComboBox);
      this.m_conGroupBox.Location = new System.Drawing.Point(4, 159);
      this.m_conGroupBox.Name = "m_conGroupBox";
      this.m_conGroupBox.Size = new System.Drawing.Size(442, 58);
      this.m_conGroupBox.TabIndex = 2;
      this.m_conGroupBox.TabStop = false;
      this.m_conGroupBox.Text = "Connection Type";
      // 
      // m_connectionSettingButton
      // 
      this.m_connectionSettingButton.Location = new System.Drawing.Point(331, 19);
      this.m_connectionSettingButton.Name = "m_connectionSettingButton";
      this.m_connectionSettingButton.Size = new System.Drawing.Size(105, 23);
      this.m_connectionSettingButton.TabIndex = 1;
      this.m_connectionSettingButton.Text = "Settings...";
      this.m_connectionSettingButton.UseVisualStyleBackColor = true;
      this.m_connectionSettingButton.Click += new System.EventHandler(this.ConnectionSettingButton_Click);
      // 
      // m_connectionComboBox
      // 
      this.m_connectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_connectionComboBox.FormattingEnabled = true;
      this.m_connectionComboBox.Location = new System.Drawing.Point(18, 19);
      this.m_connectionComboBox.Name = "m_connectionComboBox";
      this.m_connectionComboBox.Size = new System.Drawing.Size(306, 21);
      this.m_connectionComboBox.TabIndex = 0;
      this.m_connectionComboBox.SelectedIndexChanged += new System.EventHandler(this.ConnectionComboBox_SelectedIndexChanged);
      // 
      // m_commentGroupBox
      // 
      this.m_commentGroupBox.Controls.Add(this.m_commentsTextBox);
      this.m_commentGroupBox.Location = new System.Drawing.Point(6, 223);
      this.m_commentGroupBox.Name = "m_commentGroupBox";
      this.m_commentGroupBox.Size = new System.Drawing.Size(442, 123);
      this.m_commentGroupBox.TabIndex = 3;
      this.m_commentGroupBox.TabStop = false;
      this.m_commentGroupBox.Text = "Comments";
      // 
      // m_commentsTextBox
      // 
      this.m_commentsTextBox.Location = new System.Drawing.Point(16, 20);
      this.m_commentsTextBox.Multiline = true;
      this.m_commentsTextBox.Name = "m_commentsTextBox";
      this.m_commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.m_commentsTextBox.Size = new System.Drawing.Size(420, 88);
      this.m_commentsTextBox.TabIndex = 0;
      // 
      // DriveSelectionView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_commentGroupBox);
      this.Controls.Add(this.m_conGroupBox);
      this.Controls.Add(this.m_driveTypeGroupBox);
      this.Controls.Add(this.m_driveNameGroupBox);
      this.Name = "DriveSelectionView";
      this.Size = new System.Drawing.Size(451, 350);
      this.Load += new System.EventHandler(this.DriveSelectionView_Load);
      this.m_driveNameGroupBox.ResumeLayout(false);
      this.m_driveNameGroupBox.PerformLayout();
      this.m_driveTypeGroupBox.ResumeLayout(false);
      this.m_conGroupBox.ResumeLayout(false);
      this.m_commentGroupBox.ResumeLayout(false);
      this.m_commentGroupBox.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox m_driveNameGroupBox;
    private System.Windows.Forms.TextBox m_driveNameTextBox;
    private System.Windows.Forms.GroupBox m_driveTypeGroupBox;
    private System.Windows.Forms.ComboBox m_typeComboBox;
    private System.Windows.Forms.GroupBox m_conGroupBox;
    private System.Windows.Forms.GroupBox m_commentGroupBox;
    private System.Windows.Forms.Button m_driveSypeSettingsButton;
    private System.Windows.Forms.ComboBox m_familyComboBox;
    private System.Windows.Forms.ComboBox m_connectionComboBox;
    private System.Windows.Forms.Button m_connectionSettingButton;
    private System.Windows.Forms.Label m_driveNameLbl;
    private System.Windows.Forms.TextBox m_commentsTextBox;
  }
}
