/*
 * Builds flowchart elements from FlowchartBlocks numbered in order, as a program unit's blocks
 * arrive, puts them in an ElementManager and lets EzSQFlowchartConnector draw the arrows between
 * them. A second test checks that a call element takes its destination from the block's argument.
 */
using System.Linq;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.Flowchart;
using Omron.Controls.Flowchart.Elements;
using Xunit;

namespace Flowchart.Tests
{
    /// <summary>
    /// Elements made from the blocks of a program unit and connected by the EzSQ connector, as a
    /// program read from the drive or written as text is shown as a flowchart.
    /// </summary>
    public class ProgramUnitTests
    {
        private static FlowchartElement Element(ICABlockDescriptor descriptor, int blockNumber)
        {
            // The block number is set on the block before the element is made from it.
            FlowchartBlock block = new FlowchartBlock(descriptor);
            block.BlockNumber = blockNumber;
            return FlowchartElementFactory.CreateFlowchartElement(block);
        }

        [Fact]
        public void AProgramThatEndsWithAGotoIsConnected()
        {
            // A jump block of type LblBranch is the last block, so nothing follows it.
            Descriptor jump = new Descriptor("9", "Goto", BlockType.LblBranch, "Flow");
            FlowchartElement start = Element(Blocks.Start, 0);
            FlowchartElement wait = Element(Blocks.Wait, 1);
            FlowchartElement last = Element(jump, 2);
            ElementManager manager = new ElementManager();
            manager.AddElement(start);
            manager.AddElement(wait);
            manager.AddElement(last);

            // Connect takes the manager and the elements in block order; each of the first two
            // blocks gets exactly one arrow, to the next block's input.
            new EzSQFlowchartConnector().Connect(manager, new[] { start, wait, last });

            Assert.Same(wait.InputContact, start.ContinueContact.Connectors.Single().ToContact);
            Assert.Same(last.InputContact, wait.ContinueContact.Connectors.Single().ToContact);
        }

        [Fact]
        public void ACallBlockOfAProgramKeepsItsDestination()
        {
            Descriptor call = new Descriptor("10", "Call", BlockType.Call, "Flow", new ArgumentDescriptor("10.1", "Destination", BlockArgumentType.DESTINATION_NO));
            FlowchartBlock block = new FlowchartBlock(call);
            block.Argument("10.1").CurrentValue = 3;

            // The element reads its Destination from argument "10.1", set to 3 above, and leaves
            // the argument's value as it was.
            CallElement element = (CallElement)FlowchartElementFactory.CreateFlowchartElement(block);

            Assert.Equal(3, element.Destination);
            Assert.Equal(3, block.Argument("10.1").CurrentValue);
        }
    }
}
