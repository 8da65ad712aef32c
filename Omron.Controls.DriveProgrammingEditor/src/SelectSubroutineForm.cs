/*
 * Dialog that lists new-subroutine entries first and the caller's subroutines after them, then
 * returns the one picked. The caller sets Options and, if wanted, SelectedOption before showing
 * it, and reads SelectedOption once it closes with OK. The OK handler copies the list's selection
 * into selectedOption and keeps the dialog open while nothing is selected.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Drives.FunctionBlocks;

    /// <summary>
    /// Lets the user pick the subroutine a call goes to, or a new flowchart (or, where text editing
    /// is supported, text) subroutine; those new entries have the value -1.
    /// </summary>
    public class SelectSubroutineForm : Form
    {
        private ListBox optionsListBox;
        private Button okButton;
        private Button cancelButton;
        private ICAOption selectedOption;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectSubroutineForm"/> class.
        /// </summary>
        /// <param name="textEditorSupported">True offers a new text subroutine as well.</param>
        public SelectSubroutineForm(bool textEditorSupported)
        {
            InitializeComponent();
            // The flowchart entry is added here, so it is listed even when Options is never set.
            optionsListBox.Items.Add(new NewSubroutineOption(DriveProgrammingEditorType.FlowchartEditor));
            if (textEditorSupported)
            {
                optionsListBox.Items.Add(new NewSubroutineOption(DriveProgrammingEditorType.TextEditor));
            }
        }

        /// <summary>
        /// Sets the subroutines to choose from; they are listed after the new-subroutine entries.
        /// </summary>
        public ReadOnlyCollection<ICAOption> Options
        {
            // This only appends and never clears, so setting Options twice lists the subroutines
            // twice.
            set
            {
                foreach (ICAOption option in value)
                {
                    optionsListBox.Items.Add(option);
                }
            }
        }

        /// <summary>
        /// Gets or sets the chosen option; setting it selects the listed subroutine with the same value.
        /// </summary>
        public ICAOption SelectedOption
        {
            get
            {
                return selectedOption;
            }

            set
            {
                selectedOption = value;
                foreach (ICAOption option in optionsListBox.Items)
                {
                    // New-subroutine entries are skipped, so they cannot match a subroutine's
                    // value. The loop does not stop at a match, so with duplicate values the last
                    // one is selected. With null or no match, the list's selection is left as it
                    // was.
                    if (value != null && option.Value == value.Value && !(option is NewSubroutineOption))
                    {
                        optionsListBox.SelectedItem = option;
                    }
                }
            }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            if (optionsListBox.SelectedItem == null)
            {
                // The OK button's DialogResult would close the form; setting None here keeps it
                // open until an entry is chosen.
                this.DialogResult = DialogResult.None;
                return;
            }

            selectedOption = (ICAOption)optionsListBox.SelectedItem;
        }

        private void InitializeComponent()
        {
            this.optionsListBox = new ListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // optionsListBox
            // 
            this.optionsListBox.Location = new Point(12, 12);
            this.optionsListBox.Name = "optionsListBox";
            this.optionsListBox.Size = new Size(260, 160);
            this.optionsListBox.TabIndex = 0;
            this.optionsListBox.DoubleClick += new EventHandler(this.OptionsListBoxDoubleClick);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(116, 182);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(197, 182);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // SelectSubroutineForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 217);
            this.Controls.Add(this.optionsListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSubroutineForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.FlowChartEditor_SetSubroutineText;
            this.ResumeLayout(false);
        }

        private void OptionsListBoxDoubleClick(object sender, EventArgs e)
        {
            // This goes through the OK button so that a double click gets the same empty-selection
            // check.
            this.okButton.PerformClick();
        }
    }
}
