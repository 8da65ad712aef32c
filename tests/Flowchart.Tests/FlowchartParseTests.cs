using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Controls.Flowchart.Elements;
using Omron.Drives.FunctionBlocks.Flowcharts;
using Xunit;

namespace Flowchart.Tests
{
    /// <summary>
    /// Parsing a flowchart with the function block flowchart parser: block numbers and errors.
    /// </summary>
    public class FlowchartParseTests
    {
        private static FlowchartEditingTests.Editor LinearProgram(out FlowchartElement[] elements)
        {
            FlowchartEditingTests.Editor editor = new FlowchartEditingTests.Editor();
            FlowchartElement start = editor.Add(Blocks.Start);
            FlowchartElement wait = editor.Add(Blocks.Wait);
            FlowchartElement end = editor.Add(Blocks.End);
            editor.Connect(start.ContinueContact, wait.InputContact);
            editor.Connect(wait.ContinueContact, end.InputContact);
            elements = new[] { start, wait, end };
            return editor;
        }

        [Fact]
        public void ParseNumbersTheBlocksInFlowOrder()
        {
            FlowchartElement[] e;
            using (FlowchartEditingTests.Editor editor = LinearProgram(out e))
            {
                BaseParser parser = new G5Parser();
                ICollection<ICACompilationResult> results = editor.Parse(parser, 1);

                Assert.Empty(results);
                Assert.Equal(new[] { 0, 1, 2 }, e.Select(x => x.BlockNumber));
                Assert.True(e[0].IsStartElement);
                Assert.Equal(0, editor.StartBlockNumber);
            }
        }

        [Fact]
        public void AnUnconnectedBlockIsAnError()
        {
            FlowchartElement[] e;
            using (FlowchartEditingTests.Editor editor = LinearProgram(out e))
            {
                FlowchartElement loose = editor.Add(Blocks.Wait);
                ICollection<ICACompilationResult> results = editor.Parse(new G5Parser(), 1);

                ICACompilationResult error = Assert.Single(results);
                Assert.Equal(SeverityType.Error, error.Severity);
                Assert.Same(loose.Block, error.Block);
                Assert.Equal(SeverityType.Error, loose.WarningLevel);
                Assert.False(e[0].IsStartElement);
            }
        }
    }
}
