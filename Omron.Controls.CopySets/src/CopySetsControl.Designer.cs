namespace Omron.Controls.CopySets
{
    partial class CopySetsControl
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
            this.groupBoxCopy = new System.Windows.Forms.GroupBox();
            this.comboBoxCopyParameter = new System.Windows.Forms.ComboBox();
            this.labelCopyParameter = new System.Windows.Forms.Label();
            this.groupBoxProgress = new System.Windows.Forms.GroupBox();
            this.progressBarCopy = new System.Windows.Forms.ProgressBar();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBoxCopy.SuspendLayout();
            this.groupBoxProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCopy
            // 
            this.groupBoxCopy.Controls.Add(this.comboBoxCopyParameter);
            this.groupBoxCopy.Controls.Add(this.labelCopyParameter);
            this.groupBoxCopy.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxCopy.Location = new System.Drawing.Point(10, 10);
            this.groupBoxCopy.Name = "groupBoxCopy";
            this.groupBoxCopy.Size = new System.Drawing.Size(464, 93);
            this.groupBoxCopy.TabIndex = 0;
            this.groupBoxCopy.TabStop = false;
            this.groupBoxCopy.Text = "groupBox1";
            // 
            // comboBoxCopyParameter
            // 
            this.comboBoxCopyParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCopyParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyParameter.FormattingEnabled = true;
            this.comboBoxCopyParameter.Location = new System.Drawing.Point(208, 36);
            this.comboBoxCopyParameter.Name = "comboBoxCopyParameter";
            this.comboBoxCopyParameter.Size = new System.Drawing.Size(230, 21);
            this.comboBoxCopyParameter.TabIndex = 1;
            // 
            // labelCopyParameter
            // 
            this.labelCopyParameter.AutoSize = true;
            this.labelCopyParameter.Location = new System.Drawing.Point(23, 36);
            this.labelCopyParameter.Name = "labelCopyParameter";
            this.labelCopyParameter.Size = new System.Drawing.Size(35, 13);
            this.labelCopyParameter.TabIndex = 0;
            this.labelCopyParameter.Text = "label1";
            // 
            // groupBoxProgress
            // 
            this.groupBoxProgress.Controls.Add(this.progressBarCopy);
            this.groupBoxProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxProgress.Location = new System.Drawing.Point(10, 103);
            this.groupBoxProgress.Name = "groupBoxProgress";
            this.groupBoxProgress.Size = new System.Drawing.Size(464, 108);
            this.groupBoxProgress.TabIndex = 1;
            this.groupBoxProgress.TabStop = false;
            this.groupBoxProgress.Text = "groupBox2";
            // 
            // progressBarCopy
            // 
            this.progressBarCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarCopy.Location = new System.Drawing.Point(26, 46);
            this.progressBarCopy.Name = "progressBarCopy";
            this.progressBarCopy.Size = new System.Drawing.Size(412, 23);
            this.progressBarCopy.TabIndex = 0;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopy.Location = new System.Drawing.Point(315, 232);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(75, 23);
            this.buttonCopy.TabIndex = 2;
            this.buttonCopy.Text = "button1";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.ButtonCopy_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(397, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "button2";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            // 
            // CopySetsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.groupBoxProgress);
            this.Controls.Add(this.groupBoxCopy);
            this.MinimumSize = new System.Drawing.Size(433, 265);
            this.Name = "CopySetsControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(484, 268);
            this.groupBoxCopy.ResumeLayout(false);
            this.groupBoxCopy.PerformLayout();
            this.groupBoxProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCopy;
        private System.Windows.Forms.GroupBox groupBoxProgress;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelCopyParameter;
        private System.Windows.Forms.ComboBox comboBoxCopyParameter;
        private System.Windows.Forms.ProgressBar progressBarCopy;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
    }
}
