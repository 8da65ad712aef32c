using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Omron.Common.DataModel;

namespace Omron.Controls
{
    /// <summary>
    /// The output tab's logger: each message is added as one line of a read-only text box, laid out
    /// by LogFormat (time, level, component, message, cause) with the date in DateFormat and Culture.
    /// </summary>
    public class OutputLogger : UserControl, ICALogger
    {
        private String logFormat = "[{0}] {1} {2} - {3}";
        private String dateFormat = "g";
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private TextBox outputTextBox;

        //Constructor
        public OutputLogger()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Message format
        /// </summary>
        public String LogFormat
        {
            get
            {
                return logFormat;
            }
            set
            {
                logFormat = value;
            }
        }

        /// <summary>
        /// Date format for log messages
        /// </summary>
        public String DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
            }
        }

        /// <summary>
        /// Flag indicating whether messages are written as given (true) or laid out by LogFormat (false)
        /// </summary>
        public Boolean UseOriginalFormat { get; set; }

        /// <summary>
        /// Language index of the host
        /// </summary>
        public int Language { get; set; }

        /// <summary>
        /// Culture the dates are written in
        /// </summary>
        [Category("Appearance"), Description("Language of the Component")]
        public CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value ?? CultureInfo.CurrentCulture;
            }
        }

        #region ICALogger Members

        /// <summary>
        /// Debug messages are dropped, as in the error list.
        /// </summary>
        public void LogDebug(string component, string msg)
        {
        }

        public void LogError(string component, string msg, Exception cause)
        {
            Log(Level.Error, component, msg, cause);
        }

        public void LogError(string component, string msg)
        {
            Log(Level.Error, component, msg, null);
        }

        public void LogInfo(string component, string msg)
        {
            Log(Level.Info, component, msg, null);
        }

        public void LogWarning(string component, string msg)
        {
            Log(Level.Warning, component, msg, null);
        }

        #endregion

        private void Log(Level level, string component, string msg, Exception ex)
        {
            // Loggers are called from the communication threads too; the text box is written on
            // its own thread.
            if (InvokeRequired)
            {
                Invoke(new Action<Level, string, string, Exception>(Log), level, component, msg, ex);
                return;
            }

            string line = msg;
            if (!UseOriginalFormat)
            {
                string time = DateTime.Now.ToString(dateFormat, culture);
                line = String.Format(culture, logFormat, time, level, component, msg, ex);
            }

            outputTextBox.AppendText(line + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.outputTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // outputTextBox
            // 
            this.outputTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.outputTextBox.Dock = DockStyle.Fill;
            this.outputTextBox.Multiline = true;
            this.outputTextBox.Name = "m_outputTextBox";
            this.outputTextBox.ReadOnly = true;
            this.outputTextBox.ScrollBars = ScrollBars.Both;
            this.outputTextBox.WordWrap = false;
            // 
            // OutputLogger
            // 
            this.Controls.Add(this.outputTextBox);
            this.Name = "OutputLogger";
            this.Size = new System.Drawing.Size(619, 244);
            this.ResumeLayout(false);
        }
    }
}
