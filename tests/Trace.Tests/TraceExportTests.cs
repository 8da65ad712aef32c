// The trace save and export job's error path (TraceRunTests exports a run of the drive): a file
// that cannot be written is reported, and the user settings file is checked against the schema
// the control loads. A small manager holds the capture that a data trace run leaves behind.
namespace Trace.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows.Threading;
    using System.Xml;
    using Omron.Common.DataModel;
    using Omron.Controls.DataTrace;
    using Omron.Drives.BaseClasses;
    using Xunit;

    public class TraceExportTests
    {
        [Fact]
        public void ExportToCsvReportsAnUnwritableFile()
        {
            // A capture with one plotted point, so the export has data to write and can fail only
            // on the target path.
            var manager = new CapturedTrace();
            manager.AddPlot("Pn100", "Speed", "r/min").AddPoint(0.0, 1.0);
            var controller = new DataTraceController(manager, Dispatcher.CurrentDispatcher);

            // The folder named by a fresh GUID under the temp path is never created here, so the
            // file cannot be written; the test expects false from the export rather than an
            // exception.
            Assert.False(controller.ExportToCsv(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "trace.csv")));
        }

        [Fact]
        public void SettingsSchemaAcceptsSavedSettingsAndRefusesOthers()
        {
            // Settings as the control saves them, with its trace, cursor and graph colour
            // sections.
            const string Saved = "<config><TRACES><trace id=\"0\"><color>Red</color><lineStyle>1</lineStyle>"
                + "<pointStyle>0</pointStyle><width>1</width></trace></TRACES><CURSORS><cursor id=\"1\"><color>#FF0000</color>"
                + "<lineStyle>1</lineStyle><pointStyle>2</pointStyle><width>1</width></cursor></CURSORS><GRAPH_COLORS>"
                + "<Background><color>Black</color></Background><Foreground><color>White</color></Foreground>"
                + "<HorizontalGrid><color>Gray</color></HorizontalGrid><VerticalGrid><color>Gray</color></VerticalGrid>"
                + "</GRAPH_COLORS></config>";

            Assert.True(Validates(Saved));
            // Only the trace width text changes, so the rejection comes from that value alone.
            Assert.False(Validates(Saved.Replace("<width>1</width></trace>", "<width>wide</width></trace>")));
        }

        /// <summary>
        /// Checks XML against the schema stream from UtilityFunctions and returns false if any
        /// validation event is raised.
        /// </summary>
        private static bool Validates(string xml)
        {
            using (var schemaStream = UtilityFunctions.ConfigFileValidator)
            {
                Assert.NotNull(schemaStream);
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                settings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(schemaStream, null));
                var valid = true;
                // With a handler attached, validation errors come here instead of being thrown, so
                // the result is a flag and not an exception.
                settings.ValidationEventHandler += (s, e) => valid = false;
                using (var reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    // Validation runs as the reader advances, so every node must be read even
                    // though none is used.
                    while (reader.Read())
                    {
                    }
                }

                return valid;
            }
        }
    }
}
