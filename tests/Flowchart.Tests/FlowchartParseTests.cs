using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Controls.Flowchart.Elements;
using Omron.Drives.Catalog;
using Omron.Drives.Core;
using Omron.Drives.FunctionBlocks.Flowcharts;
using Xunit;

namespace Flowchart.Tests
{
    /// <summary>
    /// Parsing a flowchart of the catalog's MX2 with the flowchart parser its function manager
    /// picks (the EzSQ parser): block numbers and errors.
    /// </summary>
    public class FlowchartParseTests : IDisposable
    {
        private readonly CatalogManager catalog;
        private readonly ICAFunctionManager manager;

        public FlowchartParseTests()
        {
            // The function manager reads the entry assembly's name; the test domain has none until an assembly runs in it.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(FlowchartParseTests).Assembly.Location);
            }

            catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
            catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
            catalog.Open();
            catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
            catalog.GetDevices();
            DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
            factory.CatalogManager = catalog;
            factory.Database = catalog.Database;
            factory.CurrentLanguage = catalog.CurrentLanguage;
            factory.CurrentZone = catalog.CurrentZone;
            factory.CurrentApplication = catalog.CurrentApplication;
            factory.CurrentProviderType = DataProviderType.SQLite;
            factory.Logger = new Omron.Drives.Core.TraceLogger();
            factory.InitializeDriveRules = false;
            manager = factory.Create(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), null, null).FunctionManager;
        }

        private static void Main()
        {
        }

        public void Dispose()
        {
            catalog.Close();
        }

        /// <summary>
        /// The MX2's entry, wait and end blocks around a condition with a wait on each branch (the
        /// catalog has no condition block for the MX2, so If, Else and EndIf are the test's own).
        /// </summary>
        private FlowchartEditingTests.Editor EntryToExitProgram()
        {
            FlowchartEditingTests.Editor editor = new FlowchartEditingTests.Editor();
            editor.AddBlockDescriptorRange(manager.SupportedFunctions);
            return FlowchartEditingTests.BuildProgram(editor, Block("entry"), Block("wait"), Block("end"));
        }

        private ICABlockDescriptor Block(string code)
        {
            return manager.SupportedFunctions.Single(f => f.Index == code);
        }

        [Fact]
        public void TheMX2sParserNumbersTheBlocksFromEntryToExit()
        {
            using (FlowchartEditingTests.Editor editor = EntryToExitProgram())
            {
                Assert.IsType<EzSQParser>(manager.FlowchartParser);
                ICollection<ICACompilationResult> results = editor.Parse(manager.FlowchartParser, 1);

                Assert.Empty(results);
                FlowchartElement[] e = editor.Elements.OfType<FlowchartElement>().ToArray();
                // The true branch is numbered first, then Else and its branch, then the join.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, e.Select(x => x.BlockNumber));
                Assert.Equal(new[] { true, false, false, false, false, false, false, false }, e.Select(x => x.IsStartElement));
                Assert.Equal(0, editor.StartBlockNumber);
            }
        }

        [Fact]
        public void AnUnconnectedBlockIsAnError()
        {
            using (FlowchartEditingTests.Editor editor = EntryToExitProgram())
            {
                FlowchartElement entry = editor.Elements.OfType<FlowchartElement>().First();
                FlowchartElement loose = editor.Add(Block("wait"));
                ICollection<ICACompilationResult> results = editor.Parse(manager.FlowchartParser, 1);

                // The chart has two beginnings: the entry and the loose block.
                Assert.Equal(new[] { entry.Block, loose.Block }, results.Select(r => r.Block));
                Assert.All(results, r => Assert.Equal(SeverityType.Error, r.Severity));
                Assert.Equal(SeverityType.Error, loose.WarningLevel);
                Assert.False(entry.IsStartElement);
            }
        }
    }
}
