using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Omron.Controls;
using Xunit;

namespace Controls.Tests
{
    /// <summary>
    /// The loggers of the output window: the error list of compilation results and a chain that
    /// hands each message on to a log file.
    /// </summary>
    public class LoggerTests
    {
        /// <summary>
        /// The first toolbar button counts errors and the second warnings, and each label starts
        /// with its count and a space.
        /// </summary>
        [Fact]
        public void ErrorListCountsEachLevelAndItsButtonHidesThatLevel()
        {
            using (ErrorListLogger logger = new ErrorListLogger())
            {
                DataGridView grid = logger.Controls.OfType<DataGridView>().Single();
                ToolStripItem[] buttons = logger.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripButton>().ToArray();

                logger.LogError("Line 3", "Unknown label");
                logger.LogWarning("Line 5", "Unused variable");
                logger.LogWarning("Line 7", "Unused variable");
                logger.LogInfo("Compiler", "Done");

                Assert.Equal(4, grid.Rows.Count);
                Assert.StartsWith("1 ", buttons[0].Text);
                Assert.StartsWith("2 ", buttons[1].Text);
                // Cell 4 of a row holds the message text.
                Assert.Equal("Unknown label", grid.Rows[0].Cells[4].Value);

                // The warnings button hides the warnings already listed and those logged later.
                buttons[1].PerformClick();
                logger.LogWarning("Line 9", "Unused variable");
                // Rows stay in logging order: the error, two warnings, the info, then the warning
                // logged after the click.
                Assert.Equal(new[] { true, false, false, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible).ToArray());

                // Clear empties the list and sets the counts back to zero.
                logger.Clear();
                Assert.Equal(0, grid.Rows.Count);
                Assert.StartsWith("0 ", buttons[0].Text);
            }
        }

        [Fact]
        public void ChainHandsEachMessageToTheFileLogger()
        {
            string path = Path.GetTempFileName();
            try
            {
                FileLogger file = new FileLogger { FileName = path, DateFormat = "yyyy" };
                ChainLogger chain = new ChainLogger();
                chain.Loggers.Add(file);

                chain.LogInfo("Drive", "Connected");
                chain.LogError("Drive", "Timeout", new TimeoutException());
                chain.LogDebug("Drive", "Frame sent");

                string[] lines = ReadShared(path);
                // The error takes three lines (its message, "STACKTRACE:" and one more line), so
                // three messages give 1 + 3 + 1 = 5 lines. The debug message is written too.
                Assert.Equal(5, lines.Length);
                Assert.EndsWith(" Drive - Connected", lines[0]);
                Assert.StartsWith("[" + DateTime.Now.Year + "] ", lines[1]);
                Assert.EndsWith(" Drive - Timeout", lines[1]);
                Assert.Equal("STACKTRACE:", lines[2]);
                Assert.EndsWith(" Drive - Frame sent", lines[4]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>The file logger keeps its file open, so it is read with sharing.</summary>
        private static string[] ReadShared(string path)
        {
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // TrimEnd drops the last line break, so Split leaves no empty last entry.
                return reader.ReadToEnd().TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            }
        }
    }
}
