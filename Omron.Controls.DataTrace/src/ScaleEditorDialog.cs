/*
 * Fixed-size dialog that edits the scale and, when asked, the offset of an ICATraceStyle.
 * Initialize must be called after construction to attach the trace and fill the controls. The
 * scale list comes from the trace's ScaleOptions strings, with ScaleDefault shown as the "Full"
 * resource text. Each change in the combo box or the spinner is written to the trace at once. OK
 * and Cancel only set DialogResult and close, so Cancel does not undo changes already made.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.DataTrace
{
    public class ScaleEditorDialog : Form
    {
        private ICATraceStyle traceInfo;

        public ScaleEditorDialog()
        {
            InitializeComponent();
            LoadStrings();
        }

        public void Initialize(ICATraceStyle parameter, bool showOffset)
        {
            traceInfo = parameter;

            // Items are cleared so that a repeated Initialize does not duplicate entries.
            cboScale.Items.Clear();

            cboScale.DropDownStyle = ComboBoxStyle.DropDownList;
            if (traceInfo.ScaleOptions == null) Close();

            var oldValue = traceInfo.Scale;
            // When the current scale is not among the options, it is inserted at the top of the
            // list so that it can still be shown as the selection. The Full text is shown instead
            // when the scale equals ScaleDefault.
            if (FillScaleOptions())
            {
                cboScale.Text = (GeneralConstants.AreAlmostEqual(oldValue, traceInfo.ScaleDefault))
                                    ? Resources.Control_DataTrace_Full
                                    : oldValue.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                if (GeneralConstants.AreAlmostEqual(oldValue, traceInfo.ScaleDefault))
                    cboScale.Text = Resources.Control_DataTrace_Full;
                else
                {
                    cboScale.Items.Insert(0, oldValue);
                    cboScale.Text = cboScale.Items[0].ToString();
                }
            }

            ShowOffet(showOffset);
        }

        private bool FillScaleOptions()
        {
            var scaleExists = false;
            if (traceInfo.ScaleOptions != null)
            {
                double temp;
                foreach (var scale in traceInfo.ScaleOptions)
                {
                    cboScale.Items.Add(scale);
                    // Options are parsed with the current culture, and text that is not a number
                    // never counts as a match.
                    if (double.TryParse(scale, out temp) &&
                        GeneralConstants.AreAlmostEqual(temp, traceInfo.Scale))
                    {
                        scaleExists = true;
                    }
                }
            }
            return scaleExists;
        }

        private void ShowOffet(bool showOffset)
        {
            if (showOffset)
            {
                lblOffset.Visible = true;
                upDwnOffset.Visible = true;
                // Minimum and Maximum are set before Value so that the offset lies within the
                // spinner's bounds when it is assigned. A changed Value also fires ValueChanged,
                // which writes the offset back to the trace.
                upDwnOffset.Minimum = (Decimal) traceInfo.OffsetMinimum;
                upDwnOffset.Maximum = (Decimal) traceInfo.OffsetMaximum;
                upDwnOffset.Value = (Decimal) traceInfo.Offset;
                lblScale.Text = Resources.Control_DataTrace_Scale;
            }
            else
            {
                lblOffset.Visible = false;
                upDwnOffset.Visible = false;
            }
        }

        private void LoadStrings()
        {
            lblScale.Text = Resources.Control_DataTrace_Scale;
            lblOffset.Text = Resources.Control_DataTrace_Offset;
            lblOffset.Visible = false;
            
            btnOK.Text = Resources.Control_DataTrace_Ok;
            btnCancel.Text = Resources.Control_DataTrace_Cancel;
        }

        #region Event Handlers

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnSpinCellOffsetValueChanged(object sender, EventArgs e)
        {
            long offset;

            // The decimal is formatted with the invariant culture and parsed as a long. A
            // fractional value such as 3.5 fails to parse and is ignored.
            var isOk = long.TryParse(upDwnOffset.Value.ToString(CultureInfo.InvariantCulture), out offset);
            if (isOk)
                traceInfo.Offset = offset;
        }

        private void OnComboScaleSelectedValueChanged(object sender, EventArgs e)
        {
            // Changes are ignored while no trace is attached.
            if (traceInfo == null) return;

            // Text is tried first as the Full label, then as a number, then as a TimeSpan
            // converted to seconds. For example, "00:01:30" becomes 90. Text that matches none of
            // these is ignored.
            if (cboScale.Text.Equals(Resources.Control_DataTrace_Full))
                traceInfo.Scale = traceInfo.ScaleDefault;
            else
            {
                double value;
                var isOk = double.TryParse(cboScale.Text, out value);
                if (isOk)
                    traceInfo.Scale = value;
                else
                {
                    TimeSpan tspan;
                    var timeOk = TimeSpan.TryParse(cboScale.Text, out tspan);
                    if (timeOk)
                        traceInfo.Scale = tspan.TotalSeconds;
                }
            }
        }

        #endregion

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
            btnOK = new Button();
            btnCancel = new Button();
            lblScale = new Label();
            lblOffset = new Label();
            cboScale = new ComboBox();
            upDwnOffset = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize) (upDwnOffset)).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.AutoSize = true;
            btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular,
                                                 System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnOK.Location = new System.Drawing.Point(38, 95);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += OnButtonOkClick;
            // 
            // btnCancel
            // 
            btnCancel.AutoSize = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular,
                                                     System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnCancel.Location = new System.Drawing.Point(178, 95);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += OnButtonCancelClick;
            // 
            // lblScale
            // 
            lblScale.AutoSize = true;
            lblScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular,
                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblScale.Location = new System.Drawing.Point(12, 12);
            lblScale.Name = "lblScale";
            lblScale.Size = new System.Drawing.Size(0, 16);
            lblScale.TabIndex = 2;
            // 
            // lblOffset
            // 
            lblOffset.AutoSize = true;
            lblOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular,
                                                     System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblOffset.Location = new System.Drawing.Point(12, 54);
            lblOffset.Name = "lblOffset";
            lblOffset.Size = new System.Drawing.Size(0, 16);
            lblOffset.TabIndex = 3;
            // 
            // cboScale
            // 
            cboScale.FormattingEnabled = true;
            cboScale.Location = new System.Drawing.Point(178, 11);
            cboScale.Name = "cboScale";
            cboScale.Size = new System.Drawing.Size(121, 21);
            cboScale.TabIndex = 4;
            cboScale.SelectedValueChanged += OnComboScaleSelectedValueChanged;
            // 
            // upDwnOffset
            // 
            upDwnOffset.Location = new System.Drawing.Point(178, 50);
            upDwnOffset.Name = "upDwnOffset";
            upDwnOffset.Size = new System.Drawing.Size(121, 20);
            upDwnOffset.TabIndex = 5;
            upDwnOffset.Visible = false;
            upDwnOffset.ValueChanged += OnSpinCellOffsetValueChanged;
            // 
            // ScaleEditorDialog
            // 
            AcceptButton = btnOK;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(311, 130);
            Controls.Add(upDwnOffset);
            Controls.Add(cboScale);
            Controls.Add(lblOffset);
            Controls.Add(lblScale);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ScaleEditorDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize) (upDwnOffset)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Fields

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblScale;
        private Label lblOffset;
        private ComboBox cboScale;
        private NumericUpDown upDwnOffset;

        #endregion
    }
}
