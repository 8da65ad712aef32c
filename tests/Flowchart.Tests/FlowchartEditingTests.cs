/*
 * Exercises FlowchartEditor through a small subclass that exposes its element list and its canvas,
 * and adds blocks and arrows the way the canvas takes them. BuildProgram wires a fixed eight-block
 * program with an If and an Else. The tests then auto-arrange it, undo and redo the arrangement,
 * write it to XML and read it into a second editor, copy a block with a half-selected arrow, and
 * add a block whose descriptor the editor never registered. FlowchartParseTests reuses Editor and
 * BuildProgram with its own descriptors.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.Flowchart;
using Omron.Controls.Flowchart.Elements;
using Xunit;

namespace Flowchart.Tests
{
    /// <summary>
    /// Building a flowchart in FlowchartEditor, connecting it, arranging it and saving it.
    /// </summary>
    public class FlowchartEditingTests
    {
        internal sealed class Editor : FlowchartEditor
        {
            public Editor()
            {
                Size = new Size(800, 600);
                // CreateControl creates the window handle even though the editor sits on no form,
                // before any element is added.
                CreateControl();
                // Only registered descriptors are accepted: the last test adds an unregistered one
                // and finds the editor still empty.
                AddBlockDescriptorRange(Blocks.SupportedFunctions());
            }

            public List<IDiagramElement> Elements
            {
                // ToList returns a new list on each call, so a list taken before an edit keeps the
                // members it had then.
                get { return ElementManager.Elements.ToList(); }
            }

            /// <summary>The canvas, which adds elements as a drop from the toolbox does.</summary>
            public DiagramEditorView View
            {
                // Reaches the canvas through the first child, cast to SplitContainer, and then the
                // first control of its second panel; any other layout makes the casts throw.
                get { return (DiagramEditorView)((SplitContainer)Controls[0]).Panel2.Controls[0]; }
            }

            public FlowchartElement Add(ICABlockDescriptor descriptor)
            {
                // The element is created whatever the descriptor, and it is returned even when the
                // view refuses it, so only Elements shows whether it was added.
                FlowchartElement element = FlowchartElementFactory.CreateFlowchartElement(descriptor);
                View.AddElements(new List<IDiagramElement> { element });
                return element;
            }

            public void Connect(FlowchartContact from, FlowchartContact to)
            {
                // MakeConnection gives a connector element, which the view adds like a block, so
                // arrows are counted in Elements.
                View.AddElements(new List<IDiagramElement> { from.MakeConnection(to) });
            }
        }

        /// <summary>
        /// A start, a statement, a condition with a statement on each branch, the join of the
        /// branches and the end: start, statement, If, statement, Else, statement, EndIf, end.
        /// </summary>
        internal static Editor BuildProgram(Editor editor, ICABlockDescriptor begin, ICABlockDescriptor statement, ICABlockDescriptor finish)
        {
            // The order of adding sets the indexes the tests use: 0 start, 1 statement, 2 If, 3
            // true-branch statement, 4 Else, 5 false-branch statement, 6 EndIf, 7 end.
            FlowchartElement start = editor.Add(begin);
            FlowchartElement wait = editor.Add(statement);
            FlowchartElement test = editor.Add(Blocks.If);
            FlowchartElement whenTrue = editor.Add(statement);
            FlowchartElement otherwise = editor.Add(Blocks.Else);
            FlowchartElement whenFalse = editor.Add(statement);
            FlowchartElement join = editor.Add(Blocks.EndIf);
            FlowchartElement end = editor.Add(finish);
            editor.Connect(start.ContinueContact, wait.InputContact);
            editor.Connect(wait.ContinueContact, test.InputContact);
            // The If's branch contact leads to the true branch and its continue contact leads to
            // Else; both branches end on the EndIf's input, which therefore takes two arrows.
            editor.Connect(test.BranchContact, whenTrue.InputContact);
            editor.Connect(whenTrue.ContinueContact, join.InputContact);
            editor.Connect(test.ContinueContact, otherwise.InputContact);
            editor.Connect(otherwise.ContinueContact, whenFalse.InputContact);
            editor.Connect(whenFalse.ContinueContact, join.InputContact);
            editor.Connect(join.ContinueContact, end.InputContact);
            return editor;
        }

        private static Point[] Locations(Editor editor)
        {
            // Connectors are left out, and the blocks keep the order of Elements, so two calls can
            // be compared position by position.
            return editor.Elements.OfType<FlowchartElement>().Select(e => e.Location).ToArray();
        }

        [Fact]
        public void BuildConnectArrangeUndoAndXmlRoundTrip()
        {
            using (Editor editor = BuildProgram(new Editor(), Blocks.Start, Blocks.Wait, Blocks.End))
            {
                FlowchartElement[] e = editor.Elements.OfType<FlowchartElement>().ToArray();
                e[0].Label = "Start";
                // The label and the wait's first argument are changed before saving, so the XML
                // round trip can show that they were kept.
                e[1].Block.Arguments.First().CurrentValue = 250;
                Assert.Equal(8, editor.Elements.OfType<FlowchartElement>().Count());
                Assert.Equal(8, editor.Elements.OfType<IDiagramConnector>().Count());
                Assert.True(editor.Invariant(), "invariant");

                Point[] before = Locations(editor);
                // ExecuteCmd returns whether the command ran; the NotEqual below needs only one
                // block to have moved.
                Assert.True(editor.ExecuteCmd(DiagramCommands.AutoArrange));
                Point[] arranged = Locations(editor);
                Assert.NotEqual(before, arranged);

                // Top to bottom: each block of the main line sits below the one before it, and the
                // true branch goes to the right of the condition.
                Assert.True(e[1].Location.Y > e[0].Location.Y);
                Assert.True(e[2].Location.Y > e[1].Location.Y);
                Assert.True(e[4].Location.Y > e[2].Location.Y);
                // Else stays under the If, so the true-branch statement must lie to its right.
                Assert.True(e[3].Location.X > e[4].Location.X);
                Assert.True(e[7].Location.Y > e[6].Location.Y);

                // Undo must bring back every location in one step, and Redo must restore the whole
                // arrangement.
                editor.ExecuteCmd(StandardCommands.Undo);
                Assert.Equal(before, Locations(editor));
                editor.ExecuteCmd(StandardCommands.Redo);
                Assert.Equal(arranged, Locations(editor));

                StringWriter text = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(text))
                {
                    // The test writes its own Flowchart wrapper around WriteXml; MoveToContent
                    // below puts the reader on that wrapper before ReadXml.
                    writer.WriteStartElement("Flowchart");
                    editor.WriteXml(writer);
                    writer.WriteEndElement();
                }

                using (Editor loaded = new Editor())
                using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
                {
                    reader.MoveToContent();
                    loaded.ReadXml(reader);
                    FlowchartElement[] l = loaded.Elements.OfType<FlowchartElement>().ToArray();
                    Assert.Equal(e.Select(x => x.GetType()), l.Select(x => x.GetType()));
                    Assert.Equal(e.Select(x => x.Caption), l.Select(x => x.Caption));
                    // The loaded blocks stand where auto-arrange put them, not where they were
                    // first added.
                    Assert.Equal(arranged, l.Select(x => x.Location).ToArray());
                    Assert.Equal("Start", l[0].Label);
                    Assert.Equal(250, l[1].Block.Arguments.First().CurrentValue);
                    // The loaded wait refers to the very Blocks.Wait object the new editor
                    // registered, not to a copy.
                    Assert.Same(Blocks.Wait, l[1].Descriptor);
                    Assert.Equal(8, loaded.Elements.OfType<IDiagramConnector>().Count());
                    // The If's branch list holds only the true-branch statement, so the branch
                    // link survived the file.
                    Assert.Same(l[3], l[2].BranchElements.Single());
                    Assert.True(loaded.Invariant());
                }
            }
        }

        [Fact]
        public void DroppingABlockWithItsArrowButNotTheArrowsTargetLeavesTheTargetAlone()
        {
            using (Editor editor = new Editor())
            {
                FlowchartElement start = editor.Add(Blocks.Start);
                FlowchartElement wait = editor.Add(Blocks.Wait);
                editor.Connect(start.ContinueContact, wait.InputContact);
                IDiagramElement arrow = editor.Elements.Single(e => e is IDiagramConnector);

                editor.View.DropElements(new List<IDiagramElement> { start, arrow }, new Point(400, 300));

                // The copy of the block comes without an arrow, as only one end of it was copied.
                Assert.Equal(4, editor.Elements.Count);
                // Four elements means start, wait, the arrow and the copy of start; wait's input
                // still has only the original arrow.
                Assert.Single(wait.InputContact.Connectors);
            }
        }

        [Fact]
        public void BlockOfAFunctionTheDriveDoesNotSupportIsRefused()
        {
            using (Editor editor = new Editor())
            {
                Descriptor unknown = new Descriptor("99", "Unknown", BlockType.Instruction, "Instructions");
                editor.Add(unknown);
                Assert.Empty(editor.Elements);
                Assert.True(editor.IsEmpty);
            }
        }
    }
}
