using System;
using System.Windows.Forms;

using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.CopySets
{
    public partial class CopySetsControl : UserControl
    {
        // CTORs
        //

        public CopySetsControl()
        {
            InitializeComponent();
        } // end of ctor of CopySetsControl


        // Properties
        //

        public int Language
        {
            get
            {
                return (this.language);
            }
            set
            {
                this.language = value;
                // The culture must be set before LoadStrings, or the texts load in the previous
                // language.
                SetCulture(this.language);
                LoadStrings();
            }
        }

        // Public Methods
        //

        public void Initialize(ICACopySetsManager manager)
        {

            // A null manager is rejected before any state changes.
            if (null == manager)
            {
                throw new ArgumentException("CopySetsControl::Initialize -- manager is null");
            }

            // Load data handler
            this.manager = manager;

            // Create a cat drive status monitor
            this.monitor = new StatusProgressMonitor(progressBarCopy);
            // load ui.
            LoadControl();
            // close is safe.
            this.copyClosing = false;

        } // end of Initialize

        // This method is called by the container to check if the form can close
        public bool OnClose()
        {
            bool closeAccepted = true;

            // we are about to close...
            copyClosing = true;

            // The cast requires Initialize to have set monitor first; calling OnClose before
            // Initialize throws.
            if (((StatusProgressMonitor)monitor).Working)
            {
                DialogResult result = MessageBox.Show(StringResources.CopySets_strOperationFinish,
                                          StringResources.CopySets_strTitle,
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Information,
                                          MessageBoxDefaultButton.Button1);
                // Yes only requests cancellation and accepts the close at once; the worker may
                // still be running when this method returns.
                if (result == DialogResult.Yes)
                    this.backgroundWorker.CancelAsync();
                else
                    closeAccepted = false;
            }
            // copyClosing is true only while the question is shown, so a copy that finishes during
            // it completes without a result message.
            copyClosing = false;
            return closeAccepted;
        } // end of OnClose

        // Non Public Methods
        //

        private static void SetCulture(int languageID)
        {
            switch (languageID)
            {
                // Any language id outside 0 to 7 falls back to English.
                default:
                case 0: // english
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                    break;

                case 1: // french
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("fr");
                    break;

                case 2: // spanish
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("es");
                    break;

                case 3: // german
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("de");
                    break;

                case 4: // italian
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("it");
                    break;

                case 5: // japanese
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("ja");
                    break;

                case 6: // russian
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("ru");
                    break;

                case 7: // turkish
                    StringResources.Culture = System.Globalization.CultureInfo.CreateSpecificCulture("tr");
                    break;


            }

        } // end of SetCulture


        // Handles the completion of a group of transfers.
        private void OnCopyFinished(bool errorResult)
        {
            // look at the result of the transfer.
            if (copyClosing == false)
            {
                if (errorResult == true)
                {
                    // The cancelled message appears only when the copy reports an error and the
                    // Cancel button was pressed.
                    MessageBox.Show((copyCancelled == false) ? StringResources.CopySets_strOperationFailed : StringResources.CopySets_strOperationCanceled,
                                    StringResources.CopySets_strTitle,
                                    MessageBoxButtons.OK,
                                    (copyCancelled == false) ? MessageBoxIcon.Error : MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(StringResources.CopySets_strOperationCompleted,
                                    StringResources.CopySets_strTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);

                }
            }

            //  and clean-up the status bar display.
            monitor.EndTask();

            // controls are usable again
            buttonCopy.Enabled = true;
            comboBoxCopyParameter.Enabled = true;
            
            // reset copyCancelled status
            copyCancelled = false;
            // copyCancelled is cleared above so the next copy starts without a stale cancel flag.
            this.Cursor = Cursors.Arrow;

        } // end of OnCopyFinished

        /// <summary>
        /// Called when everything is loaded and ready to go. Loads the copy options.
        /// </summary>
        private void LoadControl()
        {
            // load copy options in the combo.
            comboBoxCopyParameter.DataSource = manager.CopyOptions;
        } // end of LoadControl()

        private void LoadStrings()
        {
            groupBoxCopy.Text = StringResources.CopySets_strCopy;
            groupBoxProgress.Text = StringResources.CopySets_GroupBox_Status;
            labelCopyParameter.Text = StringResources.CopySets_Label_Copy;
            buttonCopy.Text = StringResources.CopySets_strCopy;
            buttonCancel.Text = StringResources.CopySets_strCancel;

        } // end of LoadStrings

        // handles the event where the copy button has been clicked.
        private void ButtonCopy_Click(object sender, EventArgs e)
        {
            // show that things are going on in the background
            this.Cursor = Cursors.WaitCursor;

            // controls are no more usable
            buttonCopy.Enabled = false;
            // Keeping the copy button disabled until OnCopyFinished prevents a second
            // RunWorkerAsync while busy, which BackgroundWorker rejects with
            // InvalidOperationException.
            comboBoxCopyParameter.Enabled = false;

            // write parameters to the drive
            // use a background thread so the UI will remain responsive
            backgroundWorker.RunWorkerAsync((object)new object[2] { 
                comboBoxCopyParameter.SelectedIndex, 
                monitor
               }
            );
        } // end of ButtonCopy_Click

        // handles the event where the cancel button has been clicked.
        private void ButtonCancel_Click(object sender, EventArgs e)
        {

            // Set before CancelAsync so the completion handler shows the cancelled message rather
            // than the failed one.
            copyCancelled = true;

            backgroundWorker.CancelAsync();

        } // end of ButtonCancel_Click


        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Get the arguments passed to the worker.
            object[] arguments = e.Argument as object[];

            // Order matches the array built in ButtonCopy_Click: index first, then monitor. The
            // index is -1 when the combo has no selection.
            int index = (int)arguments[0];
            ICAProgressMonitor monitor = arguments[1] as ICAProgressMonitor;

            // The manager's return value is negated, so e.Result is true when DoCopyParameters
            // returned false; OnCopyFinished treats true as an error.
            e.Result = (object)(!manager.DoCopyParameters(index, monitor, backgroundWorker));

        } // end of Background_DoWork

        /// <summary>
        /// Raised on the UI thread, so the monitor may update the progress bar directly.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // report progress.
            if (this.monitor != null)
                monitor.Worked(e.ProgressPercentage);

        } // end of Background_ProgressChanged

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, so controls and message boxes can be used
        /// here. DoWork never sets e.Cancel, so e.Result holds the error flag even after a cancel.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // complete operation
            OnCopyFinished(e.Error != null || (bool)e.Result);
            //If we are online, update the selection.
            if (manager.IsOnline)
            {
                // Runs after OnCopyFinished has re-enabled the combo, using the selection that was
                // copied.
                manager.ReadParametersSetChanged(comboBoxCopyParameter.SelectedIndex);
            }

        } // end of CompletedEvent

        #region Private Members
        // Private Members
        //
        private int language;
        /// <summary>
        /// Set by the Cancel button and cleared in OnCopyFinished.
        /// </summary>
        private bool copyCancelled;
        /// <summary>
        /// True only while OnClose is asking the user; suppresses the result message.
        /// </summary>
        private bool copyClosing;

        // Cat Drive status and progress monitor
        private ICAProgressMonitor monitor;
        private ICACopySetsManager manager;
        #endregion // Private Members
    } // end of class CopySetsControl
}
