/*
 * Dialog that edits the control's graph and configuration property objects in two property grids.
 * On OK it assigns the shown objects back to the control and tells it the settings changed. Cancel
 * closes the dialog without assigning anything.
 */
namespace Omron.Controls.DataTrace
{
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// The configuration options of the trace control: the look of the graph and of the settings
    /// grids. OK applies the edited values to the control.
    /// </summary>
    public class Options : Form
    {
        private DataTraceControl traceControl;

        private PropertyGrid propertyGraph;

        private PropertyGrid propertyConfiguration;

        private Button buttonOk;

        private Button buttonCancel;

        public Options()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the graph and configuration properties of the control.
        /// </summary>
        public void Initialize(ICADataTraceManager dataManager, DataTraceControl control)
        {
            this.traceControl = control;
            this.propertyGraph.SelectedObject = control.GraphProperties;
            this.propertyConfiguration.SelectedObject = control.ConfigurationProperties;
        }

        private void ButtonOkClick(object sender, System.EventArgs e)
        {
            // Setting the properties again applies them to the graph and the grids.
            this.traceControl.GraphProperties = (GraphProperty)this.propertyGraph.SelectedObject;
            // Reads SelectedObject rather than the object passed to Initialize. This picks up the
            // new instance that the converter builds when a sub-property is edited.
            this.traceControl.ConfigurationProperties = (ConfigurationProperty)this.propertyConfiguration.SelectedObject;
            // Raised after both assignments, so listeners see both new objects.
            this.traceControl.AdviseSettingsChanged(System.EventArgs.Empty);
            // Setting DialogResult closes the modal dialog with an OK result.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.propertyGraph = new PropertyGrid { Location = new Point(12, 12), Size = new Size(280, 300), ToolbarVisible = false, Name = "propertyGraph" };
            this.propertyConfiguration = new PropertyGrid { Location = new Point(304, 12), Size = new Size(280, 300), ToolbarVisible = false, Name = "propertyConfiguration" };
            this.buttonOk = new Button { Text = Resources.Control_DataTrace_Ok, Location = new Point(428, 324), Name = "buttonOk" };
            this.buttonCancel = new Button { Text = Resources.Control_DataTrace_Cancel, Location = new Point(509, 324), DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
            this.buttonOk.Click += this.ButtonOkClick;
            this.Controls.AddRange(new Control[] { this.propertyGraph, this.propertyConfiguration, this.buttonOk, this.buttonCancel });
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(596, 360);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.Control_DataTrace_Options;
            this.Name = "Options";
        }
    }
}
