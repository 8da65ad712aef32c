/*
 * Hosts two diagram views in a horizontal split container that share one element manager, one
 * undo/redo manager and one diagram properties object, so both panes show and edit the same
 * diagram. Menu and toolbar commands arrive through ExecuteCmd, which either answers a query or
 * performs an action, and most of them are forwarded to whichever view last received focus. Events
 * from the element manager, the elements, the properties object and the undo/redo manager come
 * back into this class. Here they become undo items, are replayed on undo or redo, and are raised
 * again as the control's own events. Saving and loading go through IXmlSerializable, using an
 * XmlSerializer whose attribute overrides list the built-in and the registered element and contact
 * types. After loading, connectors are relinked to the contacts of the loaded elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System.Xml;
using Omron.Controls.DiagramEditor.Interfaces;
using System.Reflection;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.DiagramEditor.CommonGraphicElements;
using Omron.Controls.ToolBox;
using System.Globalization;
using Omron.Common.CXDrive.Resources;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// This UserControl acts a top level control for the DraphicsCommonElements.Diagram class.
    /// It supports serialisation of the Diagram object using the IXMLSerializable interface.
    /// </summary>
    public class DiagramEditorControl : UserControl, IDiagramEditorControl, System.Xml.Serialization.IXmlSerializable
    {
        #region Events

        /// <summary>
        /// Backing delegate for ElementAdding. It is null while nobody is subscribed, which
        /// OnElementAdding checks before raising it.
        /// </summary>
        private ElementEventHandler mElementAddingEventHandler; 
        /// <summary>
        /// Backing delegate for ElementAdded. OnElementAdded tests it for null before invoking it.
        /// </summary>
        private ElementEventHandler mElementAddedEventHandler; 
        /// <summary>
        /// Backing delegate for ElementDeleted. OnElementDeleted tests it for null before invoking
        /// it.
        /// </summary>
        private ElementEventHandler mElementDeletedEventHandler;
        /// <summary>
        /// Backing delegate for DiagramChanged. It is invoked from OnDiagramChanged each time the
        /// undo/redo manager reports a transaction.
        /// </summary>
        private DiagramEventHandler mDiagramChangedEventHandler;
        /// <summary>
        /// Backing delegate for ZoomFactorChanged. It is invoked with only the new factor and no
        /// sender.
        /// </summary>
        private UpdateEventZoomHandler mZoomFactorChangedEventHandler; 

        /// <summary>
        /// Event fired when an element is being added to the control
        /// </summary>
        public event ElementEventHandler ElementAdding
        {
            // Subscribes without a lock. It takes a snapshot of the field, builds the combined
            // delegate, and CompareExchange stores that delegate only if the field still equals
            // the snapshot. If another thread changed the field in between, CompareExchange
            // returns the newer value, which differs from the snapshot. The loop then repeats the
            // combine on top of that value, so a concurrent subscription is not overwritten.
            add
            {
                ElementEventHandler handler2;
                ElementEventHandler elementAddingEventHandler = this.mElementAddingEventHandler;
                do
                {
                    handler2 = elementAddingEventHandler;
                    ElementEventHandler handler3 = (ElementEventHandler) Delegate.Combine(handler2, value);
                    elementAddingEventHandler = Interlocked.CompareExchange<ElementEventHandler>(ref this.mElementAddingEventHandler, handler3, handler2);
                }
                while (elementAddingEventHandler != handler2);
            }
            // Uses the same compare-and-swap retry as add, but with Delegate.Remove. Removing a
            // handler that was never added returns the list unchanged, so the exchange succeeds on
            // the first pass and nothing changes.
            remove
            {
                ElementEventHandler handler2;
                ElementEventHandler elementAddingEventHandler = this.mElementAddingEventHandler;
                do
                {
                    handler2 = elementAddingEventHandler;
                    ElementEventHandler handler3 = (ElementEventHandler) Delegate.Remove(handler2, value);
                    elementAddingEventHandler = Interlocked.CompareExchange<ElementEventHandler>(ref this.mElementAddingEventHandler, handler3, handler2);
                }
                while (elementAddingEventHandler != handler2);
            }
        }

        /// <summary>
        /// Event fired when an element has been added to the control
        /// </summary>
        public event ElementEventHandler ElementAdded
        {
            // Uses the same lock-free combine-and-retry loop as ElementAdding, applied to the
            // ElementAdded field.
            add
            {
                ElementEventHandler handler2;
                ElementEventHandler elementAddedEventHandler = this.mElementAddedEventHandler;
                do
                {
                    handler2 = elementAddedEventHandler;
                    ElementEventHandler handler3 = (ElementEventHandler) Delegate.Combine(handler2, value);
                    elementAddedEventHandler = Interlocked.CompareExchange<ElementEventHandler>(ref this.mElementAddedEventHandler, handler3, handler2);
                }
                while (elementAddedEventHandler != handler2);
            }
            // Uses the same lock-free retry as the other remove accessors. An unknown handler
            // leaves the list as it was.
            remove
            {
                ElementEventHandler handler2;
                ElementEventHandler elementAddedEventHandler = this.mElementAddedEventHandler;
                do
                {
                    handler2 = elementAddedEventHandler;
                    ElementEventHandler handler3 = (ElementEventHandler) Delegate.Remove(handler2, value);
                    elementAddedEventHandler = Interlocked.CompareExchange<ElementEventHandler>(ref this.mElementAddedEventHandler, handler3, handler2);
                }
                while (elementAddedEventHandler != handler2);
            }
        }

        /// <summary>
        /// Event fired when an element has been deleted from the control
        /// </summary>
        public event ElementEventHandler ElementDeleted
        {
            // Uses the same lock-free combine-and-retry loop, applied to the ElementDeleted field.
            add
            {
                ElementEventHandler handler2;
                ElementEventHandler elementDeletedEventHandler = this.mElementDeletedEventHandler;
                do
                {
                    handler2 = elementDeletedEventHandler;
                    ElementEventHandler handler3 = (ElementEventHandler) Delegate.Combine(handler2, value);
                    elementDeletedEventHandler = Interlocked.CompareExchange<ElementEventHandler>(ref this.mElementDeletedEventHandler, handler3, handler2);
                }
                while (elementDeletedEventHandler != handler2);
            }
            // Uses the same lock-free removal loop, applied to the ElementDeleted field.
            remove
            {
                ElementEventHandler handler2;
                ElementEventHandler elementDeletedEventHandler = this.mElementDeletedEventHandler;
                do
                {
                    handler2 = elementDeletedEventHandler;
                    ElementEventHandler handler3 = (ElementEventHandler) Delegate.Remove(handler2, value);
                    elementDeletedEventHandler = Interlocked.CompareExchange<ElementEventHandler>(ref this.mElementDeletedEventHandler, handler3, handler2);
                }
                while (elementDeletedEventHandler != handler2);
            }
        }

        /// <summary>
        /// Event handler delegate for diagram changed event
        /// </summary>
        public delegate void DiagramEventHandler(object sender);

        /// <summary>
        /// Event fired when the diagram has changed
        /// </summary>
        public event DiagramEventHandler DiagramChanged
        {
            // Uses the same compare-and-swap subscription pattern as the element events, for
            // DiagramChanged.
            add
            {
                DiagramEventHandler handler2;
                DiagramEventHandler diagramChangedEventHandler = this.mDiagramChangedEventHandler;
                do
                {
                    handler2 = diagramChangedEventHandler;
                    DiagramEventHandler handler3 = (DiagramEventHandler) Delegate.Combine(handler2, value);
                    diagramChangedEventHandler = Interlocked.CompareExchange<DiagramEventHandler>(ref this.mDiagramChangedEventHandler, handler3, handler2);
                }
                while (diagramChangedEventHandler != handler2);
            }
            // Uses the same compare-and-swap removal pattern, for DiagramChanged.
            remove
            {
                DiagramEventHandler handler2;
                DiagramEventHandler diagramChangedEventHandler = this.mDiagramChangedEventHandler;
                do
                {
                    handler2 = diagramChangedEventHandler;
                    DiagramEventHandler handler3 = (DiagramEventHandler) Delegate.Remove(handler2, value);
                    diagramChangedEventHandler = Interlocked.CompareExchange<DiagramEventHandler>(ref this.mDiagramChangedEventHandler, handler3, handler2);
                }
                while (diagramChangedEventHandler != handler2);
            }
        }

        /// <summary>
        /// Event handler delegate for zoom factor changed event
        /// </summary>
        public delegate void UpdateEventZoomHandler(float zoomFactor);

        /// <summary>
        /// Event fired when the zoom factor has changed
        /// </summary>
        public event UpdateEventZoomHandler ZoomFactorChanged
        {
            // Uses the same compare-and-swap subscription pattern, for ZoomFactorChanged.
            add
            {
                UpdateEventZoomHandler handler2;
                UpdateEventZoomHandler zoomFactorChangedEventHandler = this.mZoomFactorChangedEventHandler;
                do
                {
                    handler2 = zoomFactorChangedEventHandler;
                    UpdateEventZoomHandler handler3 = (UpdateEventZoomHandler) Delegate.Combine(handler2, value);
                    zoomFactorChangedEventHandler = Interlocked.CompareExchange<UpdateEventZoomHandler>(ref this.mZoomFactorChangedEventHandler, handler3, handler2);
                }
                while (zoomFactorChangedEventHandler != handler2);
            }
            // Uses the same compare-and-swap removal pattern, for ZoomFactorChanged.
            remove
            {
                UpdateEventZoomHandler handler2;
                UpdateEventZoomHandler zoomFactorChangedEventHandler = this.mZoomFactorChangedEventHandler;
                do
                {
                    handler2 = zoomFactorChangedEventHandler;
                    UpdateEventZoomHandler handler3 = (UpdateEventZoomHandler) Delegate.Remove(handler2, value);
                    zoomFactorChangedEventHandler = Interlocked.CompareExchange<UpdateEventZoomHandler>(ref this.mZoomFactorChangedEventHandler, handler3, handler2);
                }
                while (zoomFactorChangedEventHandler != handler2);
            }
        }

        #endregion

        #region Icontrol Methods
        /// <summary>
        /// Checks that the internal state of the control is correct. Derived classes can add on to this is thier
        /// own classes are added to this class.
        /// </summary>
        /// <returns>True if the state is correct else false.</returns>
        public virtual bool Invariant()
        {
            // The base control has no state of its own to check, so this reports true. Overrides
            // add their own checks.
            return true;
        }

        /// <summary>
        /// Executes any command that is being sent to the control. This code in this method should be kept
        /// as simple as possible, calling into methods when necessary. This will reduce the amount of maintenance
        /// that needs to done when changes are made.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <returns>The result of the command if requirements. If a query the result is stored in the command that is passed in.</returns>
        /// <exception cref="Exception">Any command that is not implemented throws this exception.</exception>
        public bool ExecuteCmd(CommandID cmd)
        {
            // Commands are compared with CommandID.Equals one after another: first the query
            // identifiers whose names start with Can, then the actions. The first match decides
            // which method runs, and that method's result is returned unchanged.
            bool retVal=false;

            // test for requests first
            if( cmd.Equals(DiagramCommands.CanUndo) )
            {                
                // Query branches never change the diagram. Each returns whether the matching
                // action is currently possible, mostly judged from the focused view.
                retVal = CanUndo();
            }
            else if( cmd.Equals(DiagramCommands.CanRedo) )
            {
                retVal = CanRedo();                
            }
            else if( cmd.Equals(DiagramCommands.CanCut) )
            {
                retVal = CanCut();                
            }
            else if( cmd.Equals(DiagramCommands.CanCopy) )
            {
                retVal = CanCopy();
            }
            else if( cmd.Equals(DiagramCommands.CanPaste) )
            {
                retVal = CanPaste();
            }
            else if( cmd.Equals(DiagramCommands.CanAlign) )
            {
                retVal = CanAlign();
            }
            else if( cmd.Equals(DiagramCommands.CanReorder) )
            {
                retVal = CanReorder();
            }
            else if( cmd.Equals(DiagramCommands.CanResize) )
            {
                retVal = CanResize();
            }
            else if( cmd.Equals(DiagramCommands.CanSelectAll) )
            {
                retVal = CanSelectAll();
            }
            else if( cmd.Equals(DiagramCommands.CanPin) )
            {
                retVal = CanPin();
            }
            else if( cmd.Equals(DiagramCommands.CanLock) )
            {
                retVal = CanLock();
            }
            else if( cmd.Equals(DiagramCommands.CanSpace) )
            {
                retVal = CanSpace();
            }
            else if( cmd.Equals(DiagramCommands.CanSizeToGrid) )
            {
                retVal = CanSizeToGrid();
            }
            else if( cmd.Equals(DiagramCommands.CanAlignToGrid) )
            {
                retVal = CanAlignToGrid();
            }
            else if( cmd.Equals(DiagramCommands.CanGroup) )
            {
                retVal = CanGroup();
            }
            else if( cmd.Equals(DiagramCommands.CanUngroup) )
            {
                retVal = CanUngroup();
            }
            else if( cmd.Equals(DiagramCommands.CanPanMode) )
            {
                retVal = CanPanMode();
            }
            else if( cmd.Equals(DiagramCommands.CanSelectMode) )
            {
                retVal = CanSelectMode();
            }
            else if( cmd.Equals(DiagramCommands.CanPrint) )
            {
                retVal = CanPrint();
            }
            else if( cmd.Equals(DiagramCommands.CanZoomIn) )
            {
                retVal = CanZoomIn();
            }
            else if( cmd.Equals(DiagramCommands.CanZoomOut) )
            {
                retVal = CanZoomOut();
            }
            else if( cmd.Equals(DiagramCommands.CanZoomToFit) )
            {
                retVal = CanZoomToFit();
            }
            else if( cmd.Equals(DiagramCommands.CanZoomReset) )
            {
                retVal = CanZoomReset();
            }
            else if (cmd.Equals(DiagramCommands.CanZoomMode))
            {
                retVal = CanZoomMode();
            }
            else if( cmd.Equals(StandardCommands.Undo) )
            {
                // Action commands start here. Unlike the queries above, they change the focused
                // view or the shared diagram.
                retVal = Undo();
            }
            else if( cmd.Equals(StandardCommands.Redo) )
            {
                retVal = Redo();
            }
            else if( cmd.Equals(StandardCommands.Cut) )
            {
                retVal = Cut();
            }
            else if( cmd.Equals(StandardCommands.Copy) )
            {
                retVal = Copy();
            }
            else if( cmd.Equals(StandardCommands.Paste) )
            {
                retVal = Paste();
            }
            else if( cmd.Equals(StandardCommands.BringForward) )
            {
                retVal = BringElementsForward();
            }
            else if( cmd.Equals(StandardCommands.SendBackward) )
            {
                retVal = SendElementsBackward();
            }
            else if( cmd.Equals(StandardCommands.BringToFront) )
            {
                retVal = BringElementsToFront();
            }
            else if( cmd.Equals(StandardCommands.SendToBack) )
            {
                retVal = SendElementsToBack();
            }
            else if( cmd.Equals(StandardCommands.AlignBottom) )
            {
                retVal = AlignBottom();                
            }
            else if( cmd.Equals(StandardCommands.AlignHorizontalCenters) )
            {
                retVal = AlignHorizontalCenters();
            }
            else if( cmd.Equals(StandardCommands.AlignLeft) )
            {
                retVal = AlignLeft();
            }
            else if( cmd.Equals(StandardCommands.AlignRight) )
            {
                retVal = AlignRight();
            }
            else if( cmd.Equals(StandardCommands.AlignToGrid) )
            {
                retVal = AlignToGrid();
            }
            else if( cmd.Equals(StandardCommands.AlignTop) )
            {
                retVal = AlignTop();
            }
            else if( cmd.Equals(StandardCommands.AlignVerticalCenters) )
            {
                retVal = AlignVerticalCenters();
            }
            else if( cmd.Equals(StandardCommands.SizeToControlHeight) )
            {
                // StandardCommands.SizeToControlHeight, SizeToControlWidth and SizeToControl map
                // to resizing the selected elements by height, width or both.
                retVal = SizeToHeight();
            }
            else if( cmd.Equals(StandardCommands.SizeToControlWidth) )
            {
                retVal = SizeToWidth();
            }
            else if( cmd.Equals(StandardCommands.SizeToControl) )
            {
                retVal = SizeToBoth();
            }
            else if( cmd.Equals(StandardCommands.SizeToGrid) )
            {
                retVal = SizeToGrid();
            }
            else if( cmd.Equals(StandardCommands.SelectAll) )
            {
                retVal = SelectAll();
            }
            else if( cmd.Equals(DiagramCommands.UnselectAll) )
            {
                retVal = UnselectAll();
            }
            else if( cmd.Equals(StandardCommands.LockControls) )
            {
                // StandardCommands.LockControls maps to locking elements. Pinning uses the
                // diagram-specific DiagramCommands.Pin identifier instead.
                retVal = LockElements();
            }
            else if( cmd.Equals(DiagramCommands.Pin) )
            {
                retVal = PinElements();                
            }
            else if( cmd.Equals(StandardCommands.HorizSpaceMakeEqual) )
            {
                retVal = HorizSpaceMakeEqual();
            }
            else if( cmd.Equals(StandardCommands.HorizSpaceIncrease) )
            {
                retVal = HorizSpaceIncrease();
            }
            else if( cmd.Equals(StandardCommands.HorizSpaceDecrease) )
            {
                retVal = HorizSpaceDecrease();
            }
            else if( cmd.Equals(StandardCommands.HorizSpaceConcatenate) )
            {
                retVal = HorizSpaceConcatenate();
            }
            else if( cmd.Equals(StandardCommands.VertSpaceMakeEqual) )
            {
                retVal = VertSpaceMakeEqual();
            }
            else if( cmd.Equals(StandardCommands.VertSpaceIncrease) )
            {
                retVal = VertSpaceIncrease();
            }
            else if( cmd.Equals(StandardCommands.VertSpaceDecrease) )
            {
                retVal = VertSpaceDecrease();
            }
            else if( cmd.Equals(StandardCommands.VertSpaceConcatenate) )
            {
                retVal = VertSpaceConcatenate();
            }
            else if( cmd.Equals(StandardCommands.Group) )
            {
                retVal = Group();
            }
            else if( cmd.Equals(StandardCommands.Ungroup) )
            {
                retVal = Ungroup();
            }
            else if( cmd.Equals(DiagramCommands.PanMode) )
            {
                retVal = PanMode();
            }
            else if( cmd.Equals(DiagramCommands.SelectMode) )
            {
                retVal = SelectMode();
            }
            else if (cmd.Equals(DiagramCommands.ZoomMode))
            {
                retVal = ZoomMode();
            }
            else if( cmd.Equals(DiagramCommands.Print) )
            {
                retVal = Print();
            }
            else if( cmd.Equals(DiagramCommands.PrintPreview) )
            {
                retVal = PrintPreview();
            }
            else if( cmd.Equals(DiagramCommands.ZoomIn) )
            {
                retVal = ZoomIn();
            }
            else if( cmd.Equals(DiagramCommands.ZoomOut) )
            {
                retVal = ZoomOut();
            }
            else if( cmd.Equals(DiagramCommands.ZoomToFit) )
            {
                retVal = ZoomToFit();
            }
            else if( cmd.Equals(DiagramCommands.ZoomReset) )
            {
                retVal = ZoomReset();
            }
            else if( cmd.Equals(DiagramCommands.AutoArrange) )
            {
                // AutoArrange is a virtual hook that returns false unless a derived control
                // overrides it.
                retVal = AutoArrange();
            }
            else if( cmd.Equals(StandardCommands.ShowGrid) )
            {
                retVal = ShowGrid();
            }            
            else
            {
                // Any identifier not listed above ends here with a plain Exception rather than a
                // false result. This includes standard command identifiers that the chain does not
                // test, so callers must send only commands that are handled.
                throw new Exception("Method Not Implemented");
            }

            return retVal;
        }

        internal bool CanCut()
        {
            // Cutting needs at least one selected element in the focused view.
            return AreElementsSelected(1);
        }

        internal bool CanCopy()
        {
            // Copying has the same requirement as cutting: at least one selected element.
            return AreElementsSelected(1);
        }

        internal bool CanPaste()
        {
            bool retVal = false;           
            // Paste is offered only when the clipboard data reports content present for the
            // DiagramEditorView type. Any other clipboard content, such as plain text, gives
            // false.
            IDataObject ido = Clipboard.GetDataObject();
            DataFormats.Format f = DataFormats.GetFormat(typeof(DiagramEditorView).FullName);
            if( ido.GetDataPresent(typeof(DiagramEditorView)))
            {
                retVal = true;				
            }
            return retVal;
        }

        internal bool CanUndo()
        {
            // Undo availability comes from the shared undo/redo manager, not from the focused
            // view, so the answer is the same whichever pane has focus.
            return mUndoRedoManager.CanUndo();
        }

        internal bool CanRedo()
        {
            // Redo availability also comes from the shared manager.
            return mUndoRedoManager.CanRedo();
        }

        internal bool CanAlign()
        {
            // Aligning needs at least two selected elements.
            return AreElementsSelected(2);
        }

        internal bool CanReorder()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            // Counts every element in the focused view's element manager, not only the selected
            // ones, before asking the view. If there is no focused view, retVal stays false, so
            // the second test never uses the null view.
            if ((view = GetFocusedView()) != null)
            {
                // test to ensure there are more than 1 elements to reorder.
                retVal = view.ElementManager.Elements.Count > 1;                
            }
            if (retVal)
            {
                // test that all selected items have linear contacts.
                retVal = view.CanReorder();
            }
            return retVal;
        }

        internal bool CanResize()
        {
            // Resizing to a common width or height needs at least two selected elements.
            return AreElementsSelected(2);
        }

        internal bool CanSelectAll()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Select all becomes available once the diagram holds at least one element,
                // whether or not any are already selected.
                retVal = view.ElementManager.Count > 0;
            }
            return retVal;
        }

        internal bool CanPin()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // The decision is left to the focused view. With no focused view the answer is
                // false.
                return view.CanPin();
            }
            return false;
        }

        internal bool CanLock()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Locking is decided by the focused view, and is false without one.
                return view.CanLock();
            }
            return false;
        }

        internal bool CanSpace()
        {
            // The spacing commands need at least two selected elements, because they work on the
            // gaps between elements.
            return AreElementsSelected(2);
        }

        internal bool CanSizeToGrid()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Snapping sizes to the grid requires the focused view to show its grid and at
                // least one element to be selected. Either condition failing gives false.
                return view.IsGridDisplayed() && AreElementsSelected(1);
            }
            else
            {
                return false;
            }
        }

        internal bool CanAlignToGrid()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // This has the same two conditions as CanSizeToGrid: the grid is displayed and
                // something is selected.
                return view.IsGridDisplayed() && AreElementsSelected(1);
            }
            else
            {
                return false;
            }
        }

        internal bool CanGroup()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Grouping is decided by the focused view.
                return view.CanGroup();
            }
            else
            {
                return false;
            }
        }

        internal bool CanUngroup()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Ungrouping is decided by the focused view.
                return view.CanUngroup();
            }
            else
            {
                return false;
            }
        }

        internal bool CanPanMode()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Each mode query is true only while the focused view is not already in that mode.
                // Asking for panning while the view is panning gives false.
                return view.DefaultEditorState != DiagramEditorView.DefaultEditorStates.Panning;
            }
            else
            {
                return false;
            }
        }

        internal bool CanSelectMode()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Select mode can be chosen only when the focused view is in some other default
                // state.
                return view.DefaultEditorState != DiagramEditorView.DefaultEditorStates.Selecting;
            }
            else
            {
                return false;
            }
        }

        internal bool CanZoomMode()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Zoom mode can be chosen only when the focused view is not already zooming.
                return view.DefaultEditorState != DiagramEditorView.DefaultEditorStates.Zooming;
            }
            else
            {
                return false;
            }
        }

        internal bool CanPrint()
        {
            // Printing only needs a focused view, not a selection.
            return GetFocusedView() != null;
        }

        internal bool CanZoomIn()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // The zoom queries pass the decision straight to the focused view.
                return view.CanZoomIn();
            }
            else
            {
                return false;
            }
        }

        internal bool CanZoomOut()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                return view.CanZoomOut();
            }
            else
            {
                return false;
            }
        }

        internal bool CanZoomReset()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                return view.CanZoomReset();
            }
            else
            {
                return false;
            }
        }

        internal bool CanZoomToFit()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                return view.CanZoomToFit();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The edit actions forward to the focused view and report true even when there is no
        /// focused view. Nothing from the view's own call is passed back.
        /// </summary>
        internal bool Cut()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                view.Cut();
            }

            return true;
        }


        internal bool Copy()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Copy reports true on the same terms as Cut.
                view.Copy();
            }

            return true;
        }
        
        internal bool Paste()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Paste reports true whether or not anything was pasted.
                view.Paste();
            }
            return true;
        }

        internal bool Undo()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Undo is routed through the focused view rather than called on mUndoRedoManager
                // directly. It reports true whatever happened.
                view.Undo();
            }
            return true;
        }

        internal bool Redo()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Redo is routed through the focused view and likewise reports true.
                view.Redo();
            }

            return true;
        }

        internal bool BringElementsToFront()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // The z-order and layout actions return the view's own result, and false when
                // there is no focused view.
                retVal = view.BringElementsToFront();
            }
            return retVal;
        }

        internal bool SendElementsToBack()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.SendElementsToBack();
            }
            return retVal;
        }

        internal bool BringElementsForward()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.BringElementsForward();
            }
            return retVal;
        }

        internal bool SendElementsBackward()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.SendElementsBackward();
            }
            return retVal;
        }

        internal bool SelectAll()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Select all returns the view's result. It is not gated by CanSelectAll here, so
                // callers query first if they need to.
                retVal = view.SelectAll();
            }
            return retVal;
        }

        internal bool UnselectAll()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Unselecting reports true even if nothing was selected.
                view.UnselectAll();
            }
            return true;
        }

        internal bool AlignTop()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // The alignment actions pass the view's result back to ExecuteCmd.
                retVal = view.AlignTop();
            }
            return retVal;
        }

        internal bool AlignBottom()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.AlignBottom();
            }
            return retVal;
        }

        internal bool AlignLeft()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.AlignLeft();
            }
            return retVal;
        }

        internal bool AlignRight()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.AlignRight();
            }
            return retVal;
        }

        internal bool AlignHorizontalCenters()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.AlignHorizontalCenters();
            }
            return retVal;
        }

        internal bool AlignVerticalCenters()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.AlignVerticalCenters();
            }
            return retVal;
        }

        internal bool AlignToGrid()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Aligning to the grid does not re-check CanAlignToGrid. The view receives the
                // request even when its grid is hidden.
                retVal = view.AlignToGrid();
            }
            return retVal;
        }

        internal bool SizeToWidth()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // StandardCommands.SizeToControlWidth arrives here and is carried out by the
                // view's ResizeElementsWidth.
                retVal = view.ResizeElementsWidth();
            }
            return retVal;
        }

        internal bool SizeToHeight()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.ResizeElementsHeight();
            }
            return retVal;
        }

        internal bool SizeToBoth()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.ResizeElementsBoth();
            }
            return retVal;
        }

        internal bool SizeToGrid()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.SizeToGrid();
            }
            return retVal;
        }

        internal bool PinElements()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Pinning applies to the focused view's selection.
                retVal = view.PinElements();
            }
            return retVal;
        }

        internal bool LockElements()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Locking applies to the focused view's selection.
                retVal = view.LockElements();
            }
            return retVal;
        }

        internal bool HorizSpaceMakeEqual()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.HorizSpaceMakeEqual();
            }
            return retVal;
        }

        internal bool HorizSpaceIncrease()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // The step comes from the shared settings and is cast to int. With a spacing of 8,
                // the view is asked to widen each horizontal gap by 8.
                retVal = view.HorizSpaceIncrease((int)mSettings.Spacing);
            }
            return retVal;
        }

        internal bool HorizSpaceDecrease()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Decrease passes the same step negated, so a spacing of 8 is sent as -8. The view
                // receives a signed offset rather than a direction flag.
                retVal = view.HorizSpaceDecrease(-(int)mSettings.Spacing);
            }
            return retVal;
        }

        internal bool HorizSpaceConcatenate()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.HorizSpaceConcatenate();
            }
            return retVal;
        }

        internal bool VertSpaceMakeEqual()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.VertSpaceMakeEqual();
            }
            return retVal;
        }

        internal bool VertSpaceIncrease()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // The vertical increase uses the same settings step as the horizontal one, passed
                // as a positive value.
                retVal = view.VertSpaceIncrease((int)mSettings.Spacing);
            }
            return retVal;
        }

        internal bool VertSpaceDecrease()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // The vertical decrease passes the negated step, matching HorizSpaceDecrease.
                retVal = view.VertSpaceDecrease(-(int)mSettings.Spacing);
            }
            return retVal;
        }

        internal bool VertSpaceConcatenate()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.VertSpaceConcatenate();
            }
            return retVal;
        }

        internal bool Group()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Grouping returns the view's result, which ExecuteCmd passes on.
                retVal = view.Group();
            }
            return retVal;
        }

        internal bool Ungroup()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Ungrouping returns the view's result.
                retVal = view.Ungroup();
            }
            return retVal;
        }

        internal bool PanMode()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Mode changes set DefaultEditorState on the focused view only. The other pane
                // keeps the mode it had.
                view.DefaultEditorState = DiagramEditorView.DefaultEditorStates.Panning;
            }
            return true;
        }

        internal bool SelectMode()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Select mode is set on the focused view only and always reports true.
                view.DefaultEditorState = DiagramEditorView.DefaultEditorStates.Selecting;
            }
            return true;
        }

        internal bool ZoomMode()
        {
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // Zoom mode is set on the focused view only and always reports true.
                view.DefaultEditorState = DiagramEditorView.DefaultEditorStates.Zooming;
            }
            return true;
        }

        internal bool Print()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Printing is done by the focused view, which decides what is printed.
                retVal = view.Print();
            }
            return retVal;
        }

        internal bool PrintPreview()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.PrintPreview();
            }
            return retVal;
        }

        internal bool ZoomIn()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // The zoom actions act on the focused view alone and return its result.
                retVal = view.ZoomIn();
            }
            return retVal;
        }

        internal bool ZoomOut()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.ZoomOut();
            }
            return retVal;
        }

        internal bool ZoomToFit()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.ZoomToFit();
            }
            return retVal;
        }

        internal bool ZoomReset()
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                retVal = view.ZoomReset();
            }
            return retVal;
        }

        #endregion

        #region IXMLSerializable Methods

        /// <summary>
        /// Gets the Diagram editor control's serialization schema. For this class the schema is null
        /// and as a result will not generate a schema document when a schema agent tries to retrieve 
        /// a schema.
        /// </summary>
        /// <returns>The schema for this control.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the ddiagram editor control's XML via an XmlReader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual void ReadXml(XmlReader reader)
        {
            // Uses the overridable save type, so a derived control reads the same type that
            // WriteXml writes. The overrides are rebuilt here, so types registered since the last
            // save are recognised.
            Type xmlDiagramType = this.GetXmlSaveType();
            XmlAttributeOverrides over=GetXmlAttributeOverrides();
            XmlDiagram diagram;

            // Steps past the wrapper element that contains this control's XML, so the serializer
            // starts on the diagram element inside it.
            reader.ReadStartElement();
            
            XmlSerializer ser = new XmlSerializer( xmlDiagramType, over );

            // Skips whitespace between the wrapper and the diagram element, so Deserialize is
            // positioned on the diagram's start tag.
            while (reader.NodeType==XmlNodeType.Whitespace)
            {
                reader.Read();
            }
            // The cast requires the save type to be XmlDiagram or a class derived from it.
            diagram = (XmlDiagram)ser.Deserialize(reader);
            
            // Consumes the wrapper's closing tag, leaving the reader just after this control's
            // content.
            reader.ReadEndElement();

            // Initialise clears the element manager and rebinds both views, so it must run before
            // the loaded elements are added. Run afterwards, it would wipe them.
            Initialise();
            this.InitialiseFromXmlDiagram(diagram);
            // The grid is pointed at the Properties object that InitialiseFromXmlDiagram just
            // installed, replacing the one it was showing.
            if( mPropertyGrid != null )
            {
                mPropertyGrid.SelectedObject = Properties;
            }
            // Connectors are relinked last, once every loaded element is in the element manager
            // and their contacts can be found by ID.
            this.ReconnectConnectors();
        }

        /// <summary>
        /// Initialises the from Xml diagram. This method is intended to be overridden by derived classes who need
        /// to initialise and xml saved element that is different from the XML version.
        /// </summary>
        /// <param name="d">The diagram that was read from the XML file.</param>
        protected virtual void InitialiseFromXmlDiagram(XmlDiagram d)
        {
            // Assigning Properties also hands the loaded object to both views and subscribes to
            // its change event, through the property setter.
            this.Properties = d.DiagramProperties;
            foreach( IDiagramElement item in d.Elements )
            {
                // Elements are added to the shared manager in the order they were read.
                mElementManager.AddElement( item );
            }
            this.Name = d.Name;
        }

        /// <summary>
        /// Writes the diagram editor control to an XML file using an XmlWriter.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public virtual void WriteXml(XmlWriter writer)
        {
            // get the type that is used for xml serialization.
            Type xmlDiagramType=GetXmlSaveType();

            // get the default constructor for the class
            ConstructorInfo defaultCtor= xmlDiagramType.GetConstructor(new Type[0]);

            // use that to create a XML diagram that will be serialized to the xml file.
            XmlDiagram d= defaultCtor.Invoke(null) as XmlDiagram;

            // copy the current Diagram to the xml object
            this.CopyToXmlDiagram(d);

            // save all elemennts that have been registered for saving to Xml files.
            XmlAttributeOverrides over=GetXmlAttributeOverrides();
            // A new serializer and a fresh set of overrides are built on every save, so types
            // registered after construction are included.
            XmlSerializer ser = new XmlSerializer( xmlDiagramType, over );
            
            // Writes the diagram element inside the wrapper the caller has opened. For d to be
            // built above, the save type must have a public parameterless constructor and derive
            // from XmlDiagram.
            ser.Serialize(writer,d);
            
        }

        /// <summary>
        /// Copies to XML diagram.
        /// </summary>
        /// <param name="d">Saved parameter for reading.</param>
        protected virtual void CopyToXmlDiagram(XmlDiagram d)
        { 
            // The control's Properties object and name go into the XML diagram. ReadXml puts them
            // back through InitialiseFromXmlDiagram.
            d.DiagramProperties = Properties;
            d.Name = Name;
            foreach( IDiagramElement elem in mElementManager.Elements )
            {
                // Elements are added in element-manager order, which is the order ReadXml adds
                // them back. For an element that is not a DiagramElement, the as-cast yields null,
                // and that null is what gets added.
                d.Elements.Add(elem as DiagramElement);
            }
        }

        /// <summary>
        /// Gets the type of the XML save.
        /// </summary>
        /// <returns>The type to serialise to.</returns>
        protected virtual Type GetXmlSaveType()
        {
            // Derived controls return their own XmlDiagram subclass here. ReadXml and WriteXml
            // both use it, while DeserializeDiagram always uses the base type.
            return typeof(XmlDiagram);
        }
        
        #endregion                       

                
        #region Public Methods
     
        /// <summary>
        /// Registers the XML element type.
        /// </summary>
        /// <param name="type">The type.</param>
        public void RegisterXmlElementType( Type type )
        {
            // Registered element types become extra choices for XmlDiagram.Elements and
            // Group.Elements, written under the type's short name. Register them before the first
            // save or load that contains them.
            mElementTypes.Add(type);
        }
                        
        /// <summary>
        /// Registers the type of the XML contact.
        /// </summary>
        /// <param name="type">The type.</param>
        public void RegisterXmlContactType(Type type)
        {
            // Registered contact types become extra choices for DiagramElement.Contacts alongside
            // the built-in Contact type.
            mContactTypes.Add(type);
        }

        /// <summary>
        /// Checks if the Element Editor is in a modified state or not. For example if an element
        /// is added or resized then the editor is in a modified state.
        /// </summary>
        public bool Modified
        {
            get
            {
                // The modified flag lives in the shared undo/redo manager, so it covers edits made
                // in either pane.
                return mUndoRedoManager.Modified;
            }
            set
            {
                // Writing the flag goes straight to the manager. For example, setting false after
                // a save clears it for both views.
                mUndoRedoManager.Modified = value;
            }
        }

        [Browsable(false)]
        /// <summary>
        /// Gets or sets the property grid associated with the control. The designated property grid will be the object associated with the Iproperties
        /// that is located within the DiagramEditorProperties class that is owned by the control. It is not possible to set a different object
        /// using the control generic classes, however to use a different object the DiagramEditorProperties class could be derived from and
        /// used to set the Properties property of the control. This means a property grid associated with for example the propertyGrid property could be
        /// associated with a diagramElement object within the Diagram editor control. The control will update the property grid when the selection
        /// of elements changes within the control.
        /// </summary>
        /// <value>The property grid.</value>
        public PropertyGrid PropertyGrid
        {
            get
            {
                return mPropertyGrid;
            }
            set
            {
                // Assigning null stores null here but leaves both views' PropertyGrid and any
                // earlier subscription as they were.
                mPropertyGrid=value;
                if(mPropertyGrid!=null)
                {
                    // The grid first shows the diagram properties. Both views are then given the
                    // same grid so they can update it as the selection changes.
                    mPropertyGrid.SelectedObject = Properties;
                    diagramEditorView1.PropertyGrid = mPropertyGrid;
                    diagramEditorView2.PropertyGrid = mPropertyGrid;
                    mPropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
                }            
            }
        }

        /// <summary>
        /// Gets or sets whether the diagram can be edited. A read only diagram is drawn
        /// with a linen background.
        /// </summary>
        public virtual bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // The views are told only when the flag actually changes.
                if (readOnly != value)
                {
                    readOnly = value;
                    diagramEditorView1.ReadOnly = value;
                    diagramEditorView2.ReadOnly = value;
                }
                // The background colour is reset on every assignment, changed or not: Linen while
                // read-only, otherwise the current Settings.BackColor. This overwrites any colour
                // set directly on Properties.
                Properties.BackColor = value ? Color.Linen : Settings.BackColor;
            }
        }
                     
        /// <summary>
        /// Reconnects the connectors.
        /// </summary>
        private void ReconnectConnectors()
        {
            // Splits the loaded elements into connectors and everything else, because only
            // non-connector elements are searched for the contacts a connector's ends refer to.
            List<IDiagramElement> elements = new List<IDiagramElement>();
            List<IDiagramElement> connectors = new List<IDiagramElement>();

            foreach (IDiagramElement elem in mElementManager.Elements)
            {
                if (elem is IDiagramConnector)
                {
                    connectors.Add(elem);
                }
                else
                {
                    elements.Add(elem);
                }
            }

            // For each connector, every contact of every non-connector element is compared by ID.
            // The work grows with connectors times contacts: 3 connectors and 20 contacts make 60
            // comparisons per end.
            foreach (IDiagramConnector elem in connectors)
            {
                foreach (IDiagramElement temp in elements)
                {
                    foreach (DiagramContact contact in temp.Contacts)
                    {
                        // On an ID match, the connector's from end is pointed at the contact
                        // object owned by the element, and the connector is added to that
                        // contact's list. An end with no matching ID keeps the contact object it
                        // was loaded with.
                        if (elem.FromContact.ID == contact.ID)
                        {
                            elem.FromContact = contact;
                            contact.Connectors.Add(elem);
                        }
                        // The to end is matched the same way, independently of the from end.
                        if (elem.ToContact.ID == contact.ID)
                        {
                            elem.ToContact = contact;
                            contact.Connectors.Add(elem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the XML attribute overrides used to serialise the diagram elements and contacts.
        /// </summary>
        /// <returns>The attribute overrides.</returns>
        protected internal XmlAttributeOverrides GetXmlAttributeOverrides()
        {
            // A fresh overrides object on each call lets the virtual hook rebuild the complete
            // type list every time.
            XmlAttributeOverrides over = new XmlAttributeOverrides();
            OnRegisterXMLAttributeOverrides(over);
            return over;
        }

        /// <summary>
        /// Registers the standard element and contact types, along with all registered types,
        /// in the attribute overrides.
        /// </summary>
        /// <param name="xmlAttributeOverrides">The attribute overrides to fill.</param>
        internal virtual void OnRegisterXMLAttributeOverrides(XmlAttributeOverrides xmlAttributeOverrides)
        {
            // Built-in element types, each under a fixed XML element name. An element name not
            // listed here, or among the registered types, is not read back into an element.
            XmlAttributes elementAttributes = new XmlAttributes();
            elementAttributes.XmlElements.Add(new XmlElementAttribute("RectangleGraphicElement", typeof(RectangleGraphicElement)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("EllipseGraphicElement", typeof(EllipseGraphicElement)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("NoteGraphicElement", typeof(NoteGraphicElement)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("Group", typeof(Omron.Controls.DiagramEditor.InterfaceImplementations.Group)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("IOElement", typeof(IOElement)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("ConnectorGraphicElement", typeof(ConnectorGraphicElement)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("GradientFillRectangle", typeof(GradientFillRectangle)));
            elementAttributes.XmlElements.Add(new XmlElementAttribute("TextElement", typeof(TextElement)));
            // Registered element types follow, named by Type.Name without a namespace. Two
            // registered types that share a short name would therefore get the same XML name.
            foreach (Type type in mElementTypes)
            {
                elementAttributes.XmlElements.Add(new XmlElementAttribute(type.Name, type));
            }

            // Contacts get their own list: the built-in Contact under the name "Contact", then
            // every registered contact type by short name.
            XmlAttributes contactAttributes = new XmlAttributes();
            contactAttributes.XmlElements.Add(new XmlElementAttribute("Contact", typeof(Contact)));
            foreach (Type type in mContactTypes)
            {
                contactAttributes.XmlElements.Add(new XmlElementAttribute(type.Name, type));
            }

            // The overrides apply only to XmlDiagram.Elements, Group.Elements and
            // DiagramElement.Contacts. Those are the members whose items can be any registered type.
            xmlAttributeOverrides.Add(typeof(XmlDiagram), "Elements", elementAttributes);
            // Every DiagramElement's Contacts member accepts the same contact list, so registered
            // contacts can appear on any element.
            xmlAttributeOverrides.Add(typeof(DiagramElement), "Contacts", contactAttributes);
            // Group.Elements shares the attributes object used for XmlDiagram.Elements. Anything
            // allowed at top level can also be nested in a group, including further groups.
            xmlAttributeOverrides.Add(typeof(Omron.Controls.DiagramEditor.InterfaceImplementations.Group), "Elements", elementAttributes);
        }
        #endregion

        /// <summary>
        /// Target of every forwarded command and query. The constructor sets it to
        /// diagramEditorView2, and the two GotFocus handlers switch it between the views. Nothing
        /// in this class sets it back to null.
        /// </summary>
        private DiagramEditorView lastDiagramEditorViewWithFocus;
        /// <summary>
        /// Null until Culture is assigned. Both views start with a null culture as well.
        /// </summary>
        private System.Globalization.CultureInfo mCulture;

        #region Context Menu

        /// <summary>
        /// Gets a value indicating whether the control has an extended menu.
        /// </summary>
        public virtual bool HasExtendedMenu
        {
            // Nothing in this class assigns extendedMenu, so this is false unless a derived class
            // sets the field.
            get { return extendedMenu != null; }
        }

        /// <summary>
        /// Initializes the context menu.
        /// </summary>
        protected virtual void InitializeContextMenu()
        {

        }

        /// <summary>
        /// Gets the extended menu instance.
        /// </summary>
        /// <value>The extended menu.</value>
        public System.Windows.Forms.ContextMenuStrip ExtendedMenu
        {
            // Returns whatever a derived class placed in extendedMenu, possibly null.
            get { return extendedMenu; }
        }

        /// <summary>
        /// Left for derived classes to create. HasExtendedMenu and ExtendedMenu only read it.
        /// </summary>
        protected System.Windows.Forms.ContextMenuStrip extendedMenu;

        #endregion

        #region Class Variables
        /// <summary>
        /// Element types added by RegisterXmlElementType. The list is read each time the XML
        /// overrides are built, and nothing removes entries.
        /// </summary>
        private List<Type> mElementTypes = new List<Type>();
        /// <summary>
        /// Contact types added by RegisterXmlContactType, read in the same way as the element
        /// types.
        /// </summary>
        private List<Type> mContactTypes = new List<Type>();
        
        /// <summary>
        /// Default title. Title only stores and returns it.
        /// </summary>
        private string mTitle="Diagram Editor Control";

        // internals
        private DiagramSettings mSettings= new DiagramSettings();
        /// <summary>
        /// Diagram-level properties shared by both views. The whole object is replaced when a
        /// diagram is loaded or Properties is assigned.
        /// </summary>
        private DiagramEditorProperties mProperties = new DiagramEditorProperties();        
        /// <summary>
        /// The single element store, given to both views in the constructor, which is why both
        /// panes show the same elements.
        /// </summary>
        private ElementManager mElementManager = new ElementManager();
        /// <summary>
        /// Shared by both views, so an undo in either pane reverts changes made in the other.
        /// </summary>
        private UndoRedoManager mUndoRedoManager = new UndoRedoManager();
        /// <summary>
        /// Optional. It stays null until PropertyGrid is assigned, and ReadXml skips the grid
        /// update while it is null.
        /// </summary>
        private PropertyGrid mPropertyGrid=null;
        /// <summary>
        /// Starts false. It changes only through ReadOnly, which also passes the value to both
        /// views.
        /// </summary>
        private bool readOnly;
        #endregion

        #region Protected Methods

        /// <summary>
        /// Return true if a connection between startElemnt and endElement is valid, else false.
        /// </summary>
        /// <param name="startElement"></param>
        /// <param name="endElement"></param>
        /// <returns></returns>
        protected internal virtual bool CanConnect(IDiagramElement startElement, IDiagramElement endElement)
        {
            // The default rule only refuses to connect an element to itself, compared by
            // reference. A derived control can narrow it further.
            return startElement != endElement;
        }

        private DiagramEditorView GetFocusedView()
        {
            // Simply returns the last view that received focus. The callers' null checks matter
            // only before the constructor has set the field.
            return lastDiagramEditorViewWithFocus;
        }

        #endregion
           
        #region Utility Methods
        /// <summary>
        /// Determines whether [is element selected].
        /// </summary>
        /// <param name="n">The n.</param>
        /// <returns></returns>
        private bool AreElementsSelected(int n)
        {
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // True when the focused view has at least n selected elements. For n of 2 with one
                // selection, it gives false.
                retVal = view.SelectedElementsCount() >= n;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the selected elements.
        /// </summary>
        /// <value>The selected elements.</value>
        protected LinkedList<IDiagramElement> SelectedElements
        {
            get
            {
                DiagramEditorView view = null;
                if ((view = GetFocusedView()) != null)
                {
                    return view.SelectedElements;
                }
                // Null only when there is no focused view, which callers must allow for.
                return null;
            }
        }

        internal void ClearSelection(DiagramEditorView view)
        {
            // Clears the selection in the view other than the one passed. Any argument that is not
            // diagramEditorView1, including null, clears diagramEditorView1.
            if (view == diagramEditorView1)
            {
                diagramEditorView2.ClearCurrentSelection();
            }
            else
            {
                diagramEditorView1.ClearCurrentSelection();
            }
        }

        public void UpdatePropertyGrid()
        {
            // Only diagramEditorView1 is asked to refresh the grid, whichever view has focus.
            diagramEditorView1.UpdatePropertyGrid();
        }

        public void UpdateScrollBars()
        {
            DiagramEditorView view = GetFocusedView();
            if (view != null)
            {
                // Scroll bars are recalculated for the focused view only.
                view.SetScrollBars();
            }
        }

        /// <summary>
        /// Deserializes the diagram from an external source using the default
        /// read and write format.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="diagram">The diagram.</param>
        /// <returns></returns>
        public virtual bool DeserializeDiagram(string source, out XmlDiagram diagram)
        {
            bool retVal = false;

            // Parses a complete XML diagram document from a string and hands it back, without
            // changing this control's elements or properties.
            StringReader sr = new StringReader(source);

            XmlAttributeOverrides over=this.GetXmlAttributeOverrides();
            // Always uses the base XmlDiagram type, unlike ReadXml, which uses GetXmlSaveType.
            // Registered element and contact types are still recognised through the overrides.
            Type xmlDiagramType = typeof(XmlDiagram);
            XmlSerializer ser = new XmlSerializer(xmlDiagramType, over);

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTD content is refused and no resolver is set, so the reader does not load external
            // entities or documents while parsing.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            XmlReader xmlReader = XmlReader.Create(sr, readerSettings);

            // A parse error throws out of this method. False is returned only if the serializer
            // yields null.
            diagram = (XmlDiagram)ser.Deserialize(xmlReader);
            if (diagram != null)
            {
                retVal = true;
            }

            sr.Close();
            
            return retVal;
        }

        /// <summary>
        /// Sets the value of a property in an object. If the object does not contain
        /// the property this function returns false, if the value is invalid an exception
        /// is generated.
        /// </summary>
        /// <param name="obj">The object containing the property.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="val">The value to set the property to.</param>
        /// <returns></returns>
        private bool SetProperty(object obj, string propertyName, object val)
        {
            try
            {
                // Looks the property up by exact name on the object's runtime type. A missing name
                // returns false without touching the object.
                PropertyInfo p = obj.GetType().GetProperty(propertyName);
                if (p != null)
                {
                    p.SetValue(obj,val,null);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any exception from the lookup or the setter, including one for an invalid value,
                // is caught and reported as false. An undo or redo step whose property change
                // fails therefore has no visible effect.
                return false;
            }
            
        }
        #endregion

        #region Event Handlers


        protected virtual bool OnElementAdding(IDiagramElement element)
        {
            // All handlers share one args object, so whatever Cancel holds after the last handler
            // decides. With no subscribers, the add always goes ahead.
            if (mElementAddingEventHandler != null)
            {
                AddingDiagramElementEventArgs args = new AddingDiagramElementEventArgs(element);
                mElementAddingEventHandler(this, args);
                return !args.Cancel;
            }
            return true;
        }

        protected virtual void OnElementAdded(IDiagramElement element)
        {
            if( mElementAddedEventHandler != null )
            {
                // Raised only when someone is subscribed. The args carry the element that the
                // manager reported as added.
                mElementAddedEventHandler(this, new DiagramElementEventArgs(element));
            }
        }

        protected virtual void OnElementDeleted(IDiagramElement element)
        {
            if( mElementDeletedEventHandler != null )
            {
                // Raised only when someone is subscribed. The args carry the element the manager
                // reported as deleted.
                mElementDeletedEventHandler(this, new DiagramElementEventArgs(element));
            }
        }                   


        protected virtual void OnDiagramChanged()
        {
            if (mDiagramChangedEventHandler != null)
            {
                // DiagramChanged passes this control as sender and carries no details of what
                // changed.
                mDiagramChangedEventHandler(this);
            }
        }

        protected virtual void OnZoomFactorChanged(float zoomFactor)
        {
            if( mZoomFactorChangedEventHandler != null )
            {
                // The zoom event passes only the factor, with no sender, and is not raised when
                // nobody is subscribed.
                mZoomFactorChangedEventHandler(zoomFactor);
            }
        }

        #endregion
        
        #region Commands
        
        #region Access Properties

        /// <summary>
        /// Get/Sets the title associated with the Diagram
        /// </summary>
        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }
        #endregion
       
        public DiagramSettings Settings
        {
            get
            {
                return mSettings;
            }
            set
            {
                // Null is ignored and the current settings are kept. A new object affects later
                // reads, such as the spacing step and the ReadOnly colour, but is not copied into
                // Properties here.
                if (value == null)
                {
                    return;
                }
                mSettings = value;

            }
        }

        /// <summary>
        /// The culture or 'language' of the instance of the control
        /// </summary>
        public virtual CultureInfo Culture
        {
            get
            {
                return mCulture;
            }
            set
            {
                // Only a different culture is passed on. StringResources.Culture is set on the
                // type itself, so it is not limited to this control's instance.
                if (mCulture != value)
                {
                    mCulture = value;
                    StringResources.Culture = value;
                    this.diagramEditorView1.Culture = value;
                    this.diagramEditorView2.Culture = value;                    
                }
            }
        }

        /// <summary>
        /// The properties of the DiagramEditorControl.
        /// Not the properties of the element but the diagram.
        /// </summary>
        public DiagramEditorProperties Properties
        {
            get
            {
                return mProperties;
            }
            set
            {
                // The new object gets this control as ParentControl, is handed to both views, and
                // has its change event subscribed. The control is then repainted.
                mProperties = value;
                mProperties.ParentControl = this;
                diagramEditorView1.Properties=value;
                diagramEditorView2.Properties=value;
                mProperties.ElementChangedEvent+=new DiagramElementChangedEventHandler(properties_ElementChangedEvent);
                this.Invalidate();
            }
        }

        protected ElementManager ElementManager
        {
            // Exposes the shared element store to derived controls.
            get { return mElementManager; }
        }

        protected UndoRedoManager UndoRedoManager
        {
            // Exposes the shared undo/redo manager to derived controls.
            get { return mUndoRedoManager; }
        }

        #endregion

        #region Handlers

        #region Properties Handler
        private void properties_ElementChangedEvent(object sender, DiagramElementChangedEventArgs e)
        {
            // Records a diagram-level property change as a one-item transaction, directly through
            // the manager rather than through the focused view as element changes are. The
            // UndoRedoPageTransactionItem type later routes undo and redo to mProperties instead
            // of an element.
            mUndoRedoManager.StartUndoRedoTransaction();
            UndoRedoTransactionItem undoItem = new UndoRedoPageTransactionItem(UndoRedoTransactionType.Modify);
            undoItem.OldValue = e.OldValue;
            undoItem.NewValue = e.NewValue;
            undoItem.PropertyName = e.PropertyName;
            mUndoRedoManager.Add(undoItem);
            mUndoRedoManager.EndUndoRedoTransaction();
            // Both views are told which property changed and are repainted, since they display the
            // same properties object.
            diagramEditorView1.ElementPropertyChange(e.PropertyName);
            diagramEditorView2.ElementPropertyChange(e.PropertyName);
            diagramEditorView1.Invalidate();
            diagramEditorView2.Invalidate();
        }
        #endregion
        #region Property Grid

       
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // grab the selected paste for future reference
            Object selectedObject = ((PropertyGrid)s).SelectedObject;
            DiagramEditorProperties properties = selectedObject as DiagramEditorProperties;
        }

        #endregion

        #region Element Manager

        private void elementManager_ElementDeleted(object sender, DiagramElementEventArgs e)
        {
            // Relies on the element manager being the sender.
            Debug.Assert(sender != null);
            if (e.Element != null)
            {
                // The event is raised before the handler is detached. The Delete item recorded
                // below is what lets undo add the element back.
                OnElementDeleted(e.Element);
                // Removing a newly created delegate works because delegate equality compares
                // target and method. This detaches the handler attached in
                // elementManager_ElementAdded.
                e.Element.ElementChangedEvent -= new DiagramElementChangedEventHandler(element_ElementChangedEvent);                           

                mUndoRedoManager.Add(new UndoRedoTransactionItem(UndoRedoTransactionType.Delete, e.Element));
            }

        }

        private void elementManager_ElementAdding(object sender, AddingDiagramElementEventArgs e)
        {
            Debug.Assert(e.Element != null);
            if (e.Element != null)
            {
                // Turns a veto from this control's ElementAdding subscribers, or from an
                // OnElementAdding override, into a cancelled add in the manager.
                e.Cancel = !OnElementAdding(e.Element);
            }
        }

        private void elementManager_ElementAdded(object sender, DiagramElementEventArgs e)
        {
            Debug.Assert(e.Element != null);
            if (e.Element != null)
            {
                // Subscribers hear about the element first. It is then watched for changes, given
                // this control as its parent, initialised, and finally recorded for undo.
                OnElementAdded(e.Element);
                e.Element.ElementChangedEvent +=new DiagramElementChangedEventHandler(element_ElementChangedEvent);
                // ParentControl is set before Initialise, so the element already knows its parent
                // when it initialises.
                e.Element.ParentControl = this;
                e.Element.Initialise();
                
                // The Add item is what undoRedoManager_UndoEvent later reverses by removing the
                // element.
                mUndoRedoManager.Add(new UndoRedoTransactionItem(UndoRedoTransactionType.Add, e.Element));
            }
        }

        private void element_ElementChangedEvent(object sender, DiagramElementChangedEventArgs e)
        {
            // Wraps the modification and connector repositioning in one transaction on the focused
            // view, so one undo reverts the whole change. Without a focused view, the item is
            // added outside a transaction.
            if (lastDiagramEditorViewWithFocus != null)
            {
                lastDiagramEditorViewWithFocus.StartUndoRedoTransaction();
            }

            // The sender must be the changed element itself, since it is cast and stored as the
            // item's element.
            UndoRedoTransactionItem undoItem = new UndoRedoTransactionItem(UndoRedoTransactionType.Modify, (IDiagramElement)sender);
            undoItem.OldValue = e.OldValue;
            undoItem.NewValue = e.NewValue;
            undoItem.PropertyName = e.PropertyName;
            mUndoRedoManager.Add(undoItem);

            List<IDiagramElement> elementList = new List<IDiagramElement>();
            elementList.Add((IDiagramElement)sender);
            // Only the changed element is passed as the moved set, checked against every element
            // in the manager, so its connectors are repositioned to match its new state.
            ElementListHelperFunctions.RepositionElementsConnectors(elementList, mElementManager.GetElements());

            if (lastDiagramEditorViewWithFocus != null)
            {
                lastDiagramEditorViewWithFocus.EndUndoRedoTransaction();
            }

        }

        #endregion

        #region UndoRedo Manager

        private void undoRedoManager_RedoEvent(UndoRedoTransactionItem transaction)
        {

            // Redo replays a transaction forwards. Each case mirrors the matching case in
            // undoRedoManager_UndoEvent.
            switch (transaction.transaction)
            {
                case UndoRedoTransactionType.Add:
                    // Redo of an add puts the element back. A connector is also relinked to the
                    // contacts it joins.
                    mElementManager.AddElement(transaction.element);
                        if (transaction.element is IDiagramConnector)
                        {
                            ReconnectElement(transaction.element);
                        }
                    break;
                case UndoRedoTransactionType.Delete:
                    // Redo of a delete removes the element again and, for a connector, breaks its
                    // connection.
                    mElementManager.RemoveElement(transaction.element);
                        if (transaction.element is IDiagramConnector)
                        {
                            DisconnectElement(transaction.element);
                        }
                    break;
                case UndoRedoTransactionType.Modify:
                    // Redo applies NewValue. Page items go to mProperties, and other items go to
                    // the element they were recorded against.
                    if (transaction is UndoRedoPageTransactionItem)
                    {
                        SetProperty(mProperties, transaction.PropertyName, transaction.NewValue);
                    }
                    else
                    {
                        SetProperty(transaction.element, transaction.PropertyName, transaction.NewValue);
                    }
                    break;
                case UndoRedoTransactionType.Selection:
                    if (transaction is UndoRedoViewStateTransactionItem)
                    {
                        UndoRedoViewStateTransactionItem item = transaction as UndoRedoViewStateTransactionItem;
                        // Selection is restored in the focused view, whichever view it was
                        // recorded in.
                        this.GetFocusedView().SetSelectedElements(item.selectedElements);
                    }
                    break;
                case UndoRedoTransactionType.ZOrder:
                    {
                        // need to re-arrange the list and rebuild the content.
                        if (transaction is UndoRedoZOrderTransactionItem)
                        {
                            UndoRedoZOrderTransactionItem item = transaction as UndoRedoZOrderTransactionItem;

                            // Z-order is restored by emptying the manager and adding back the
                            // stored list in order. That list must hold every element, because
                            // anything missing from it drops out of the diagram.
                            mElementManager.Clear();
                            foreach (IDiagramElement elem in item.selectedElements)
                            {
                                mElementManager.AddElement(elem);
                            }
                        }
                    }
                    break;
                default:
                    break;

            }
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                // After any replay, the focused view refreshes the grid and both panes repaint,
                // because either may show the affected elements.
                view.UpdatePropertyGrid();
            }
            diagramEditorView1.Invalidate();
            diagramEditorView2.Invalidate();
        }

        private void undoRedoManager_UndoEvent(UndoRedoTransactionItem transaction)
        {
                    
            // Undo replays a transaction backwards.
            switch( transaction.transaction )
            {
                case UndoRedoTransactionType.Add:
                    // Undo of an add removes the element. DisconnectElement ignores elements that
                    // are not connectors, so no type test is needed here.
                    mElementManager.RemoveElement(transaction.element);
                    DisconnectElement(transaction.element);                        
                    break;
                case UndoRedoTransactionType.Delete:
                    // Undo of a delete adds the element back and, for a connector, relinks its
                    // contacts.
                    mElementManager.AddElement(transaction.element);
                        if (transaction.element is IDiagramConnector)
                        {
                            ReconnectElement(transaction.element);
                        }
                    break;
                case UndoRedoTransactionType.Modify:
                    if (transaction is UndoRedoPageTransactionItem)
                    {
                        // Undo applies OldValue. If a Width changed from 40 to 60, undo sets 40
                        // and redo sets 60.
                        SetProperty(mProperties, transaction.PropertyName, transaction.OldValue);
                    }
                    else
                    {
                        SetProperty(transaction.element, transaction.PropertyName, transaction.OldValue);
                    }
                    break;
                case UndoRedoTransactionType.Selection:
                    if (transaction is UndoRedoViewStateTransactionItem)
                    {
                        UndoRedoViewStateTransactionItem item = transaction as UndoRedoViewStateTransactionItem;
                        // As in redo, the stored selection goes to the focused view.
                        this.GetFocusedView().SetSelectedElements(item.selectedElements);
                    }
                    break;
                case UndoRedoTransactionType.ZOrder:
                    {
                        // need to re-arrange the list and rebuild the content.
                        if (transaction is UndoRedoZOrderTransactionItem)
                        {
                            UndoRedoZOrderTransactionItem item = transaction as UndoRedoZOrderTransactionItem;

                            // This rebuilds the full element order in the same way as the redo
                            // case, so the stored list must again contain every element.
                            mElementManager.Clear();
                            foreach (IDiagramElement elem in item.selectedElements)
                            {
                                mElementManager.AddElement(elem);
                            }
                        }
                    }
                    break;
                default:
                    break;

            }
            DiagramEditorView view = null;
            if ((view = GetFocusedView()) != null)
            {
                view.UpdatePropertyGrid();
            }
            // Both panes repaint after an undo, whichever one had focus.
            diagramEditorView1.Invalidate();
            diagramEditorView2.Invalidate();
        }

        /// <summary>
        /// Reconnects a connector element back to the contacts it is connected to.
        /// </summary>
        /// <param name="element"></param>
        private void ReconnectElement(IDiagramElement element)
        {
            IDiagramConnector connection = element as IDiagramConnector;
            if (connection != null)
            {
                // Connects only when the contacts accept each other and the from contact does not
                // already hold this connector. A connection already in place is therefore never added twice.
                if (connection.FromContact.CanConnect(connection.ToContact) &&
                    !connection.FromContact.Connectors.Contains(connection))
                {
                    // The connection is made from the from contact towards the to contact.
                    connection.FromContact.MakeConnection(connection.ToContact);
                }
            }
        }

        /// <summary>
        /// Disconnects a connector element from the contacts it is connected to.
        /// </summary>
        /// <param name="element">The element.</param>
        private void DisconnectElement(IDiagramElement element)
        {
            IDiagramConnector connection = element as IDiagramConnector;
            if (connection != null)
            {                
                // Disconnecting is skipped when the from contact holds no connectors at all.
                if (connection.FromContact.Connectors.Count > 0)
                {
                    // check if the connector exists.
                    connection.FromContact.DestroyConnection(connection.ToContact);
                }
            }
        }

        private void undoRedoManager_TransactionEvent()
        {
            // Every transaction the undo/redo manager reports is raised as DiagramChanged.
            OnDiagramChanged();

        }
        #endregion

        #region DiagramEditorView
 
        private void diagramEditorView2_GotFocus(object sender, EventArgs e)
        {
            // first check if we are selecting a different view 
            if (lastDiagramEditorViewWithFocus != diagramEditorView2)
            {
                lastDiagramEditorViewWithFocus = diagramEditorView2;
                // Calls the newly focused view's OnZoomFactorChanged, so it can report its own
                // zoom factor now that it is the target of zoom commands.
                lastDiagramEditorViewWithFocus.OnZoomFactorChanged();

                // The two SelectedElements collections are compared by reference, not by content.
                // OnSelectionChanged fires whenever the views hold different collection objects.
                if (diagramEditorView1.SelectedElements != diagramEditorView2.SelectedElements)
                {
                    this.OnSelectionChanged(e);
                }
            }
            
        }

        private void diagramEditorView1_GotFocus(object sender, EventArgs e)
        {
            // first check if we are selecting a different view 
            if (lastDiagramEditorViewWithFocus != diagramEditorView1)
            {
                // This mirrors diagramEditorView2_GotFocus: the field moves to view 1 only when
                // focus actually changes.
                lastDiagramEditorViewWithFocus = diagramEditorView1;
                lastDiagramEditorViewWithFocus.OnZoomFactorChanged();

                if (diagramEditorView1.SelectedElements != diagramEditorView2.SelectedElements)
                {
                    this.OnSelectionChanged(e);
                }
            }
        }

        private void diagramEditorView1_ZoomFactorChanged(float scaleFactor)
        {
            // Despite its name, this handler is wired to both views in the constructor, so either
            // pane's zoom change raises ZoomFactorChanged.
            OnZoomFactorChanged(scaleFactor);
        }

        private void diagramEditorView1_ConnectionMade( ConnectionMadeEventArgs args )
        {
            // Connections made in either pane reach the single virtual hook OnConnectionMade.
            OnConnectionMade( args );
        }
        private void diagramEditorView2_ConnectionMade(ConnectionMadeEventArgs args)
        {
            OnConnectionMade(args);
        }
        protected virtual void OnConnectionMade( ConnectionMadeEventArgs args )
        {
            
        }
        
        private void diagramEditorView_ElementDoubleClicked( DiagramElementMouseEventArgs args )
        {
            // Double clicks from either pane reach OnElementDoubleClicked with the view's
            // arguments unchanged.
            OnElementDoubleClicked( args );
        }

        /// <summary>
        /// Override this method to take action when element is double cliked
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnElementDoubleClicked( DiagramElementMouseEventArgs args )
        {

        }

        private void diagramEditorView_ElementClicked(DiagramElementMouseEventArgs args)
        {
            // Single clicks from either pane reach OnElementClicked.
            OnElementClicked(args);

        }

        /// <summary>
        /// Override this method to take action when element is clicked
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnElementClicked(DiagramElementMouseEventArgs args)
        {

        }

        private void diagramEditorView_ElementMouseHover(DiagramElementHoverEventArgs args)
        {
            // Hover starts from either pane reach OnElementMouseHover.
            OnElementMouseHover(args);
        }

        private void diagramEditorView_ElementMouseHoverEnd(object sender, EventArgs args)
        {
            // The sender passed on is the view, not this control.
            OnElementMouseHoverEnd(sender, args);
        }

        /// <summary>
        /// Override this method to take action when an element has the cursor hovering over it.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnElementMouseHover( DiagramElementHoverEventArgs args )
        {

        }

        /// <summary>
        /// Override this method to take action when an element no longer has the cursor hovering over it.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnElementMouseHoverEnd( object sender, EventArgs args )
        {
        }

        private void diagramEditorView_MouseMove(object sender, MouseEventArgs e)
        {
            // Raises this control's MouseMove with the view's own arguments, so the coordinates
            // are relative to the view, not to this control.
            OnMouseMove(e);
        }

        private void diagramEditorView_SelectionChanged(object sender, EventArgs args)
        {
            // Selection changes from either pane reach OnSelectionChanged. The GotFocus handlers
            // also call OnSelectionChanged.
            OnSelectionChanged(args);
        }

        private void diagramEditorView_SelectionPropertiesChanged(object sender, EventArgs args)
        {
            // Changes to the selected elements' properties reach OnSelectionPropertiesChanged.
            OnSelectionPropertiesChanged(args);
        }


        protected virtual void OnSelectionChanged(EventArgs args)
        {
        }

        protected virtual void OnSelectionPropertiesChanged(EventArgs args)
        {
        }

        private void diagramEditorView_ContextMenuOptionSelected(object sender, ContextMenuOptionSelectedEventArgs args)
        {
            // A context menu choice in either view is passed to the overridable hook.
            OnContextMenuOptionSelected(args);
        }

        /// <summary>
        /// Override this method to take action when a context menu item has been selected.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnContextMenuOptionSelected(ContextMenuOptionSelectedEventArgs args)
        {
        }

        private void diagramEditorView_ContextMenuOptionEnable(object sender, ContextMenuOptionEnableEventArgs args)
        {
            // Requests to enable menu items are passed to the overridable hook, which can change
            // the args.
            OnContextMenuOptionEnable(args);
        }

        /// <summary>
        /// Override this method to take action when enabling a context menu item.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnContextMenuOptionEnable(ContextMenuOptionEnableEventArgs args)
        {
        }

        private void diagramEditorView_ContextMenuOptionTranslate(object sender, ContextMenuOptionTranslateEventArgs args)
        {
            // Menu translation requests are passed to the overridable hook.
            OnContextMenuOptionTranslate(args);
        }

        /// <summary>
        /// Override this method to take action when translating context menu commands to/from control for design
        /// and implementation/application specific behavior.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnContextMenuOptionTranslate(ContextMenuOptionTranslateEventArgs args)
        {
        }
        #endregion

        #endregion

        #region Operations

        #region Edit Operations

        protected internal virtual bool AutoArrange()
        {
            // The base control has no layout algorithm, so it reports false.
            return false;
        }

        protected internal virtual bool ShowGrid()
        { 
            DiagramEditorView view = null;
            bool retVal = false;
            if ((view = GetFocusedView()) != null)
            {
                // Grid display is toggled on the focused view, which returns the result.
                retVal = view.ShowGrid();
            }
            return retVal;
        }

        #endregion

        #endregion
        
        /// <summary>
        /// Builds a horizontal split with the first view collapsed (SplitterDistance 0,
        /// Panel1MinSize 0, height 0), so only the second view is visible at first. Each view gets
        /// its own properties object and a null element manager here. The constructor and
        /// Initialise replace both with shared ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.diagramEditorView1 = new Omron.Controls.DiagramEditor.DiagramEditorView();
            this.diagramEditorView2 = new Omron.Controls.DiagramEditor.DiagramEditorView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // splitContainer1
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // splitContainer1.Panel1
            this.splitContainer1.Panel1.Controls.Add(this.diagramEditorView1);
            this.splitContainer1.Panel1MinSize = 0;
            // splitContainer1.Panel2
            this.splitContainer1.Panel2.Controls.Add(this.diagramEditorView2);
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new System.Drawing.Size(20, 20);
            this.splitContainer1.SplitterDistance = 0;
            this.splitContainer1.TabIndex = 0;
            // diagramEditorView1
            diagramEditorView1.AllowConnecting = true;
            diagramEditorView1.AllowCutCopyPaste = true;
            diagramEditorView1.AllowDeleting = true;
            diagramEditorView1.AllowDrop = true;
            diagramEditorView1.AllowLockPin = true;
            diagramEditorView1.AllowMoving = true;
            diagramEditorView1.AllowPropertyEditing = true;
            diagramEditorView1.AllowResizing = true;
            diagramEditorView1.AllowSelection = true;
            diagramEditorView1.AllowUndoRedo = true;
            diagramEditorView1.AllowZOrder = true;
            diagramEditorView1.AutoScroll = true;
            diagramEditorView1.AutoScrollMinSize = new System.Drawing.Size(1200, 900);
            diagramEditorView1.BackColor = System.Drawing.SystemColors.Window;
            diagramEditorView1.Culture = null;
            diagramEditorView1.Cursor = System.Windows.Forms.Cursors.Arrow;
            diagramEditorView1.DefaultEditorState = Omron.Controls.DiagramEditor.DiagramEditorView.DefaultEditorStates.Selecting;
            diagramEditorView1.Dock = System.Windows.Forms.DockStyle.Fill;
            diagramEditorView1.ElementManager = null;
            diagramEditorView1.Location = new System.Drawing.Point(0, 0);
            diagramEditorView1.Name = "diagramEditorView1";
            DiagramEditorProperties funcProps1 = new DiagramEditorProperties();
            funcProps1.ParentControl = null;
            funcProps1.XmlBackColor = "NamedColor:Window";
            funcProps1.XmlBackgroundImage = null;
            diagramEditorView1.Properties = funcProps1;
            diagramEditorView1.PropertyGrid = null;
            diagramEditorView1.ReadOnly = false;
            diagramEditorView1.Size = new System.Drawing.Size(20, 0);
            diagramEditorView1.TabIndex = 0;
            // diagramEditorView2
            diagramEditorView2.AllowConnecting = true;
            diagramEditorView2.AllowCutCopyPaste = true;
            diagramEditorView2.AllowDeleting = true;
            diagramEditorView2.AllowDrop = true;
            diagramEditorView2.AllowLockPin = true;
            diagramEditorView2.AllowMoving = true;
            diagramEditorView2.AllowPropertyEditing = true;
            diagramEditorView2.AllowResizing = true;
            diagramEditorView2.AllowSelection = true;
            diagramEditorView2.AllowUndoRedo = true;
            diagramEditorView2.AllowZOrder = true;
            diagramEditorView2.AutoScroll = true;
            diagramEditorView2.AutoScrollMinSize = new System.Drawing.Size(1200, 900);
            diagramEditorView2.BackColor = System.Drawing.SystemColors.Window;
            diagramEditorView2.Culture = null;
            diagramEditorView2.Cursor = System.Windows.Forms.Cursors.Arrow;
            diagramEditorView2.DefaultEditorState = Omron.Controls.DiagramEditor.DiagramEditorView.DefaultEditorStates.Selecting;
            diagramEditorView2.Dock = System.Windows.Forms.DockStyle.Fill;
            diagramEditorView2.ElementManager = null;
            diagramEditorView2.Location = new System.Drawing.Point(0, 0);
            diagramEditorView2.Name = "diagramEditorView2";
            DiagramEditorProperties funcProps2 = new DiagramEditorProperties();
            funcProps2.ParentControl = null;
            funcProps2.XmlBackColor = "NamedColor:Window";
            funcProps2.XmlBackgroundImage = null;
            diagramEditorView2.Properties = funcProps2;
            diagramEditorView2.PropertyGrid = null;
            diagramEditorView2.ReadOnly = false;
            diagramEditorView2.Size = new System.Drawing.Size(20, 16);
            diagramEditorView2.TabIndex = 0;

            // DiagramEditorControl
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DiagramEditorControl";
            this.Size = new System.Drawing.Size(20, 20);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Local Variables
        /// <summary>
        /// Disposed in Dispose when set. Nothing in this class assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the two panes. Dragging its splitter reveals diagramEditorView1.
        /// </summary>
        private SplitContainer splitContainer1;
        /// <summary>
        /// Upper pane. It starts collapsed and shares every model object with the lower pane.
        /// </summary>
        private DiagramEditorView diagramEditorView1;
        /// <summary>
        /// Lower pane, visible from the start and the initial target of commands.
        /// </summary>
        private DiagramEditorView diagramEditorView2;
        #endregion

        #region Construction

        /// <summary>
        /// The order matters. The views must exist before they are given the shared managers, and
        /// Initialise runs last, after every event is wired.
        /// </summary>
        public DiagramEditorControl()
        {
            InitializeComponent();
            
            // set up the link from the diagram editor control to the 
            // diagram editor properties.
            mProperties.ParentControl=this;
            // These Properties assignments run before Initialise subscribes
            // properties_ElementChangedEvent, so any change events they raise create no undo
            // items.
            this.Properties.BackColor = mSettings.BackColor;
            this.Properties.ShowGrid = mSettings.ShowGrid;
            this.Properties.SnapToGrid = mSettings.SnapToGrid;
            this.Properties.GridSize = mSettings.GridSize;

            // Both views get the same element manager, and the control listens to it so it can
            // raise its own element events and record undo items.
            diagramEditorView1.ElementManager = mElementManager;
            diagramEditorView2.ElementManager = mElementManager;
            mElementManager.ElementAdding += new AddingElementEventHandler(elementManager_ElementAdding);
            mElementManager.ElementAdded +=new ElementEventHandler(elementManager_ElementAdded);
            mElementManager.ElementDeleted += new ElementEventHandler(elementManager_ElementDeleted);

            // Both views share one undo/redo manager. The control performs the actual replay
            // through UndoEvent and RedoEvent.
            diagramEditorView1.UndoRedoManager = mUndoRedoManager;
            diagramEditorView2.UndoRedoManager = mUndoRedoManager;
            mUndoRedoManager.UndoEvent += new UndoRedoManager.PerformUndoDelegate(undoRedoManager_UndoEvent);
            mUndoRedoManager.RedoEvent += new UndoRedoManager.PerformUndoDelegate(undoRedoManager_RedoEvent);            
            mUndoRedoManager.TransactionEvent += new UndoRedoManager.TransactionDelegate(undoRedoManager_TransactionEvent);
            // diagramEditorView2 is the visible pane at start, so it is the command target until
            // the other view receives focus.
            lastDiagramEditorViewWithFocus = diagramEditorView2;

            //Join the event handlers to the diagram views
            diagramEditorView1.GotFocus += new EventHandler(diagramEditorView1_GotFocus);
            diagramEditorView2.GotFocus += new EventHandler(diagramEditorView2_GotFocus);
            diagramEditorView1.ZoomFactorChanged += new DiagramEditorView.UpdateEventZoomHandler(diagramEditorView1_ZoomFactorChanged);
            // diagramEditorView2 uses the same zoom handler as diagramEditorView1.
            diagramEditorView2.ZoomFactorChanged += new DiagramEditorView.UpdateEventZoomHandler(diagramEditorView1_ZoomFactorChanged);
            diagramEditorView1.ConnectionMade += new DiagramEditorView.ConnectionMadeEventHandler(diagramEditorView1_ConnectionMade);
            // Each view has its own ConnectionMade handler, and both end in OnConnectionMade.
            diagramEditorView2.ConnectionMade += new DiagramEditorView.ConnectionMadeEventHandler(diagramEditorView2_ConnectionMade);
            diagramEditorView1.ElementClicked += new DiagramEditorView.ElementMouseEventHandler(diagramEditorView_ElementClicked);
            diagramEditorView2.ElementClicked += new DiagramEditorView.ElementMouseEventHandler(diagramEditorView_ElementClicked);
            diagramEditorView1.ElementDoubleClicked += new DiagramEditorView.ElementMouseEventHandler(diagramEditorView_ElementDoubleClicked);
            diagramEditorView2.ElementDoubleClicked += new DiagramEditorView.ElementMouseEventHandler(diagramEditorView_ElementDoubleClicked);
            diagramEditorView1.ElementMouseHover += new DiagramEditorView.ElementHoverEventHandler(diagramEditorView_ElementMouseHover);
            diagramEditorView2.ElementMouseHover += new DiagramEditorView.ElementHoverEventHandler(diagramEditorView_ElementMouseHover);
            diagramEditorView1.ElementMouseHoverEnd += new EventHandler(diagramEditorView_ElementMouseHoverEnd);
            diagramEditorView2.ElementMouseHoverEnd += new EventHandler(diagramEditorView_ElementMouseHoverEnd);
            diagramEditorView1.MouseMove += new MouseEventHandler(diagramEditorView_MouseMove);
            diagramEditorView2.MouseMove += new MouseEventHandler(diagramEditorView_MouseMove);
            diagramEditorView1.SelectionChanged += new EventHandler(diagramEditorView_SelectionChanged);
            diagramEditorView2.SelectionChanged += new EventHandler(diagramEditorView_SelectionChanged);
            diagramEditorView1.SelectionPropertiesChanged += new EventHandler(diagramEditorView_SelectionPropertiesChanged);
            diagramEditorView2.SelectionPropertiesChanged += new EventHandler(diagramEditorView_SelectionPropertiesChanged);
            diagramEditorView1.ContextMenuOptionEnable += new EventHandler<ContextMenuOptionEnableEventArgs>(diagramEditorView_ContextMenuOptionEnable);
            diagramEditorView2.ContextMenuOptionEnable += new EventHandler<ContextMenuOptionEnableEventArgs>(diagramEditorView_ContextMenuOptionEnable);
            diagramEditorView1.ContextMenuOptionSelected += new EventHandler<ContextMenuOptionSelectedEventArgs>(diagramEditorView_ContextMenuOptionSelected);
            diagramEditorView2.ContextMenuOptionSelected += new EventHandler<ContextMenuOptionSelectedEventArgs>(diagramEditorView_ContextMenuOptionSelected);
            diagramEditorView1.ContextMenuOptionTranslate += new EventHandler<ContextMenuOptionTranslateEventArgs>(diagramEditorView_ContextMenuOptionTranslate);
            diagramEditorView2.ContextMenuOptionTranslate += new EventHandler<ContextMenuOptionTranslateEventArgs>(diagramEditorView_ContextMenuOptionTranslate);

            // Clears the element manager, initialises the views with this control and subscribes
            // the properties change handler.
            Initialise();
        }

        public DiagramEditorControl(DiagramSettings diagramSettings)
            : this()
        {
            // This runs after the parameterless constructor, which has already copied background
            // colour and grid values into Properties from the default settings. They are copied
            // again here from the supplied object; a null argument keeps the default settings.
            this.Settings = diagramSettings;
            // The handler is detached while the settings are copied, so these assignments raise no
            // undo items, then attached again.
            mProperties.ElementChangedEvent -= new DiagramElementChangedEventHandler(properties_ElementChangedEvent);
            this.Properties.BackColor = mSettings.BackColor;
            this.Properties.ShowGrid = mSettings.ShowGrid;
            this.Properties.SnapToGrid = mSettings.SnapToGrid;
            this.Properties.GridSize = mSettings.GridSize;
            mProperties.ElementChangedEvent += new DiagramElementChangedEventHandler(properties_ElementChangedEvent);

        }


        #endregion

        #region Initialise
        private void Initialise()
        {
            // The element manager is cleared first, so a repeated call, as from ReadXml, starts
            // from an empty diagram.
            mElementManager.Clear();

            // Gives derived controls a chance to build extendedMenu before the views are
            // initialised.
            InitializeContextMenu();

            // Each view is initialised with this control, which it can call back into.
            diagramEditorView1.Initialise(this);
            diagramEditorView2.Initialise(this);

            // This replaces the separate properties objects created in InitializeComponent with
            // the shared one.
            diagramEditorView1.Properties = this.mProperties;
            diagramEditorView2.Properties = this.mProperties;
            // Only the grid flags are copied here. Background colour and grid size come from the
            // constructors.
            this.mProperties.ShowGrid = this.mSettings.ShowGrid;
            this.mProperties.SnapToGrid = this.mSettings.SnapToGrid;

            // From here on, diagram property changes are recorded for undo.
            mProperties.ElementChangedEvent += new DiagramElementChangedEventHandler(properties_ElementChangedEvent);

            // Focus goes to the visible lower pane. If the focus field pointed elsewhere, its
            // GotFocus handler moves it back to diagramEditorView2.
            diagramEditorView2.Focus();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets the base class release
            // the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    };
}
