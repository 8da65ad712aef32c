/*
 * Shows log output in a WinForms control with two tabs, a running output log and an error list,
 * and exposes both through a logging service interface. Plain logging calls go only to the output
 * logger. Compilation results go to both: the output log gets the component name, and the error
 * list gets a label built from that name and the result's block. Initialize reads a language
 * number from the context and switches the culture of both loggers and the string resources, then
 * retitles the tabs. Selections in the error list are re-raised through this control's own event.
 * InitializeComponent must run first, because the logging and translation members use the child
 * controls it creates.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;
using System.Globalization;

using Omron.Drives.Views;
using Omron.Controls;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;

#endregion

namespace Omron.Drives.Windows.OutputWindow
{
    /// <summary>
    /// The ServiceModel attributes on the class and its logging methods let this control be used as
    /// a WCF service implementation.
    /// </summary>
    [ServiceBehavior]
    public class OutputWindow : UserControl, ICACompilationLogger, IWindow, IViewChangedListener
    {
        /// <summary>
        /// Marks a block that is not an ICAAtomicBlock, so that no number appears in the error list
        /// label.
        /// </summary>
        private const int UnassignedBlockNumber = -1;
        /// <summary>
        /// Default value for CompilationResultComponentName, assigned by the constructor.
        /// </summary>
        private const string DefaultProgramEditorString = "Program Editor";
        /// <summary>
        /// Word placed between the component name and the block number in error list labels.
        /// </summary>
        private const string BlockString = "Block";

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private TabPage m_outputTabPage;
        /// <summary>
        /// Receives every LogInfo, LogWarning and LogError call, and the output-tab copy of each
        /// compilation result.
        /// </summary>
        private OutputLogger m_outputLogger;
        private TabControl m_tabControl;
        private TabPage m_errorListTabPage;
        /// <summary>
        /// Receives only compilation results, labelled with block information, and is cleared by
        /// ClearCompilationResults.
        /// </summary>
        private ErrorListLogger m_errorListLogger;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputWindow()
        {
            // Must come before the event subscription below, because it creates m_errorListLogger.
            InitializeComponent();
            CompilationResultComponentName = OutputWindow.DefaultProgramEditorString;
            if (m_errorListLogger != null)
            {
                // Lets selections made in the error list reach subscribers of
                // CompilationResultSelectedChanged.
                m_errorListLogger.CompilationResultSelectedChanged += new EventHandler<CompilationResultSelectedEventArgs>(m_errorListLogger_CompilationResultSelectedChanged);
            }
        }

        //Begin ICALogger members
        /// <summary>
        /// Log function used to print into the output window.
        /// </summary>
        /// <param name="component">Owner of the message.</param>
        /// <param name="msg">MSG to print.</param>
        [OperationBehavior]
        public void LogInfo(string component, string msg)
        {
            // Only the output tab is written to; the error list is left untouched.
            this.m_outputLogger.LogInfo(component, msg);
        }

        /// <summary>
        /// Error reporting.
        /// </summary>
        /// <param name="component">Component of the error.</param>
        /// <param name="msg">Error message.</param>
        [OperationBehavior]
        public void LogError(string component, string msg)
        {
            this.m_outputLogger.LogError(component, msg);
        }

        /// <summary>
        /// Error reporting.
        /// </summary>
        /// <param name="component">Which component reported the error.</param>
        /// <param name="msg">Message of the error.</param>
        /// <param name="cause">Additional information.</param>
        [OperationBehavior]
        public void LogError(string component, string msg, Exception cause)
        {
            this.m_outputLogger.LogError(component, msg, cause);
        }

        /// <summary>
        /// Warning reporting.
        /// </summary>
        /// <param name="component">Component that reported the warning.</param>
        /// <param name="msg">Message of the warning.</param>
        [OperationBehavior]
        public void LogWarning(string component, string msg)
        {
            this.m_outputLogger.LogWarning(component, msg);
        }

        /// <summary>
        /// Debug message recording.
        /// <para>Disabled, use LogInfo instead.</para> 
        /// </summary>
        /// <param name="component">Component that reported the error.</param>
        /// <param name="msg">Message of the warning.</param>
        [OperationBehavior]
        public void LogDebug(string component, string msg)
        {
        }

        /// <summary>
        /// Property used to customize the original output messages.
        /// </summary>
        public bool UseOriginalFormat
        {
            // Reads and writes the output logger's setting only; the error list logger keeps the
            // false value set in InitializeComponent.
            get
            {
                return m_outputLogger.UseOriginalFormat;
            }
            set
            {
                m_outputLogger.UseOriginalFormat = value;
            }
        }

        /// <summary>
        /// Read on each LogCompilationResult call, so a caller can change it beforehand to label
        /// later results under another component name.
        /// </summary>
        public string CompilationResultComponentName { get; set; }

        /// <summary>
        /// Logs the compilation result.
        /// </summary>
        /// <param name="result">Compilation result.</param>
        [OperationBehavior]
        public void LogCompilationResult(ICACompilationResult result)
        {
            // The error list logger starts hidden in InitializeComponent, so it is made visible
            // before its first entry is added.
            ShowCompilationResults();

            string errorListBlockInformation;
            if (result.Block != null)
            {
                // For example, with the default name, an atomic block numbered 12 and named Main
                // gives "Program Editor Block 12 (Main)". A non-atomic block gives "Program Editor
                // Block (Main)", because the number string is empty. A null block gives just
                // "Program Editor".
                int blockNumber = (result.Block is ICAAtomicBlock) ? (result.Block as ICAAtomicBlock).BlockNumber : OutputWindow.UnassignedBlockNumber;
                string blockNumberString = ((blockNumber == OutputWindow.UnassignedBlockNumber) ? "" : blockNumber.ToString() + " ");

                errorListBlockInformation = CompilationResultComponentName + " "
                                            + OutputWindow.BlockString + " "
                                            + blockNumberString + "("
                                            + result.Block.Name + ")";
            }
            else
            {
                errorListBlockInformation = CompilationResultComponentName;
            }

            // A severity other than Error, Warning or Info is logged nowhere, although the error
            // list has already been made visible.
            switch (result.Severity)
            {
                case SeverityType.Error:
                    {
                        // The output tab gets the bare component name, while the error list gets
                        // the block label built above.
                        LogError(CompilationResultComponentName, result.Message);
                        m_errorListLogger.LogError(errorListBlockInformation, result.Message);
                        break;
                    }

                case SeverityType.Warning:
                    {
                        LogWarning(CompilationResultComponentName, result.Message);
                        m_errorListLogger.LogWarning(errorListBlockInformation, result.Message);
                        break;
                    }

                case SeverityType.Info:
                    {
                        LogInfo(CompilationResultComponentName, result.Message);
                        m_errorListLogger.LogInfo(errorListBlockInformation, result.Message);
                        break;
                    }
            }
        }

        /// <summary>
        /// Clears all the compilation results.
        /// </summary>
        [OperationBehavior]
        public void ClearCompilationResults()
        {
            // Only the error list is emptied; earlier lines in the output tab remain.
            m_errorListLogger.Clear();
        }

        /// <summary>
        /// Shows the compilation results.
        /// </summary>
        [OperationBehavior]
        public void ShowCompilationResults()
        {
            // Sets the logger control's visibility only; it does not switch the selected tab to
            // the error list.
            m_errorListLogger.Visible = true;
        }
        //End ICALogger members

        #region IWindow members
        /// <summary>
        /// Window ID.
        /// </summary>
        public string Id
        {
            // Fixed identifier that does not depend on language; only the tab titles are
            // translated.
            get { return "Omron.Drives.Windows.OutputWindow"; }
        }

        /// <summary>
        /// Tab caption.
        /// </summary>
        public string Caption
        {
            get { return "Output"; }
        }

        /// <summary>
        /// Applies the language stored in the context.
        /// </summary>
        public void Initialize(IContext context)
        {
            // Expects context.Properties to be a Dictionary<string, object> holding a boxed int
            // under "Language"; any other type throws on the cast, and a missing key throws
            // KeyNotFoundException.
            Translate((int)((Dictionary<string, object>)context.Properties)["Language"]);
        }

        /// <summary>
        /// Nothing.
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Passes on the original sender, which is the error list logger, not this control.
        /// </summary>
        private void m_errorListLogger_CompilationResultSelectedChanged(object sender, CompilationResultSelectedEventArgs e)
        {
            if (CompilationResultSelectedChanged != null)
            {
                CompilationResultSelectedChanged(sender, e);
            }
        }

        /// <summary>
        /// Nothing.
        /// </summary>
        public bool Close()
        {
            // Always returns true, so this window never blocks closing.
            return true;
        }

        /// <summary>
        /// Window visibility for screenshots.
        /// </summary>
        public bool WindowVisible
        {
            get { return true; }
        }

        /// <summary>
        /// Used in case the users modifies the  language at run time.
        /// </summary>
        /// <param name="languageId">New language selected.</param>
        private void Translate(int languageId)
        {
            // Language numbers 0 to 7 map to en, fr, es, de, it, ja, ru and tr; any other number
            // falls back to English through the default case.
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en");
            switch (languageId)
            {
                case 0:
                    culture = CultureInfo.CreateSpecificCulture("en");
                    break;
                case 1:
                    culture = CultureInfo.CreateSpecificCulture("fr");
                    break;
                case 2:
                    culture = CultureInfo.CreateSpecificCulture("es");
                    break;
                case 3:
                    culture = CultureInfo.CreateSpecificCulture("de");
                    break;

                case 4:
                    culture = CultureInfo.CreateSpecificCulture("it");
                    break;
                case 5:             
                    culture = CultureInfo.CreateSpecificCulture("ja");
                    break;

                case 6:
                    culture = CultureInfo.CreateSpecificCulture("ru");
                    break;

                case 7:
                    culture = CultureInfo.CreateSpecificCulture("tr");
                    break;
                default:
                    culture = CultureInfo.CreateSpecificCulture("en");
                    break;
            }

            //Set the language to use in the formatting messages.
            m_outputLogger.Culture = culture;
            // Both loggers get the same culture, so the two tabs format messages consistently.
            m_errorListLogger.Culture = culture;

            //Set the language for the static resources.
            StringResources.Culture = culture;

            // Translate tab titles
            m_outputTabPage.Text = StringResources.OutputWindow_OutputTab;            
            // These titles are read after StringResources.Culture has been set, so they come out
            // in the new language; if the order were swapped, the old language would be used.
            m_errorListTabPage.Text = StringResources.OutputWindow_ErrorListTab;

            // Repaints so that the new tab titles show at once.
            Refresh();
        }

        /// <summary>
        /// Adjust the current window for the resources of a device that has become
        /// active.
        /// </summary>
        /// <param name="view">Active view.</param>
        public void OnActiveViewChanged(IView view)
        {
        }

        #region IViewChangedListener implementation
        /// <summary>
        /// Adjust the current window for the resources of a device that has become
        /// active.
        /// </summary>
        /// <param name="view">Active view.</param>
        public void OnActiveViewChanged(Omron.Drives.Views.IView view, bool bHasDevice)
        {      
        }
        #endregion
        #endregion

        #region ICACompilationLogger Members

        /// <summary>
        /// Raised when the error list reports a selection, and also by
        /// OnCompilationResultSelectedChanged.
        /// </summary>
        public event EventHandler<CompilationResultSelectedEventArgs> CompilationResultSelectedChanged;

        /// <summary>
        /// Raises the event with RowIndex 0 and this control as the sender.
        /// </summary>
        private void OnCompilationResultSelectedChanged()
        {
            CompilationResultSelectedEventArgs e = new CompilationResultSelectedEventArgs();
            // Always row zero, whatever is selected in the error list.
            e.RowIndex = 0;

            if (CompilationResultSelectedChanged != null)
            {
                CompilationResultSelectedChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Wired to the error list logger's Click event in InitializeComponent, and does nothing.
        /// </summary>
        private void m_errorListLogger_Click(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child controls added to Controls are disposed by the base call that follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places both tab pages, tabs at the bottom, each filled by a logger that starts with
        /// English culture, date format "G" and the same log format string. The error list logger
        /// starts hidden until ShowCompilationResults runs, and the output tab is selected first.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_outputTabPage = new TabPage();
            this.m_outputLogger = new OutputLogger();
            this.m_tabControl = new TabControl();
            this.m_errorListTabPage = new TabPage();
            this.m_errorListLogger = new ErrorListLogger();
            this.m_outputTabPage.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.m_errorListTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_outputTabPage
            // 
            this.m_outputTabPage.Controls.Add(this.m_outputLogger);
            this.m_outputTabPage.Location = new Point(4, 4);
            this.m_outputTabPage.Name = "m_outputTabPage";
            this.m_outputTabPage.Padding = new Padding(3);
            this.m_outputTabPage.Size = new Size(721, 164);
            this.m_outputTabPage.TabIndex = 0;
            this.m_outputTabPage.Text = "Output";
            this.m_outputTabPage.UseVisualStyleBackColor = true;
            // 
            // m_outputLogger
            // 
            this.m_outputLogger.Culture = new CultureInfo("en");
            this.m_outputLogger.DateFormat = "G";
            this.m_outputLogger.Dock = DockStyle.Fill;
            this.m_outputLogger.Language = 0;
            this.m_outputLogger.Location = new Point(3, 3);
            this.m_outputLogger.LogFormat = "[{0}] {1} {2} - {3}";
            this.m_outputLogger.Name = "m_outputLogger";
            this.m_outputLogger.Size = new Size(715, 158);
            this.m_outputLogger.TabIndex = 0;
            this.m_outputLogger.UseOriginalFormat = false;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Alignment = TabAlignment.Bottom;
            this.m_tabControl.Controls.Add(this.m_outputTabPage);
            this.m_tabControl.Controls.Add(this.m_errorListTabPage);
            this.m_tabControl.Dock = DockStyle.Fill;
            this.m_tabControl.Location = new Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new Size(729, 190);
            this.m_tabControl.TabIndex = 1;
            // 
            // m_errorListTabPage
            // 
            this.m_errorListTabPage.Controls.Add(this.m_errorListLogger);
            this.m_errorListTabPage.Location = new Point(4, 4);
            this.m_errorListTabPage.Name = "m_errorListTabPage";
            this.m_errorListTabPage.Padding = new Padding(3);
            this.m_errorListTabPage.Size = new Size(721, 164);
            this.m_errorListTabPage.TabIndex = 1;
            this.m_errorListTabPage.Text = "Error List";
            this.m_errorListTabPage.UseVisualStyleBackColor = true;
            // 
            // m_errorListLogger
            // 
            this.m_errorListLogger.Culture = new CultureInfo("en");
            this.m_errorListLogger.DateFormat = "G";
            this.m_errorListLogger.Dock = DockStyle.Fill;
            this.m_errorListLogger.Location = new Point(3, 3);
            this.m_errorListLogger.LogFormat = "[{0}] {1} {2} - {3}";
            this.m_errorListLogger.Name = "m_errorListLogger";
            this.m_errorListLogger.Size = new Size(715, 158);
            this.m_errorListLogger.TabIndex = 0;
            this.m_errorListLogger.UseOriginalFormat = false;
            this.m_errorListLogger.Visible = false;
            this.m_errorListLogger.Click += new EventHandler(this.m_errorListLogger_Click);
            // 
            // OutputWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tabControl);
            this.Name = "OutputWindow";
            this.Size = new Size(729, 190);
            this.m_outputTabPage.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.m_errorListTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
