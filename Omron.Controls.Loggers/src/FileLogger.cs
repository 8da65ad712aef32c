/*
 * Appends timestamped, formatted lines to a text file and flushes after each entry. The file is
 * opened on first write, and that open writer is reused, so changing FileName afterwards has no
 * effect.
 */
namespace Omron.Controls
{
    using System.IO;
    using Omron.Common.DataModel;

    public class FileLogger : BaseLogger
    { 
        public FileLogger()
        {
        }

        private string fileName = "log.txt";
        private string logFormat = "[{0}] {1} {2} - {3}";
        private string dateFormat = "g";
        private TextWriter output;

        public string LogFormat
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

        public string DateFormat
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

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        private TextWriter Output
        {
            get
            {
                if (output == null)
                {
                    // File.AppendText creates the file if it is absent and keeps its existing
                    // content.
                    output = File.AppendText(FileName);
                }

                return output;
            }
        }

        protected override void Log(Level level, string component, string msg, System.Exception ex)
        {
            System.DateTime now = System.DateTime.Now;
            string time = now.ToString(dateFormat);

            // The placeholders are {0} time, {1} level, {2} component, {3} message and {4}
            // exception. The default format omits {4}, giving "[time] ERROR Net - lost link".
            string fullMessage = string.Format(logFormat, time, level, component, msg, ex);

            Output.WriteLine(fullMessage);

            if (ex != null)
            {
                Output.WriteLine("STACKTRACE:");
                Output.WriteLine(ex.StackTrace);
            }

            Output.Flush();
        }
    }
}
