using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using log4net;
using log4net.Config;
using log4net.Appender;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// The enumerator LogLevel. Defines what type of loggin should be performed:
    /// 1. Info - Posted to the log file and otuput window along with warnings and errors
    /// 2. Warning - Posted to the log file and output window along with errors
    /// 3. Error - Posted to the log file and output window
    /// </summary>
    public enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
        Fatal = 4,
    }

    /// <summary>
    /// This class is a wrapper around log4net.
    /// It has the following functionality present:
    /// 
    /// 1.  Log Write - Writes to the trace file in the temporary folder.
    /// 2.  EnterRuleIndent - This is used to group traces w.r.t rule enter and leave
    /// 3.  LeaveRuleIndent - SAME AS ABOVE
    /// </summary>
    public class LogforNet
    {
        /// <summary>
        /// Instance of LogforNet
        /// </summary>
        private static LogforNet instance;

        /// <summary>
        /// Enter leave indentation level
        /// </summary>
        private int indentLevel;

        private const string Indent = "\t";

        /// <summary>
        /// Instance of logger from the open engsource file log4net.dll
        /// </summary>
        private ILog logger ;
   
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static LogforNet Instance
        {
            // The instance is created and configured on first access, with no locking.
            get
            {
                if (instance == null)
                {
                    instance = new LogforNet();
                    // The calling assembly's location is passed only so that args is non-empty;
                    // Configure does not read its value.
                    string folder = Assembly.GetCallingAssembly().CodeBase.Replace("file:///", "");
                    instance.Configure(new object[] { folder });
                }
                return instance;
            }

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogforNet"/> class.
        /// </summary>
        protected LogforNet()
        {
        }

        /// <summary>
        /// Configures the specified args.
        /// </summary>
        /// <param name="args">The args.</param>
        private void Configure(object[] args)
        {
            // Configuration is loaded from an embedded resource, so the resource name must match
            // the assembly's default namespace and folder path.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Omron.Drives.BaseClasses.Log4Net.Log4Net.xml");
            XmlConfigurator.Configure(stream);           
            if (args != null && args.Length > 0)
            {
                string filename = string.Empty;
                // RollingFileAppender derives from FileAppender, so the cast to FileAppender holds
                // for both matches.
                foreach (IAppender appender in LogManager.GetRepository().GetAppenders().Where(appender => appender is RollingFileAppender || appender is FileAppender))
                {
                    FileAppender fileAppender = (FileAppender)appender;
                    filename = fileAppender.File;
                    // Every file appender is redirected to a fixed trace file under the user's
                    // temp folder; ActivateOptions must follow for the new path to take effect.
                    fileAppender.File = Path.GetTempPath() + @"cxdbl-trace\Trace.txt";
                    fileAppender.ActivateOptions();
                    // The file named in the embedded configuration is deleted after the appender
                    // moves away from it.
                    if (File.Exists(filename)) { File.Delete(filename); };
                }
            }
            logger = LogManager.GetLogger(typeof(LogforNet));
        }

        /// <summary>
        /// Logs the specified time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="level">The level.</param>
        /// <param name="message">The message.</param>
        /// <param name="ex">The ex.</param>
        public void Log(DateTime time, LogLevel level, string message, Exception ex)
        {
            // Each level is written only when log4net has that level enabled; unknown values are
            // ignored.
            switch (level)
            {
                case LogLevel.Debug :
                    if (logger.IsDebugEnabled)
                        logger.Debug(message, ex);
                    break;
                case LogLevel.Error :
                    if (logger.IsErrorEnabled)
                        logger.Error(message,ex);
                    break;
                case LogLevel.Info  :
                    if (logger.IsInfoEnabled)
                        logger.Info(message,ex);
                    break;
                case LogLevel.Warning :
                    if (logger.IsWarnEnabled)
                        logger.Warn(message,ex);
                    break;
                case LogLevel.Fatal :
                    if (logger.IsFatalEnabled)
                        logger.Fatal(message,ex);
                    break;
                default :
                    return;
            }
        }

        /// <summary>
        /// Enters the rule indent.
        /// </summary>
        /// <returns></returns>
        public string EnterRuleIndent()
        {
            // Returns indentation for the new level; one tab fewer than the level, so the first
            // enter returns an empty string.
            string returnVal = string.Empty;
            indentLevel++;
            for (int i = 0; i < indentLevel-1; i++)
            {
                returnVal += Indent;
            }
            return returnVal;
        }

        /// <summary>
        /// Leaves the rule indent.
        /// </summary>
        /// <returns></returns>
        public string LeaveRuleIndent()
        {
            // Returns the current level's indentation before decrementing, so it matches the
            // string from the paired EnterRuleIndent. At level zero it returns an empty string and
            // the level stays at zero.
            string returnVal = string.Empty;
            if (indentLevel > 0)
            {
                for (int i = 0; i < indentLevel - 1; i++)
                {
                    returnVal += Indent;
                }
                indentLevel--;
            }
            return returnVal;
        }

        /// <summary>
        /// Assigns the rule indent.
        /// </summary>
        /// <returns></returns>
        public string AssignRuleIndent()
        {
            // Indentation for the current level without changing it; empty at levels zero and one.
            string returnVal = string.Empty;
            for (int i = 0; i < indentLevel-1; i++)
            {
                returnVal += Indent;
            }
            return returnVal;
        }
    }
}
