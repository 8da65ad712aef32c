/*
 * Modal dialog that shows and edits the Description of the trace manager's current capture.
 * Initialize must run before the dialog is shown: it keeps the manager, builds the title and
 * copies the capture's Description into the text box. OK writes the text back to the capture that
 * is current at the time of the click; Cancel closes without writing anything.
 */
namespace Omron.Controls.DataTrace
{
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// Shows the properties of the current capture and lets the user edit its comment, which is
    /// printed and saved with the trace.
    /// </summary>
    public class TracePropertiesDialog : Form
    {
        private ICADataTraceManager dataTraceManager;

        private Label labelComment;

        private TextBox textComment;

        private Button buttonOk;

        private Button buttonCancel;

        public TracePropertiesDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the comment of the manager's current capture.
        /// </summary>
        public void Initialize(ICADataTraceManager dataManager, DataTraceController controller)
        {
            this.dataTraceManager = dataManager;
            // Example: a device name "Axis1" gives the properties text, a dash and "Axis1" as the
            // title; a null controller or an empty device name leaves the plain properties text.
            this.Text = controller != null && !string.IsNullOrEmpty(controller.DeviceName)
                            ? string.Format("{0} - {1}", Resources.Control_DataTrace_Properties, controller.DeviceName)
                            : Resources.Control_DataTrace_Properties;
            if (dataManager != null && dataManager.CurrentTraceCapture != null)
            {
                this.textComment.Text = dataManager.CurrentTraceCapture.Description;
            }
        }

        private void ButtonOkClick(object sender, System.EventArgs e)
        {
            if (this.dataTraceManager != null && this.dataTraceManager.CurrentTraceCapture != null)
            {
                this.dataTraceManager.CurrentTraceCapture.Description = this.textComment.Text;
            }

            // Setting DialogResult closes the modal form; Cancel needs no handler because its
            // button already carries DialogResult.Cancel.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelComment = new Label { Text = Resources.Control_DataTrace_Comment, Location = new Point(12, 12), AutoSize = true };
            this.textComment = new TextBox { Multiline = true, Location = new Point(12, 32), Size = new Size(360, 80), Name = "textComment" };
            this.buttonOk = new Button { Text = Resources.Control_DataTrace_Ok, Location = new Point(216, 124), Name = "buttonOk" };
            this.buttonCancel = new Button { Text = Resources.Control_DataTrace_Cancel, Location = new Point(297, 124), DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
            this.buttonOk.Click += this.ButtonOkClick;
            this.Controls.AddRange(new Control[] { this.labelComment, this.textComment, this.buttonOk, this.buttonCancel });
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(384, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TracePropertiesDialog";
        }
    }
}
