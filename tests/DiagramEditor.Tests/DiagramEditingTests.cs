/*
 * Drives a DiagramEditorControl subclass through ExecuteCmd to test align, equal spacing,
 * concatenation, locking, undo and redo, and XML save and load. Editor gives the control a size
 * and creates it, so its view canvas exists before use. EditorWith drops each box separately, so
 * every drop is its own undo step. Xs reads the X positions in the order the element manager holds
 * them, which the expected arrays match to drop order. Further tests cover loading under a culture
 * whose list separator is not a comma, and a copied DiagramSettings surviving finalization of its
 * source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.CommonGraphicElements;
using Omron.Controls.DiagramEditor.Interfaces;
using Xunit;

namespace DiagramEditor.Tests
{
    /// <summary>
    /// Editing a diagram through DiagramEditorControl.ExecuteCmd, as the flowchart editor's
    /// toolbar and menus do.
    /// </summary>
    public class DiagramEditingTests
    {
        /// <summary>
        /// The subclass gives tests the canvas, a snapshot of the elements and a wrapper that puts
        /// direct element edits into one undo transaction.
        /// </summary>
        private sealed class Editor : DiagramEditorControl
        {
            public Editor()
            {
                // CreateControl builds the control and its children without a form, so View can be
                // read and elements dropped straight after construction.
                Size = new Size(600, 400);
                CreateControl();
            }

            /// <summary>The canvas that receives the commands: the one that had focus last.</summary>
            public DiagramEditorView View
            {
                // This reaches into the control's own layout: first child SplitContainer, Panel2,
                // first control. The casts throw if that layout differs.
                get { return (DiagramEditorView)((SplitContainer)Controls[0]).Panel2.Controls[0]; }
            }

            public List<IDiagramElement> Elements
            {
                // ToList takes a copy, so indexes used by a test stay fixed while commands move or
                // add elements.
                get { return ElementManager.Elements.ToList(); }
            }

            /// <summary>
            /// Direct calls such as Resize go around ExecuteCmd. Wrapping them in
            /// Start/EndUndoRedoTransaction records them as one step that a single Undo reverses.
            /// </summary>
            public void InOneTransaction(Action action)
            {
                UndoRedoManager.StartUndoRedoTransaction();
                action();
                UndoRedoManager.EndUndoRedoTransaction();
            }
        }

        /// <summary>
        /// Every box is 30 high; only position, width and caption vary.
        /// </summary>
        private static RectangleGraphicElement Box(int x, int y, int width, string caption)
        {
            RectangleGraphicElement box = new RectangleGraphicElement();
            box.Location = new Point(x, y);
            box.Size = new Size(width, 30);
            box.Caption = caption;
            return box;
        }

        /// <summary>Drops each element on its own, as the toolbox does, at its location.</summary>
        private static Editor EditorWith(params RectangleGraphicElement[] boxes)
        {
            Editor editor = new Editor();
            foreach (RectangleGraphicElement box in boxes)
            {
                // Dropping one box at a time makes each drop a separate undo step, as
                // UndoOfTheDropRemovesTheElement needs.
                editor.View.DropElements(new List<IDiagramElement> { box }, box.Location);
            }
            return editor;
        }

        private static int[] Xs(Editor editor)
        {
            return editor.Elements.Select(e => e.Location.X).ToArray();
        }

        [Fact]
        public void AlignUndoRedoAndXmlRoundTrip()
        {
            using (Editor editor = EditorWith(Box(10, 10, 40, "A"), Box(80, 60, 40, "B"), Box(150, 120, 40, "C")))
            {
                Assert.Equal(3, editor.Elements.Count);
                // SelectAll must come first: CanAlign reports whether the current selection can be
                // aligned.
                Assert.True(editor.ExecuteCmd(StandardCommands.SelectAll));
                Assert.True(editor.ExecuteCmd(DiagramCommands.CanAlign));

                // AlignLeft moves every selected box to the leftmost X: 10, 80, 150 become 10, 10,
                // 10.
                Assert.True(editor.ExecuteCmd(StandardCommands.AlignLeft));
                Assert.Equal(new[] { 10, 10, 10 }, Xs(editor));

                Assert.True(editor.ExecuteCmd(DiagramCommands.CanUndo));
                // Undo restores 10, 80, 150, Redo reapplies the alignment, and Modified stays true
                // after it.
                editor.ExecuteCmd(StandardCommands.Undo);
                Assert.Equal(new[] { 10, 80, 150 }, Xs(editor));

                editor.ExecuteCmd(StandardCommands.Redo);
                Assert.Equal(new[] { 10, 10, 10 }, Xs(editor));
                Assert.True(editor.Modified);

                StringWriter text = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(text))
                {
                    // The wrapping Editor element gives the written XML a single root.
                    // MoveToContent on reading puts the reader on that element before ReadXml.
                    writer.WriteStartElement("Editor");
                    editor.WriteXml(writer);
                    writer.WriteEndElement();
                }

                using (Editor loaded = new Editor())
                using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
                {
                    reader.MoveToContent();
                    loaded.ReadXml(reader);
                    // Loading keeps both the order of elements, by caption, and their aligned
                    // locations.
                    Assert.Equal(new[] { "A", "B", "C" }, loaded.Elements.Select(e => e.Caption).ToArray());
                    Assert.Equal(editor.Elements.Select(e => e.Location).ToArray(), loaded.Elements.Select(e => e.Location).ToArray());
                }
            }
        }

        [Fact]
        public void CustomColourLoadsWhereTheListSeparatorIsNotAComma()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses ';' as its list separator and ',' as its decimal mark. The custom colour
            // must load back to the same ARGB under it, and the previous culture is restored in
            // finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                RectangleGraphicElement box = Box(10, 10, 40, "A");
                box.BackColor = Color.FromArgb(10, 20, 30);
                using (Editor editor = EditorWith(box))
                using (Editor loaded = new Editor())
                {
                    StringWriter text = new StringWriter();
                    using (XmlWriter writer = XmlWriter.Create(text))
                    {
                        writer.WriteStartElement("Editor");
                        editor.WriteXml(writer);
                        writer.WriteEndElement();
                    }

                    using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
                    {
                        reader.MoveToContent();
                        loaded.ReadXml(reader);
                    }

                    Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), loaded.Elements.Single().BackColor.ToArgb());
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// NoInlining keeps the source DiagramSettings local to this frame. Once the method
        /// returns, only the copy is referenced and the source can be finalized by GC.Collect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DiagramSettings CopyOfDroppedSettings()
        {
            return new DiagramSettings(new DiagramSettings());
        }

        [Fact]
        public void CopiedSettingsKeepTheirFontAfterTheOriginalIsFinalized()
        {
            // After collection and pending finalizers, measuring text with the copy's Font checks
            // that the font still works without its source.
            DiagramSettings copy = CopyOfDroppedSettings();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            using (Bitmap page = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(page))
            {
                Assert.True(g.MeasureString("Start", copy.Font).Width > 0);
            }
        }

        [Fact]
        public void UndoOfTheDropRemovesTheElement()
        {
            using (Editor editor = EditorWith(Box(10, 10, 40, "A"), Box(80, 60, 40, "B")))
            {
                // One Undo removes only the last drop, B, and Redo puts B back after A.
                editor.ExecuteCmd(StandardCommands.Undo);
                Assert.Equal(new[] { "A" }, editor.Elements.Select(e => e.Caption).ToArray());
                editor.ExecuteCmd(StandardCommands.Redo);
                Assert.Equal(new[] { "A", "B" }, editor.Elements.Select(e => e.Caption).ToArray());
            }
        }

        [Fact]
        public void MakeEqualSpacingSpreadsTheInnerElementsBetweenTheOuterOnes()
        {
            // Outer boxes at X 0 (width 10) and X 100, inner boxes of width 20: the free space of
            // 90 - 40 = 50 gives three gaps of 16.
            using (Editor editor = EditorWith(Box(0, 0, 10, "A"), Box(30, 50, 20, "B"), Box(40, 100, 20, "C"), Box(100, 150, 10, "D")))
            {
                editor.ExecuteCmd(StandardCommands.SelectAll);
                Assert.True(editor.ExecuteCmd(StandardCommands.HorizSpaceMakeEqual));
                // Worked values: the gap is 50 / 3 = 16 by integer division. B goes to 10 + 16 =
                // 26, C to 26 + 20 + 16 = 62, and D stays at 100, so its gap is 18.
                Assert.Equal(new[] { 0, 26, 62, 100 }, Xs(editor));
            }
        }

        [Fact]
        public void LockedElementIsNotAligned()
        {
            using (Editor editor = EditorWith(Box(10, 10, 40, "A"), Box(80, 60, 40, "B")))
            {
                // B is locked, so AlignLeft leaves it at 80, while A already sits at the leftmost
                // X.
                editor.Elements[1].Locked = true;
                editor.ExecuteCmd(StandardCommands.SelectAll);
                editor.ExecuteCmd(StandardCommands.AlignLeft);
                Assert.Equal(new[] { 10, 80 }, Xs(editor));
            }
        }

        [Fact]
        public void LockedElementLeftOfTheAnchorIsNotMovedByConcatenation()
        {
            using (Editor editor = EditorWith(Box(10, 10, 40, "A"), Box(100, 60, 40, "B"), Box(200, 120, 40, "C")))
            {
                List<IDiagramElement> elements = editor.Elements;
                elements[0].Locked = true;
                // C is selected first, so it is the anchor the others are packed against.
                editor.View.SetSelectedElements(new List<IDiagramElement> { elements[2], elements[0], elements[1] });
                Assert.True(editor.ExecuteCmd(StandardCommands.HorizSpaceConcatenate));
                // C, the anchor, stays at 200. B is packed against it at 200 - 40 = 160, and the
                // locked A stays at 10.
                Assert.Equal(new[] { 10, 160, 200 }, Xs(editor));
            }
        }

        [Fact]
        public void ANewEditAfterUndoDropsTheRedo()
        {
            using (Editor editor = EditorWith(Box(10, 10, 40, "A"), Box(80, 60, 40, "B")))
            {
                editor.ExecuteCmd(StandardCommands.SelectAll);
                editor.ExecuteCmd(StandardCommands.AlignLeft);
                editor.ExecuteCmd(StandardCommands.Undo);
                // After Undo a redo step exists. Any new command, here AlignTop, clears it.
                Assert.True(editor.ExecuteCmd(DiagramCommands.CanRedo));
                editor.ExecuteCmd(StandardCommands.AlignTop);
                Assert.False(editor.ExecuteCmd(DiagramCommands.CanRedo));
            }
        }

        [Fact]
        public void UndoOfAResizeRestoresSizeAndLocation()
        {
            using (Editor editor = EditorWith(Box(10, 10, 40, "A")))
            {
                IDiagramElement box = editor.Elements[0];
                // The resize changes both location and size in one transaction. The single Undo
                // must restore (10, 10) and the 40 by 30 size from Box.
                editor.InOneTransaction(() => box.Resize(new Point(20, 30), new Size(60, 50)));
                Assert.Equal(new Size(60, 50), box.Size);
                editor.ExecuteCmd(StandardCommands.Undo);
                Assert.Equal(new Point(10, 10), box.Location);
                Assert.Equal(new Size(40, 30), box.Size);
            }
        }
    }
}
