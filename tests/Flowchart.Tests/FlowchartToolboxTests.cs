/*
 * Loads the Blocks descriptors into a FlowchartToolbox and builds its tabs with RefreshTabs. The
 * test then checks the tab captions in order, the seven items of the Flow tab, that a direction
 * set on the toolbox reaches its items, and that Clear leaves no tab.
 */
using System.Linq;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.Flowchart;
using Omron.Controls.Flowchart.Elements;
using Omron.Controls.Toolbox;
using Xunit;

namespace Flowchart.Tests
{
    /// <summary>
    /// The toolbox window fills the flowchart toolbox from the drive's supported functions.
    /// </summary>
    public class FlowchartToolboxTests
    {
        [Fact]
        public void SupportedFunctionsFillOneTabPerCategoryWithGroupsForStructures()
        {
            using (FlowchartToolbox toolbox = new FlowchartToolbox())
            {
                toolbox.LoadBlocks(Blocks.SupportedFunctions());
                toolbox.RefreshTabs();

                Assert.Equal(new[] { "Program", "Instructions", "Flow" }, Enumerable.Range(0, toolbox.TabCount).Select(i => toolbox[i].Caption));
                ToolBoxTab flow = toolbox.GetTab("Flow");
                object[] objects = Enumerable.Range(0, flow.ItemCount).Select(i => flow[i].Object).ToArray();

                // If and For come as a group of the whole structure and as a single block.
                Assert.Equal(7, objects.Length);
                Assert.IsAssignableFrom<Group>(objects[0]);
                Assert.Equal(3, ((Group)objects[0]).Elements.OfType<FlowchartElement>().Count());
                Assert.IsType<IfsElement>(objects[1]);
                Assert.IsAssignableFrom<Group>(objects[4]);
                Assert.IsType<HexagonStatement>(objects[5]);
                Assert.IsType<NextElement>(objects[6]);

                toolbox.DiagramFlow = FlowchartDirection.LeftToRight;
                // The direction set on the toolbox reaches an item object that was already loaded.
                Assert.Equal(FlowchartDirection.LeftToRight, ((FlowchartElement)objects[6]).DiagramFlow);

                toolbox.Clear();
                Assert.Equal(0, toolbox.TabCount);
            }
        }
    }
}
