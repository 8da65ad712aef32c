/*
 * Editor canvas that draws the elements of an ElementManager, scaled by a zoom factor and offset
 * by the scroll position, and turns mouse, keyboard, clipboard, drag-and-drop and context menu
 * input into edits of that manager. View points become diagram points through ToDiagram, and
 * element rectangles go back through ToView, so hit tests and edits work in diagram units. A mouse
 * drag runs as a small state machine: OnMouseDown picks a DragMode and, for moves, resizes and
 * route edits, opens an undo transaction that OnMouseUp closes, while OnMouseMove applies each
 * step in between. Most other edits wrap their changes in StartUndoRedoTransaction and
 * EndUndoRedoTransaction, and selection changes reach the repaint, the property grid and listeners
 * through OnSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// The editor canvas. It paints the elements of the shared ElementManager at the current zoom
    /// and scroll position, and turns mouse, keyboard and drag and drop input into edits: select,
    /// move, resize, connect, delete, paste and drop. Every edit runs inside one undo transaction
    /// of the shared UndoRedoManager.
    /// </summary>
    public class DiagramEditorView : UserControl
    {
        #region Types

        /// <summary>
        /// What a left drag on the empty canvas does.
        /// </summary>
        public enum DefaultEditorStates
        {
            Selecting,
            /// <summary>
            /// Panning: a left drag scrolls the canvas instead of selecting.
            /// </summary>
            Panning,
            /// <summary>
            /// Zooming: each left press zooms in, and a press with Shift zooms out.
            /// </summary>
            Zooming
        }

        /// <summary>
        /// What the current mouse drag does.
        /// </summary>
        private enum DragMode
        {
            None,
            Moving,
            Resizing,
            /// <summary>
            /// Connecting: a drag from a contact; a dashed line runs from that contact to lastPoint
            /// until OnMouseUp calls Connect.
            /// </summary>
            Connecting,
            /// <summary>
            /// Manipulating: a drag of the route handle of an IManipulableConnector.
            /// </summary>
            Manipulating,
            /// <summary>
            /// RubberBand: selecting by a rectangle drawn from dragStart on the empty canvas.
            /// </summary>
            RubberBand,
            /// <summary>
            /// Panning is the only mode that works in client coordinates, because the scrolling it
            /// causes changes what ToDiagram returns.
            /// </summary>
            Panning
        }

        /// <summary>
        /// Event handler delegate for zoom factor changed event
        /// </summary>
        public delegate void UpdateEventZoomHandler(float zoomFactor);

        /// <summary>
        /// Event handler delegate for connection made event
        /// </summary>
        public delegate void ConnectionMadeEventHandler(ConnectionMadeEventArgs args);

        /// <summary>
        /// Event handler delegate for element click events
        /// </summary>
        public delegate void ElementMouseEventHandler(DiagramElementMouseEventArgs args);

        /// <summary>
        /// Event handler delegate for element hover event
        /// </summary>
        public delegate void ElementHoverEventHandler(DiagramElementHoverEventArgs args);

        #endregion

        #region Events

        /// <summary>Fired when the zoom factor has changed.</summary>
        public event UpdateEventZoomHandler ZoomFactorChanged;
        /// <summary>Fired when the user has connected two elements.</summary>
        public event ConnectionMadeEventHandler ConnectionMade;
        /// <summary>Fired when an element is clicked.</summary>
        public event ElementMouseEventHandler ElementClicked;
        /// <summary>Fired when an element is double clicked.</summary>
        public event ElementMouseEventHandler ElementDoubleClicked;
        /// <summary>Fired when the cursor rests on an element.</summary>
        public event ElementHoverEventHandler ElementMouseHover;
        /// <summary>Fired when the cursor leaves the element it rested on.</summary>
        public event EventHandler ElementMouseHoverEnd;
        /// <summary>Fired when the selection has changed.</summary>
        public event EventHandler SelectionChanged;
        /// <summary>Fired when a property of the selected elements has changed.</summary>
        public event EventHandler SelectionPropertiesChanged;
        /// <summary>Fired for each context menu item when the menu opens.</summary>
        public event EventHandler<ContextMenuOptionEnableEventArgs> ContextMenuOptionEnable;
        /// <summary>Fired when a context menu item is chosen.</summary>
        public event EventHandler<ContextMenuOptionSelectedEventArgs> ContextMenuOptionSelected;
        /// <summary>Fired for each context menu item to give it its text.</summary>
        public event EventHandler<ContextMenuOptionTranslateEventArgs> ContextMenuOptionTranslate;

        #endregion

        #region Class Variables

        private const float minZoom = 0.25f;
        private const float maxZoom = 4f;
        /// <summary>
        /// Each ZoomIn multiplies by 1.25 and each ZoomOut divides by it. Example: from 1, six
        /// ZoomIn calls give about 3.81 and the seventh asks for 4.77, which SetZoom clamps to 4;
        /// seven ZoomOut calls ask for about 0.21 and end at 0.25.
        /// </summary>
        private const float zoomStep = 1.25f;
        /// <summary>
        /// Paste shifts its copies by this many diagram units right and down, so a paste over the
        /// originals stays visible.
        /// </summary>
        private const int pasteOffset = 10;

        /// <summary>
        /// Set by Initialise; it supplies the default font, paste availability, connection rules,
        /// the extended menu, the print title and ClearSelection.
        /// </summary>
        private DiagramEditorControl parentControl;
        private ElementManager elementManager;
        private UndoRedoManager undoRedoManager;
        private DiagramEditorProperties properties = new DiagramEditorProperties();
        private PropertyGrid propertyGrid;
        private CultureInfo culture;
        private bool readOnly;
        /// <summary>
        /// Ordered selection: the first element is the primary one, drawn differently, owning the
        /// resize handles and anchoring moves and the align and size commands.
        /// </summary>
        private SelectedElementsMngt selection = new SelectedElementsMngt();
        private DefaultEditorStates defaultEditorState = DefaultEditorStates.Selecting;
        /// <summary>
        /// Kept between minZoom and maxZoom by SetZoom; every diagram coordinate is multiplied by
        /// it on screen.
        /// </summary>
        private float zoomFactor = 1f;

        private DragMode dragMode = DragMode.None;
        /// <summary>
        /// Diagram point of the mouse press, except while panning, when it holds the last client
        /// point of the cursor.
        /// </summary>
        private Point dragStart;
        /// <summary>
        /// Diagram point of the previous mouse move; moves and resizes skip events at the same
        /// point, and the connection line is drawn to it.
        /// </summary>
        private Point lastPoint;
        /// <summary>
        /// Offset of the press from the anchor element's location, so that element keeps its grip
        /// point under the cursor while moving; ResizeElements updates both offsets by reference.
        /// </summary>
        private int clickOffsetX;
        private int clickOffsetY;
        /// <summary>
        /// Set once the mouse moves during a drag; a release without movement counts as a click and
        /// raises ElementClicked.
        /// </summary>
        private bool dragged;
        /// <summary>
        /// Grab handle hit at the press; it tells the resize which edges follow the cursor.
        /// </summary>
        private GrabHandle hitHandle = GrabHandle.None;
        private IDiagramElement dragElement;
        private IDiagramContact dragContact;
        private Rectangle rubberBand = Rectangle.Empty;
        /// <summary>
        /// Element last reported by ElementMouseHover; EndHover clears it and raises
        /// ElementMouseHoverEnd, while a deletion clears it without the event.
        /// </summary>
        private IDiagramElement hoverElement;
        private ContextMenuStrip contextMenu = new ContextMenuStrip();

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public DiagramEditorView()
        {
            // Double-buffered user painting avoids flicker, ResizeRedraw repaints the whole canvas
            // on resize, and Selectable lets the view take focus for keyboard commands.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            // The menu is rebuilt on each Opening, so its items follow the current selection and
            // permissions.
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(contextMenu_Opening);
            this.ContextMenuStrip = contextMenu;
        }

        /// <summary>
        /// Joins the view to the control that owns it and starts with an empty selection.
        /// </summary>
        /// <param name="control">The owning control.</param>
        public void Initialise(DiagramEditorControl control)
        {
            parentControl = control;
            selection.Clear();
            // Zoom goes back to 1 before SetScrollBars, so the scroll area is sized for full size;
            // ZoomFactorChanged is not raised here.
            zoomFactor = 1f;
            SetScrollBars();
            Invalidate();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Feature switches read by the commands and by the mouse and keyboard handlers; as plain
        /// bool properties they start false, so the view allows none of these until the owner turns
        /// them on.
        /// </summary>
        public bool AllowConnecting { get; set; }
        public bool AllowCutCopyPaste { get; set; }
        public bool AllowDeleting { get; set; }
        public bool AllowLockPin { get; set; }
        public bool AllowMoving { get; set; }
        public bool AllowPropertyEditing { get; set; }
        public bool AllowResizing { get; set; }
        public bool AllowSelection { get; set; }
        public bool AllowUndoRedo { get; set; }
        public bool AllowZOrder { get; set; }

        /// <summary>
        /// The culture of the view.
        /// </summary>
        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        /// <summary>
        /// What a drag on the empty canvas does.
        /// </summary>
        public DefaultEditorStates DefaultEditorState
        {
            get { return defaultEditorState; }
            set
            {
                defaultEditorState = value;
                // The cursor shows the mode: a hand for panning, a cross for zooming and an arrow
                // for selecting.
                Cursor = value == DefaultEditorStates.Panning ? Cursors.Hand : (value == DefaultEditorStates.Zooming ? Cursors.Cross : Cursors.Arrow);
            }
        }

        /// <summary>
        /// The elements shown; shared by the views of one control.
        /// </summary>
        public ElementManager ElementManager
        {
            get { return elementManager; }
            set
            {
                // Handlers move from the old manager and its elements to the new one, so a
                // replaced manager no longer repaints this view and the new elements do.
                if (elementManager != null)
                {
                    elementManager.ElementAdded -= new ElementEventHandler(elementManager_ElementAdded);
                    elementManager.ElementDeleted -= new ElementEventHandler(elementManager_ElementDeleted);
                    foreach (IDiagramElement element in elementManager.Elements)
                    {
                        element.ElementInvalidateEvent -= new DiagramElementInvalidateEventHandler(element_ElementInvalidateEvent);
                    }
                }
                elementManager = value;
                if (elementManager != null)
                {
                    // Elements added later get their invalidate handler in
                    // elementManager_ElementAdded.
                    elementManager.ElementAdded += new ElementEventHandler(elementManager_ElementAdded);
                    elementManager.ElementDeleted += new ElementEventHandler(elementManager_ElementDeleted);
                    foreach (IDiagramElement element in elementManager.Elements)
                    {
                        element.ElementInvalidateEvent += new DiagramElementInvalidateEventHandler(element_ElementInvalidateEvent);
                    }
                }
            }
        }

        /// <summary>
        /// The undo history; shared by the views of one control.
        /// </summary>
        public UndoRedoManager UndoRedoManager
        {
            get { return undoRedoManager; }
            set { undoRedoManager = value; }
        }

        /// <summary>
        /// The properties of the diagram: background, grid and layout size.
        /// </summary>
        public DiagramEditorProperties Properties
        {
            get { return properties; }
            set
            {
                // A new properties object may carry another layout size, so the scroll area is
                // recomputed before the repaint.
                properties = value;
                SetScrollBars();
                Invalidate();
            }
        }

        /// <summary>
        /// The property grid that shows the selection.
        /// </summary>
        public PropertyGrid PropertyGrid
        {
            get { return propertyGrid; }
            set { propertyGrid = value; }
        }

        /// <summary>
        /// Whether the diagram can be changed in this view.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            // Read through CanEdit: true blocks the commands that test CanEdit, while selection,
            // Copy, zoom and printing still work.
            set { readOnly = value; }
        }

        /// <summary>
        /// The selected elements; the first one is the reference for aligning and sizing.
        /// </summary>
        public LinkedList<IDiagramElement> SelectedElements
        {
            get { return selection.SelectedElements; }
        }

        /// <summary>
        /// The current zoom factor; 1 is full size.
        /// </summary>
        public float ZoomFactor
        {
            get { return zoomFactor; }
        }

        private bool CanEdit
        {
            // Edits need both a writable view and a manager; with no manager this is false, so
            // edit commands return before touching it.
            get { return !readOnly && elementManager != null; }
        }

        #endregion

        #region Selection

        public int SelectedElementsCount()
        {
            return selection.Count;
        }

        /// <summary>
        /// Empties the selection without raising SelectionChanged.
        /// </summary>
        public void ClearCurrentSelection()
        {
            // Unlike UnselectAll, this raises no SelectionChanged and leaves the property grid as
            // it was.
            selection.ClearCurrentSelection();
            Invalidate();
        }

        /// <summary>
        /// Keeps the given order, skipping elements outside the diagram and duplicates; the first
        /// kept element becomes primary. Example: [A, X, A, B] with X not in the diagram gives [A,
        /// B]. The manager must be set, and SelectionChanged is raised even when nothing is kept.
        /// </summary>
        public void SetSelectedElements(List<IDiagramElement> elements)
        {
            selection.ClearCurrentSelection();
            foreach (IDiagramElement element in elements)
            {
                if (elementManager.Elements.Contains(element) && !selection.Contains(element))
                {
                    selection.AddLast(element);
                }
            }
            OnSelectionChanged();
        }

        public bool SelectAll()
        {
            // Returns false without change when selection is off, there is no manager or the
            // diagram is empty; otherwise every element is selected in manager order and the first
            // becomes primary.
            if (!AllowSelection || elementManager == null || elementManager.Count == 0)
            {
                return false;
            }
            selection.Clear();
            foreach (IDiagramElement element in elementManager.Elements)
            {
                selection.AddLast(element);
            }
            OnSelectionChanged();
            return true;
        }

        public void UnselectAll()
        {
            // SelectionChanged is raised only when something was selected, so Escape on an empty
            // selection stays silent.
            if (selection.Count > 0)
            {
                selection.ClearCurrentSelection();
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// With add false the element replaces the selection; with add true it is toggled. Example:
        /// selection [A, B], a Ctrl-click on B gives [A] and a plain click on B gives [B]. The
        /// owning control's ClearSelection runs with this view before the event.
        /// </summary>
        private void Select(IDiagramElement element, bool add)
        {
            if (!add)
            {
                selection.ClearCurrentSelection();
            }
            if (selection.Contains(element))
            {
                // Clicking a selected element with Ctrl or Shift takes it out of the selection.
                if (add)
                {
                    selection.Remove(element);
                }
            }
            else
            {
                selection.AddLast(element);
            }
            if (parentControl != null)
            {
                parentControl.ClearSelection(this);
            }
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            // Repaint request, property grid, then the event, so listeners find the grid already
            // showing the new selection.
            Invalidate();
            UpdatePropertyGrid();
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the selected element in the property grid, or the diagram when none or several
        /// are selected.
        /// </summary>
        public void UpdatePropertyGrid()
        {
            // Without a grid, or with property editing off, the grid keeps whatever it showed
            // before.
            if (propertyGrid == null || !AllowPropertyEditing)
            {
                return;
            }
            if (selection.Count == 1)
            {
                // The primary element's Properties object is shown, not the element itself.
                propertyGrid.SelectedObject = selection.First.Properties;
            }
            else if (selection.Count > 1)
            {
                List<object> objects = new List<object>();
                foreach (IDiagramElement element in selection)
                {
                    objects.Add(element.Properties);
                }
                // With several objects the PropertyGrid shows only the properties they share, and
                // an edit there applies to each of them.
                propertyGrid.SelectedObjects = objects.ToArray();
            }
            else
            {
                // An empty selection shows the diagram's own properties.
                propertyGrid.SelectedObject = properties;
            }
        }

        /// <summary>
        /// Called when a diagram property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        public void ElementPropertyChange(string propertyName)
        {
            // Only a layout size change alters the scroll area; any other property needs only a
            // repaint.
            if (propertyName == "LayoutSize")
            {
                SetScrollBars();
            }
            Invalidate();
        }

        #endregion

        #region Transactions

        public void StartUndoRedoTransaction()
        {
            // Without an undo manager both transaction calls do nothing, so edits still apply but
            // are not recorded.
            if (undoRedoManager != null)
            {
                undoRedoManager.StartUndoRedoTransaction();
            }
        }

        public void EndUndoRedoTransaction()
        {
            if (undoRedoManager != null)
            {
                undoRedoManager.EndUndoRedoTransaction();
            }
        }

        /// <summary>
        /// Runs an edit of the selection inside one undo transaction and repaints.
        /// </summary>
        private bool EditSelection(Func<bool> edit)
        {
            // Returns false without calling edit when the view cannot edit. The transaction is
            // closed and the canvas repainted whatever edit returns, while
            // SelectionPropertiesChanged fires only when it returns true.
            if (!CanEdit)
            {
                return false;
            }
            StartUndoRedoTransaction();
            bool retVal = edit();
            EndUndoRedoTransaction();
            Invalidate();
            if (retVal && SelectionPropertiesChanged != null)
            {
                SelectionPropertiesChanged(this, EventArgs.Empty);
            }
            return retVal;
        }

        #endregion

        #region Edit Commands

        public void Undo()
        {
            if (AllowUndoRedo && undoRedoManager != null)
            {
                undoRedoManager.Undo();
                // The history may have removed selected elements, so they are dropped to keep the
                // selection inside the diagram.
                DropRemovedFromSelection();
            }
        }

        public void Redo()
        {
            if (AllowUndoRedo && undoRedoManager != null)
            {
                undoRedoManager.Redo();
                DropRemovedFromSelection();
            }
        }

        private void DropRemovedFromSelection()
        {
            foreach (IDiagramElement element in selection.GetElements())
            {
                if (!elementManager.Elements.Contains(element))
                {
                    selection.Remove(element);
                }
            }
            // Undo or redo may have changed the extent of the elements, so the scroll area is
            // recomputed.
            SetScrollBars();
            Invalidate();
        }

        public void Copy()
        {
            if (!AllowCutCopyPaste || selection.Count == 0)
            {
                return;
            }
            DragDropTransfer transfer = new DragDropTransfer();
            // The selection is taken with every connector running between selected elements, and
            // copies of these go to the clipboard, so later edits of the diagram do not change
            // what Paste adds.
            transfer.Elements.AddRange(ElementListHelperFunctions.CopyElements(ElementsWithInnerConnectors(selection.GetElements())));
            // The format name is this class's full name, which is what Paste and the drop code
            // look for; with false the data stays on the clipboard only while the application
            // runs.
            Clipboard.SetDataObject(new DataObject(typeof(DiagramEditorView).FullName, transfer), false);
        }

        public void Cut()
        {
            if (!AllowCutCopyPaste || !CanEdit || selection.Count == 0)
            {
                return;
            }
            // Copy runs first so the clipboard holds the elements before they go; locked or pinned
            // elements are copied but stay in the diagram, because DeleteSelection skips them.
            Copy();
            DeleteSelection();
        }

        public void Paste()
        {
            if (!AllowCutCopyPaste || !CanEdit)
            {
                return;
            }
            IDataObject data = Clipboard.GetDataObject();
            DragDropTransfer transfer = data == null ? null : data.GetData(typeof(DiagramEditorView).FullName) as DragDropTransfer;
            if (transfer == null)
            {
                return;
            }
            // Each paste adds fresh copies, so the same clipboard can be pasted again.
            List<IDiagramElement> elements = ElementListHelperFunctions.CopyElements(transfer.Elements);
            // The copies are shifted by pasteOffset in both axes, then AddElements adds and
            // selects them in one transaction, leaving out any the control refuses.
            ElementListHelperFunctions.OffsetElementsLocation(elements, new Point(pasteOffset, pasteOffset));
            AddElements(elements);
        }

        /// <summary>
        /// Deletes the selected elements that are neither locked nor pinned, with the connectors
        /// attached to them.
        /// </summary>
        public bool DeleteSelection()
        {
            if (!AllowDeleting || !CanEdit || selection.Count == 0)
            {
                return false;
            }
            List<IDiagramElement> elements = selection.GetElements();
            foreach (IDiagramElement element in elements.ToArray())
            {
                // Locked or pinned elements stay, but a selected connector is deleted even when
                // locked or pinned.
                if ((element.Locked || element.Pinned) && !(element is IDiagramConnector))
                {
                    elements.Remove(element);
                }
            }
            // Gathers each connector once: the selected connectors plus every connector on a
            // contact of a remaining element. Example: deleting A, linked to B by connector C,
            // removes C too while B stays.
            List<IDiagramConnector> connectors = new List<IDiagramConnector>();
            foreach (IDiagramElement element in elements)
            {
                IDiagramConnector connector = element as IDiagramConnector;
                if (connector != null)
                {
                    if (!connectors.Contains(connector))
                    {
                        connectors.Add(connector);
                    }
                    continue;
                }
                foreach (IDiagramContact contact in element.Contacts)
                {
                    foreach (IDiagramConnector attached in contact.Connectors)
                    {
                        if (!connectors.Contains(attached))
                        {
                            connectors.Add(attached);
                        }
                    }
                }
            }

            StartUndoRedoTransaction();
            // Connectors go first, so an undo brings their elements back before reconnecting them.
            foreach (IDiagramConnector connector in connectors)
            {
                // Read before DestroyConnection, so whether the connector is removed does not
                // depend on what that call does to the manager.
                bool inDiagram = elementManager.Elements.Contains(connector);
                if (connector.FromContact != null && connector.ToContact != null)
                {
                    // Unlinking both contacts keeps the surviving element from holding a connector
                    // that is no longer in the diagram.
                    connector.FromContact.DestroyConnection(connector.ToContact);
                }
                if (inDiagram)
                {
                    elementManager.RemoveElement(connector);
                }
            }
            foreach (IDiagramElement element in elements)
            {
                // Connectors were handled above, so only the other elements are removed here.
                if (!(element is IDiagramConnector))
                {
                    elementManager.RemoveElement(element);
                }
            }
            EndUndoRedoTransaction();

            // The whole selection is cleared, including the locked or pinned elements that stayed;
            // true is returned even when every selected element was kept.
            selection.ClearCurrentSelection();
            OnSelectionChanged();
            SetScrollBars();
            return true;
        }

        /// <summary>
        /// Adds elements to the diagram in one transaction and selects them. An element that the
        /// control refuses is left out.
        /// </summary>
        /// <param name="elements">The elements to add.</param>
        public void AddElements(List<IDiagramElement> elements)
        {
            // An empty list or a view that cannot edit returns before any transaction starts.
            if (!CanEdit || elements.Count == 0)
            {
                return;
            }
            StartUndoRedoTransaction();
            selection.ClearCurrentSelection();
            foreach (IDiagramElement element in elements)
            {
                // Elements without a font take the font from the owning control's settings.
                if (element.Font == null && parentControl != null)
                {
                    element.Font = parentControl.Settings.Font;
                }
                // AddingElement lets the control veto each element; only the added ones end up
                // selected.
                if (elementManager.AddingElement(element))
                {
                    elementManager.AddElement(element);
                    selection.AddLast(element);
                }
                else
                {
                    // A connector to a refused element is not left in its contacts.
                    IDiagramConnector connector = element as IDiagramConnector;
                    if (connector != null && connector.FromContact != null && connector.ToContact != null)
                    {
                        connector.FromContact.DestroyConnection(connector.ToContact);
                    }
                }
            }
            EndUndoRedoTransaction();
            OnSelectionChanged();
            SetScrollBars();
            // Focus lets the keyboard commands act on the new selection at once.
            Focus();
        }

        /// <summary>
        /// Adds to the list the connectors whose two ends are on elements of the list.
        /// </summary>
        private List<IDiagramElement> ElementsWithInnerConnectors(List<IDiagramElement> elements)
        {
            // Starts from a copy of the list and scans the whole diagram, testing both ends of
            // each connector against the original list. Example: A and B given, connectors A–B and
            // B–C in the diagram: the result is A, B and A–B.
            List<IDiagramElement> result = new List<IDiagramElement>(elements);
            foreach (IDiagramElement element in elementManager.Elements)
            {
                IDiagramConnector connector = element as IDiagramConnector;
                if (connector != null && !result.Contains(element)
                    && connector.FromContact != null && connector.ToContact != null
                    && ElementListHelperFunctions.IsGoodContact(connector.FromContact, elements)
                    && ElementListHelperFunctions.IsGoodContact(connector.ToContact, elements))
                {
                    result.Add(element);
                }
            }
            return result;
        }

        #endregion

        #region Order Commands

        public bool CanReorder()
        {
            // A single connector in the selection blocks reordering for all of it.
            if (selection.Count == 0 || !AllowZOrder)
            {
                return false;
            }
            foreach (IDiagramElement element in selection)
            {
                if (element is IDiagramConnector)
                {
                    return false;
                }
            }
            return true;
        }

        public bool BringElementsToFront()
        {
            return Reorder(elementManager.BringToFront, false);
        }

        public bool SendElementsToBack()
        {
            return Reorder(elementManager.SendToBack, true);
        }

        public bool BringElementsForward()
        {
            return Reorder(elementManager.BringForward, true);
        }

        public bool SendElementsBackward()
        {
            return Reorder(elementManager.SendBackward, false);
        }

        /// <summary>
        /// Moves each selected element in the stacking order. The order before and after is
        /// recorded, so undo restores the first and redo the second.
        /// </summary>
        private bool Reorder(Func<IDiagramElement, bool> move, bool fromTop)
        {
            // The selected elements are moved one at a time in stacking order, or from the top
            // down when fromTop is set, so they keep their order among each other. Example, bottom
            // to top [S1, S2, A]: moving one step up from the top, S2 passes A and then S1 passes
            // A, giving [A, S1, S2]; from the bottom, S1 would first pass S2.
            if (!CanEdit || !CanReorder())
            {
                return false;
            }
            List<IDiagramElement> before = elementManager.GetElements();
            List<IDiagramElement> selected = new List<IDiagramElement>();
            // The selected elements are taken in stacking order, so their order among each other
            // is kept.
            foreach (IDiagramElement element in before)
            {
                if (selection.Contains(element))
                {
                    selected.Add(element);
                }
            }
            if (fromTop)
            {
                selected.Reverse();
            }
            bool retVal = false;
            foreach (IDiagramElement element in selected)
            {
                // With |= each move still runs, and one successful move is enough to record the
                // change.
                retVal |= move(element);
            }
            if (retVal)
            {
                // The moves are already done; the transaction only records two snapshots, the
                // order before and after.
                StartUndoRedoTransaction();
                undoRedoManager.Add(new UndoRedoZOrderTransactionItem(UndoRedoTransactionType.ZOrder, before));
                undoRedoManager.Add(new UndoRedoZOrderTransactionItem(UndoRedoTransactionType.ZOrder, elementManager.GetElements()));
                EndUndoRedoTransaction();
            }
            Invalidate();
            return retVal;
        }

        #endregion

        #region Layout Commands

        /// <summary>
        /// Each command runs a selection method inside EditSelection, so one undo step covers it
        /// and SelectionPropertiesChanged fires when the method reports a change.
        /// </summary>
        public bool AlignTop() { return EditSelection(selection.AlignTop); }
        public bool AlignBottom() { return EditSelection(selection.AlignBottom); }
        public bool AlignLeft() { return EditSelection(selection.AlignLeft); }
        public bool AlignRight() { return EditSelection(selection.AlignRight); }
        public bool AlignHorizontalCenters() { return EditSelection(selection.AlignHorizontalCenters); }
        public bool AlignVerticalCenters() { return EditSelection(selection.AlignVerticalCenters); }
        /// <summary>
        /// The resize commands also need AllowResizing; &amp;&amp; skips the edit entirely when it
        /// is off.
        /// </summary>
        public bool ResizeElementsWidth() { return AllowResizing && EditSelection(selection.ResizeElementsWidth); }
        public bool ResizeElementsHeight() { return AllowResizing && EditSelection(selection.ResizeElementsHeight); }
        public bool ResizeElementsBoth() { return AllowResizing && EditSelection(selection.ResizeElementsBoth); }
        public bool HorizSpaceMakeEqual() { return EditSelection(selection.HorizSpaceMakeEqual); }
        public bool HorizSpaceConcatenate() { return EditSelection(selection.HorizSpaceConcatenate); }
        public bool VertSpaceMakeEqual() { return EditSelection(selection.VertSpaceMakeEqual); }
        public bool VertSpaceConcatenate() { return EditSelection(selection.VertSpaceConcatenate); }
        /// <summary>
        /// The Increase and Decrease forms pass delta unchanged to the same method, so the sign the
        /// caller gives sets the direction.
        /// </summary>
        public bool HorizSpaceIncrease(int delta) { return EditSelection(() => selection.HorizSpaceChange(delta)); }
        public bool HorizSpaceDecrease(int delta) { return EditSelection(() => selection.HorizSpaceChange(delta)); }
        public bool VertSpaceIncrease(int delta) { return EditSelection(() => selection.VertSpaceChange(delta)); }
        public bool VertSpaceDecrease(int delta) { return EditSelection(() => selection.VertSpaceChange(delta)); }

        public bool AlignToGrid()
        {
            // An empty selection returns false before EditSelection, so no transaction is opened.
            return selection.Count > 0 && EditSelection(() => selection.AlignToGrid(properties.GridSize));
        }

        public bool SizeToGrid()
        {
            return AllowResizing && EditSelection(() => selection.SizeToGrid(properties.GridSize));
        }

        public bool IsGridDisplayed()
        {
            return properties.ShowGrid;
        }

        /// <summary>
        /// Shows or hides the grid. The change is a diagram property, so it can be undone.
        /// </summary>
        public bool ShowGrid()
        {
            // Each call flips the grid and returns true; it does not go through EditSelection, so
            // ReadOnly does not block it.
            properties.ShowGrid = !properties.ShowGrid;
            Invalidate();
            return true;
        }

        public bool CanPin()
        {
            return AllowLockPin && !readOnly && selection.CanPin();
        }

        public bool CanLock()
        {
            return AllowLockPin && !readOnly && selection.CanLock();
        }

        public bool PinElements()
        {
            // Does not call CanPin: it checks AllowLockPin and leaves ReadOnly and the manager to
            // EditSelection.
            return AllowLockPin && EditSelection(selection.PinElements);
        }

        public bool LockElements()
        {
            return AllowLockPin && EditSelection(selection.LockElements);
        }

        #endregion

        #region Group Commands

        public bool CanGroup()
        {
            // Needs at least two elements, each a DiagramElement that is neither a connector nor
            // locked nor pinned. Example: two boxes and a connector selected gives false; Group
            // adds the connectors between members itself.
            if (readOnly || selection.Count < 2)
            {
                return false;
            }
            foreach (IDiagramElement element in selection)
            {
                if (!(element is DiagramElement) || element is IDiagramConnector || element.Locked || element.Pinned)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CanUngroup()
        {
            // Each selected element must be a Group; one plain element in the selection gives
            // false.
            if (readOnly || selection.Count == 0)
            {
                return false;
            }
            foreach (IDiagramElement element in selection)
            {
                if (!(element is Group))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the selected elements, and the connectors between them, by one group.
        /// </summary>
        public bool Group()
        {
            if (!CanGroup())
            {
                return false;
            }
            // Connectors between the selected elements become members, so the group keeps its
            // inner links; connectors to elements outside stay in the diagram.
            List<IDiagramElement> members = ElementsWithInnerConnectors(selection.GetElements());
            Group group = new Group(members);
            StartUndoRedoTransaction();
            // Members leave the diagram and the group comes in within one transaction, so one undo
            // restores the members.
            foreach (IDiagramElement element in members)
            {
                elementManager.RemoveElement(element);
            }
            if (elementManager.AddingElement(group))
            {
                elementManager.AddElement(group);
            }
            EndUndoRedoTransaction();
            // If the control refused the group, SetSelectedElements drops it because it is not in
            // the diagram, and the selection ends empty.
            SetSelectedElements(new List<IDiagramElement> { group });
            return true;
        }

        /// <summary>
        /// Puts the members of the selected groups back in the diagram in place of the groups.
        /// </summary>
        public bool Ungroup()
        {
            if (!CanUngroup())
            {
                return false;
            }
            List<IDiagramElement> members = new List<IDiagramElement>();
            StartUndoRedoTransaction();
            foreach (IDiagramElement element in selection.GetElements())
            {
                // The cast holds because CanUngroup accepted only groups.
                Group group = (Group)element;
                elementManager.RemoveElement(group);
                foreach (IDiagramElement member in group.Elements)
                {
                    // Members are added without AddingElement, so the control cannot refuse them
                    // here.
                    elementManager.AddElement(member);
                    members.Add(member);
                }
            }
            EndUndoRedoTransaction();
            // The members of all selected groups become the selection, group by group.
            SetSelectedElements(members);
            return true;
        }

        #endregion

        #region Zoom

        public bool CanZoomIn() { return zoomFactor < maxZoom; }
        public bool CanZoomOut() { return zoomFactor > minZoom; }
        public bool CanZoomReset() { return zoomFactor != 1f; }
        public bool CanZoomToFit() { return elementManager != null && elementManager.Count > 0; }

        public bool ZoomIn()
        {
            return SetZoom(zoomFactor * zoomStep);
        }

        public bool ZoomOut()
        {
            return SetZoom(zoomFactor / zoomStep);
        }

        public bool ZoomReset()
        {
            return SetZoom(1f);
        }

        /// <summary>
        /// Zooms so that every element fits in the visible area.
        /// </summary>
        public bool ZoomToFit()
        {
            if (!CanZoomToFit())
            {
                return false;
            }
            Size area = elementManager.FindMaximumElementArea();
            // The smaller ratio keeps both dimensions visible. Example: client 800×600 and element
            // area 1600×600 give min(0.5, 1) = 0.5; SetZoom then clamps the result to the zoom
            // range.
            float zoom = Math.Min((float)ClientSize.Width / area.Width, (float)ClientSize.Height / area.Height);
            return SetZoom(zoom);
        }

        private bool SetZoom(float zoom)
        {
            // Clamps, and a result equal to the current factor is no change: false and no event.
            // Example: at 4, ZoomIn asks for 5, which is clamped to 4 and returns false.
            zoom = Math.Max(minZoom, Math.Min(maxZoom, zoom));
            if (zoom == zoomFactor)
            {
                return false;
            }
            zoomFactor = zoom;
            // The scroll area and repaint follow the new factor before ZoomFactorChanged is
            // raised.
            SetScrollBars();
            Invalidate();
            OnZoomFactorChanged();
            return true;
        }

        public void OnZoomFactorChanged()
        {
            if (ZoomFactorChanged != null)
            {
                ZoomFactorChanged(zoomFactor);
            }
        }

        /// <summary>
        /// Sizes the scroll area to the diagram at the current zoom.
        /// </summary>
        public void SetScrollBars()
        {
            // Per axis, the larger of the layout size and the area the elements reach, times zoom.
            // Example: layout 1000×800, elements reaching 1200×500, zoom 0.5 give a scroll area of
            // 600×400.
            Size size = properties.Size;
            if (elementManager != null)
            {
                Size area = elementManager.FindMaximumElementArea();
                size = new Size(Math.Max(size.Width, area.Width), Math.Max(size.Height, area.Height));
            }
            AutoScrollMinSize = new Size((int)(size.Width * zoomFactor), (int)(size.Height * zoomFactor));
        }

        /// <summary>
        /// Turns a point of the view into a point of the diagram.
        /// </summary>
        public Point ToDiagram(Point p)
        {
            // AutoScrollPosition is zero or negative, so subtracting it adds the scrolled distance
            // before dividing by zoom. Example: client (100, 50), scroll (-200, -100), zoom 2 give
            // diagram (150, 75).
            return new Point((int)Math.Round((p.X - AutoScrollPosition.X) / zoomFactor), (int)Math.Round((p.Y - AutoScrollPosition.Y) / zoomFactor));
        }

        private Rectangle ToView(Rectangle r)
        {
            // Opposite of ToDiagram for rectangles: floor and ceiling round outward and one pixel
            // is added on each side. Example: (10, 10, 20, 20) at zoom 1.5 with no scroll gives
            // (14, 14, 32, 32).
            return new Rectangle((int)Math.Floor(r.X * zoomFactor) + AutoScrollPosition.X - 1, (int)Math.Floor(r.Y * zoomFactor) + AutoScrollPosition.Y - 1,
                (int)Math.Ceiling(r.Width * zoomFactor) + 2, (int)Math.Ceiling(r.Height * zoomFactor) + 2);
        }

        #endregion

        #region Print

        public bool Print()
        {
            using (PrintDocument document = CreatePrintDocument())
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = document;
                // The PrintDialog works on the document's printer settings; printing happens only
                // when the user confirms.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Print();
                    return true;
                }
            }
            return false;
        }

        public bool PrintPreview()
        {
            using (PrintDocument document = CreatePrintDocument())
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = document;
                // The preview dialog is modal, and true is returned however it is closed.
                dialog.ShowDialog(this);
            }
            return true;
        }

        /// <summary>
        /// A document of one page with the whole diagram scaled down to fit the margins.
        /// </summary>
        private PrintDocument CreatePrintDocument()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = parentControl != null ? parentControl.Title : Name;
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                // The area is read when the page prints, so it reflects the diagram at print time
                // rather than when the document was created.
                Size area = elementManager.FindMaximumElementArea();
                // Capped at 1, so small diagrams print at full size and large ones shrink by the
                // tighter margin ratio. Example: margins 650×900 and area 1300×900 give min(1,
                // min(0.5, 1)) = 0.5.
                float scale = Math.Min(1f, Math.Min((float)e.MarginBounds.Width / area.Width, (float)e.MarginBounds.Height / area.Height));
                e.Graphics.TranslateTransform(e.MarginBounds.X, e.MarginBounds.Y);
                e.Graphics.ScaleTransform(scale, scale);
                foreach (IDiagramElement element in elementManager.Elements)
                {
                    element.Draw(e.Graphics);
                }
                // The whole diagram goes on one page, drawn without selection marks.
                e.HasMorePages = false;
            };
            return document;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(properties.BackColor);
            // Translate first, then scale, so a diagram point p lands at p × zoom + scroll, the
            // inverse of ToDiagram.
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            g.ScaleTransform(zoomFactor, zoomFactor);
            // The background and grid are drawn even without a manager.
            DrawBackground(g);
            if (elementManager == null)
            {
                return;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Manager order is paint order, so later elements cover earlier ones; this is the
            // stacking order that Reorder changes.
            foreach (IDiagramElement element in elementManager.Elements)
            {
                element.Draw(g);
            }
            DrawArgs args = new DrawArgs();
            bool first = true;
            foreach (IDiagramElement element in selection)
            {
                // The first selected element is drawn as primary, the others as plainly selected.
                args.SelectionState = first ? DrawArgs.SelState.Primary : DrawArgs.SelState.Selected;
                element.DrawSelection(g, args);
                first = false;
            }
            // The rubber band and connection line are in diagram units, drawn under the same zoom
            // and scroll transform.
            if (dragMode == DragMode.RubberBand && !rubberBand.IsEmpty)
            {
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, rubberBand);
                }
            }
            else if (dragMode == DragMode.Connecting && dragContact != null)
            {
                using (Pen pen = new Pen(Color.Gray))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawLine(pen, dragContact.GetConnectionPoint(), lastPoint);
                }
            }
        }

        private void DrawBackground(Graphics g)
        {
            // The layout size bounds the image tiling and the grid; elements beyond it get
            // neither.
            Size size = properties.Size;
            if (properties.BackgroundImage != null)
            {
                Image image = properties.BackgroundImage;
                switch (properties.BackgroundImageLayout)
                {
                    case DiagramEditorProperties.ImageLayoutFormat.Center:
                        // Centres the image in the layout; an image larger than the layout gets a
                        // negative offset and is cut on both sides.
                        g.DrawImage(image, (size.Width - image.Width) / 2, (size.Height - image.Height) / 2, image.Width, image.Height);
                        break;
                    case DiagramEditorProperties.ImageLayoutFormat.Tile:
                        for (int x = 0; x < size.Width; x += image.Width)
                        {
                            for (int y = 0; y < size.Height; y += image.Height)
                            {
                                g.DrawImage(image, x, y, image.Width, image.Height);
                            }
                        }
                        break;
                    default:
                        g.DrawImage(image, 0, 0, image.Width, image.Height);
                        break;
                }
            }
            if (properties.ShowGrid)
            {
                Size grid = properties.GridSize;
                using (Brush brush = new SolidBrush(Color.Gray))
                {
                    for (int x = 0; x < size.Width; x += grid.Width)
                    {
                        for (int y = 0; y < size.Height; y += grid.Height)
                        {
                            // One dot per grid point in diagram units, so at zoom 2 each dot is
                            // two pixels wide. Example: grid 10×10 over a 100×50 layout gives 10 ×
                            // 5 = 50 dots.
                            g.FillRectangle(brush, x, y, 1, 1);
                        }
                    }
                }
            }
        }

        #endregion

        #region Element Manager Handlers

        private void elementManager_ElementAdded(object sender, DiagramElementEventArgs e)
        {
            // Each new element gets the invalidate handler, so its own repaint requests reach this
            // view.
            e.Element.ElementInvalidateEvent += new DiagramElementInvalidateEventHandler(element_ElementInvalidateEvent);
            Invalidate();
        }

        private void elementManager_ElementDeleted(object sender, DiagramElementEventArgs e)
        {
            e.Element.ElementInvalidateEvent -= new DiagramElementInvalidateEventHandler(element_ElementInvalidateEvent);
            // A deleted element leaves the selection and the hover state, so no later command or
            // hover end refers to it.
            selection.Remove(e.Element);
            if (hoverElement == e.Element)
            {
                hoverElement = null;
            }
            Invalidate();
        }

        private void element_ElementInvalidateEvent(object sender, InvalidateDiagramElementEventArgs e)
        {
            // Element rectangles are in diagram units; ToView converts them so only that screen
            // area is repainted.
            Invalidate(ToView(e.InvalidationRect));
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Focus lets the arrow keys, Delete and Escape reach this view after a click.
            Focus();
            if (elementManager == null)
            {
                return;
            }
            // The drag state is reset on each press, whatever button is used.
            Point pt = ToDiagram(e.Location);
            dragStart = pt;
            lastPoint = pt;
            dragged = false;
            dragElement = null;
            dragContact = null;

            // Right and middle presses start no drag; only a right press on an unselected element
            // changes the selection.
            if (e.Button != MouseButtons.Left)
            {
                // A right click on an element that is not selected selects it for the context menu.
                IDiagramElement hit = elementManager.HitTest(pt);
                if (e.Button == MouseButtons.Right && hit != null && !selection.Contains(hit) && AllowSelection)
                {
                    Select(hit, false);
                }
                return;
            }

            if (defaultEditorState == DefaultEditorStates.Zooming)
            {
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    ZoomOut();
                }
                else
                {
                    ZoomIn();
                }
                return;
            }
            if (defaultEditorState == DefaultEditorStates.Panning)
            {
                dragMode = DragMode.Panning;
                // Panning keeps client coordinates because the scrolling it causes changes what
                // ToDiagram returns.
                dragStart = e.Location;
                return;
            }

            // The tests run in order: resize handle, connector route handle, contact, element
            // body, empty canvas; the first match wins.
            bool editable = CanEdit;

            // A grab handle of the primary element starts a resize.
            if (editable && AllowResizing && selection.Count > 0)
            {
                // Only the primary element's handles are tested.
                GrabHandle handle = selection.First.HitTestHandles(pt);
                if (handle != GrabHandle.None && selection.First.CanResize())
                {
                    hitHandle = handle;
                    dragMode = DragMode.Resizing;
                    clickOffsetX = pt.X - selection.First.Location.X;
                    clickOffsetY = pt.Y - selection.First.Location.Y;
                    // The transaction opened here is closed in OnMouseUp, so a whole resize is one
                    // undo step.
                    StartUndoRedoTransaction();
                    return;
                }
            }

            IDiagramElement element = elementManager.HitTest(pt);

            // The route handle of a manipulable connector is dragged on its own.
            IManipulableConnector manipulable = element as IManipulableConnector;
            if (editable && manipulable != null && manipulable.HitTestManipulationConnectionHandles(pt) != null)
            {
                dragMode = DragMode.Manipulating;
                dragElement = element;
                Select(element, false);
                StartUndoRedoTransaction();
                return;
            }

            // An output contact starts a connection.
            if (editable && AllowConnecting && element != null && !(element is IDiagramConnector))
            {
                // false asks for the contact a connection starts from; Connect asks with true for
                // the target contact.
                IDiagramContact contact = element.GetContact(pt, false);
                if (contact != null)
                {
                    // No transaction starts here; Connect opens its own on release.
                    dragMode = DragMode.Connecting;
                    dragElement = element;
                    dragContact = contact;
                    return;
                }
            }

            if (element != null)
            {
                if (AllowSelection)
                {
                    // A plain press on a selected element keeps the whole selection so it can be
                    // dragged together; Ctrl or Shift toggle the element.
                    bool add = (ModifierKeys & (Keys.Control | Keys.Shift)) != Keys.None;
                    if (!selection.Contains(element) || add)
                    {
                        Select(element, add);
                    }
                }
                // After a Ctrl-click that took the element out, this test fails and no move
                // starts.
                if (editable && AllowMoving && selection.Contains(element))
                {
                    // The element under the cursor becomes the anchor of the move.
                    selection.Remove(element);
                    selection.AddFirst(element);
                    dragMode = DragMode.Moving;
                    dragElement = element;
                    clickOffsetX = pt.X - element.Location.X;
                    clickOffsetY = pt.Y - element.Location.Y;
                    // The transaction opened here is closed in OnMouseUp, so a whole move is one
                    // undo step.
                    StartUndoRedoTransaction();
                }
                return;
            }

            if (AllowSelection)
            {
                // A plain press on empty canvas clears the selection; with Ctrl or Shift the
                // rubber band adds to it.
                if ((ModifierKeys & (Keys.Control | Keys.Shift)) == Keys.None)
                {
                    UnselectAll();
                }
                dragMode = DragMode.RubberBand;
                rubberBand = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (elementManager == null)
            {
                return;
            }
            Point pt = ToDiagram(e.Location);
            switch (dragMode)
            {
                case DragMode.Moving:
                    // Events at the same point are ignored, so a press without motion is not a
                    // drag.
                    if (pt != lastPoint)
                    {
                        dragged = true;
                        // PositionElements gets the snapped point and the grip offsets of the
                        // anchor element.
                        selection.PositionElements(SnapMovePoint(pt), clickOffsetX, clickOffsetY);
                        // Moving may push elements past the current extent, so the scroll area is
                        // recomputed on each step.
                        SetScrollBars();
                    }
                    break;
                case DragMode.Resizing:
                    if (pt != lastPoint)
                    {
                        dragged = true;
                        if (properties.SnapToGrid)
                        {
                            // Snapped resizing works from the previous point; the selection
                            // updates last by reference, and pt takes that value so lastPoint
                            // below carries the snapped point into the next move.
                            Point last = lastPoint;
                            selection.ResizeElementsToGrid(properties.GridSize, pt, ref last, hitHandle);
                            pt = last;
                        }
                        else
                        {
                            // The offsets are passed by reference and updated by the resize for
                            // the next step.
                            selection.ResizeElements(pt, ref clickOffsetX, ref clickOffsetY, hitHandle);
                        }
                    }
                    break;
                case DragMode.Manipulating:
                    dragged = true;
                    ((IManipulableConnector)dragElement).Drag(pt);
                    Invalidate();
                    break;
                case DragMode.Connecting:
                case DragMode.RubberBand:
                    dragged = true;
                    // Normalised so a drag up or left still gives positive width and height.
                    // Example: start (50, 50) and cursor (20, 80) give (20, 50, 30, 30).
                    rubberBand = Rectangle.FromLTRB(Math.Min(dragStart.X, pt.X), Math.Min(dragStart.Y, pt.Y), Math.Max(dragStart.X, pt.X), Math.Max(dragStart.Y, pt.Y));
                    Invalidate();
                    break;
                case DragMode.Panning:
                    Point delta = new Point(e.X - dragStart.X, e.Y - dragStart.Y);
                    // AutoScrollPosition reads negative but is set with positive values, hence the
                    // sign flips. Example: scrolled 100 and cursor moved right 30 gives a new
                    // scroll of 70, so the diagram follows the hand.
                    AutoScrollPosition = new Point(-AutoScrollPosition.X - delta.X, -AutoScrollPosition.Y - delta.Y);
                    dragStart = e.Location;
                    break;
                default:
                    // Hover is tracked only when no drag is running.
                    UpdateHover(pt, e.Location);
                    break;
            }
            // Updated for every mode, and for panning it still holds a diagram point.
            lastPoint = pt;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (elementManager == null)
            {
                return;
            }
            Point pt = ToDiagram(e.Location);
            DragMode mode = dragMode;
            // The mode is cleared before the handling below, so the final repaint draws no band or
            // connection line.
            dragMode = DragMode.None;
            switch (mode)
            {
                case DragMode.Moving:
                case DragMode.Resizing:
                case DragMode.Manipulating:
                    // Closes the transaction opened in OnMouseDown, even when the mouse never
                    // moved.
                    EndUndoRedoTransaction();
                    if (dragged)
                    {
                        SetScrollBars();
                        if (SelectionPropertiesChanged != null)
                        {
                            SelectionPropertiesChanged(this, EventArgs.Empty);
                        }
                    }
                    break;
                case DragMode.Connecting:
                    Connect(pt);
                    break;
                case DragMode.RubberBand:
                    // A click without movement leaves the band empty, so the selection stays as
                    // OnMouseDown set it.
                    if (!rubberBand.IsEmpty)
                    {
                        foreach (IDiagramElement element in elementManager.Elements)
                        {
                            // Elements touching the band are added to the selection that is
                            // already there.
                            if (element.IntersectsWith(rubberBand) && !selection.Contains(element))
                            {
                                selection.AddLast(element);
                            }
                        }
                        if (parentControl != null)
                        {
                            parentControl.ClearSelection(this);
                        }
                        OnSelectionChanged();
                    }
                    rubberBand = Rectangle.Empty;
                    break;
            }
            Invalidate();

            // ElementClicked fires for any release without a drag over an element, including right
            // clicks and clicks in panning or zooming mode, with diagram coordinates in the
            // arguments.
            IDiagramElement hit = elementManager.HitTest(pt);
            if (hit != null && !dragged && ElementClicked != null)
            {
                ElementClicked(new DiagramElementMouseEventArgs(hit, new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta)));
            }
            dragElement = null;
            dragContact = null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (elementManager == null)
            {
                return;
            }
            Point pt = ToDiagram(e.Location);
            IDiagramElement hit = elementManager.HitTest(pt);
            if (hit != null && ElementDoubleClicked != null)
            {
                // The arguments carry diagram coordinates, not client ones.
                ElementDoubleClicked(new DiagramElementMouseEventArgs(hit, new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta)));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            EndHover();
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // No hover is reported during a drag.
            if (elementManager == null || dragMode != DragMode.None)
            {
                return;
            }
            // MousePosition is in screen coordinates, so it is converted to client and then to
            // diagram units.
            Point client = PointToClient(MousePosition);
            Point pt = ToDiagram(client);
            IDiagramElement hit = elementManager.HitTest(pt);
            if (hit != null)
            {
                hoverElement = hit;
                if (ElementMouseHover != null)
                {
                    ElementMouseHover(new DiagramElementHoverEventArgs(hit, pt, client));
                }
            }
        }

        private void UpdateHover(Point pt, Point client)
        {
            // Leaving the hovered element ends the hover before a new one can be reported.
            if (hoverElement != null && elementManager.HitTest(pt) != hoverElement)
            {
                EndHover();
            }
            if (hoverElement == null)
            {
                // Lets the next rest of the cursor raise MouseHover again.
                ResetMouseEventArgs();
            }
        }

        private void EndHover()
        {
            if (hoverElement != null)
            {
                hoverElement = null;
                if (ElementMouseHoverEnd != null)
                {
                    ElementMouseHoverEnd(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// With snap to grid on, the anchor of a move lands on grid points.
        /// </summary>
        private Point SnapMovePoint(Point pt)
        {
            if (!properties.SnapToGrid)
            {
                return pt;
            }
            Size grid = properties.GridSize;
            // Snaps the element's location, not the cursor: the grip offset is removed, the
            // location rounded to the nearest grid point and the offset added back. Example: grid
            // 10, cursor (37, 52), offset (5, 5): location (32, 47) becomes (30, 50), returning
            // (35, 55). Math.Round rounds halves to even, so 25 goes to 20.
            int x = pt.X - clickOffsetX;
            int y = pt.Y - clickOffsetY;
            x = (int)Math.Round((double)x / grid.Width) * grid.Width;
            y = (int)Math.Round((double)y / grid.Height) * grid.Height;
            return new Point(x + clickOffsetX, y + clickOffsetY);
        }

        /// <summary>
        /// Ends a connection drag: joins the contact the drag started on to the input contact of
        /// the element under the cursor, when the control and the contacts allow it.
        /// </summary>
        private void Connect(Point pt)
        {
            IDiagramElement target = elementManager.HitTest(pt);
            // Releasing over nothing, over a connector or without a start contact does nothing and
            // opens no transaction.
            if (target == null || target is IDiagramConnector || dragContact == null)
            {
                return;
            }
            IDiagramContact toContact = target.GetContact(pt, true);
            // Both the owning control's rule for the two elements and the start contact's rule for
            // the target contact must agree.
            if (toContact == null || !parentControl.CanConnect(dragElement, target) || !dragContact.CanConnect(toContact))
            {
                return;
            }
            StartUndoRedoTransaction();
            // MakeConnection may return null, which leaves an empty transaction and no event.
            IDiagramConnector connector = dragContact.MakeConnection(toContact);
            if (connector != null)
            {
                if (elementManager.AddingElement(connector))
                {
                    elementManager.AddElement(connector);
                }
                else
                {
                    // A connector the control refuses is unlinked from both contacts so no
                    // half-made link remains.
                    dragContact.DestroyConnection(toContact);
                    connector = null;
                }
            }
            EndUndoRedoTransaction();
            // ConnectionMade fires only for a connector that was added to the diagram.
            if (connector != null && ConnectionMade != null)
            {
                ConnectionMade(new ConnectionMadeEventArgs(dragElement, target, connector));
            }
        }

        #endregion

        #region Keyboard

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys would otherwise move focus between controls; claiming them sends them to
            // OnKeyDown.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Handled only when something was deleted.
                    e.Handled = DeleteSelection();
                    break;
                case Keys.Escape:
                    UnselectAll();
                    e.Handled = true;
                    break;
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    if (AllowMoving && selection.Count > 0)
                    {
                        // Example: Left gives (-1, 0) and Down gives (0, 1).
                        int dx = e.KeyCode == Keys.Left ? -1 : (e.KeyCode == Keys.Right ? 1 : 0);
                        int dy = e.KeyCode == Keys.Up ? -1 : (e.KeyCode == Keys.Down ? 1 : 0);
                        // With snap to grid on, the arrow keys step from grid line to grid line.
                        if (properties.SnapToGrid)
                        {
                            // Example: grid 10×10 and Right give MoveToGrid(10, 0).
                            e.Handled = EditSelection(() => selection.MoveToGrid(dx * properties.GridSize.Width, dy * properties.GridSize.Height));
                        }
                        else
                        {
                            e.Handled = EditSelection(() => selection.MoveElements(dx, dy));
                        }
                        // A move can push elements past the current extent.
                        SetScrollBars();
                    }
                    break;
            }
        }

        #endregion

        #region Drag and Drop

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            // The Copy effect is shown only when the data holds elements and the view can edit.
            drgevent.Effect = CanEdit && GetDroppedElements(drgevent.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            drgevent.Effect = CanEdit && GetDroppedElements(drgevent.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Adds copies of the dropped elements with their top left corner at the drop point. A
        /// dropped group gives its members.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            List<IDiagramElement> dropped = GetDroppedElements(drgevent.Data);
            if (!CanEdit || dropped == null)
            {
                return;
            }
            // The drag coordinates are screen coordinates, so they go through client coordinates
            // to diagram units.
            Point pt = ToDiagram(PointToClient(new Point(drgevent.X, drgevent.Y)));
            DropElements(dropped, pt);
        }

        /// <summary>
        /// Adds copies of the elements with their top left corner at the given diagram point.
        /// </summary>
        /// <param name="dropped">The elements, or a group.</param>
        /// <param name="pt">The point in diagram coordinates.</param>
        public void DropElements(List<IDiagramElement> dropped, Point pt)
        {
            List<IDiagramElement> elements = new List<IDiagramElement>();
            foreach (IDiagramElement element in dropped)
            {
                Group group = element as Group;
                if (group != null)
                {
                    // A dropped group gives its members, not the group itself.
                    elements.AddRange(group.Elements);
                }
                else
                {
                    elements.Add(element);
                }
            }
            // Copies are added, so the dragged source objects stay unchanged.
            elements = ElementListHelperFunctions.CopyElements(elements);
            if (elements.Count == 0)
            {
                return;
            }
            // Top left corner over the non-connector elements only; connectors get their place
            // from their contacts.
            Point topLeft = new Point(int.MaxValue, int.MaxValue);
            foreach (IDiagramElement element in elements)
            {
                if (!(element is IDiagramConnector))
                {
                    topLeft = new Point(Math.Min(topLeft.X, element.Location.X), Math.Min(topLeft.Y, element.Location.Y));
                }
            }
            // A drop of connectors only has no corner and adds nothing.
            if (topLeft.X == int.MaxValue)
            {
                return;
            }
            foreach (IDiagramElement element in elements)
            {
                if (!(element is IDiagramConnector))
                {
                    // Example: elements at (100, 40) and (130, 90) dropped at (10, 10): the corner
                    // is (100, 40) and they move to (10, 10) and (40, 60).
                    element.Location = new Point(element.Location.X - topLeft.X + pt.X, element.Location.Y - topLeft.Y + pt.Y);
                }
            }
            foreach (IDiagramElement element in elements)
            {
                IDiagramConnector connector = element as IDiagramConnector;
                if (connector != null)
                {
                    // Connectors are repositioned after all elements have moved, so they follow
                    // their contacts.
                    connector.Reposition();
                }
            }
            AddElements(elements);
        }

        private static List<IDiagramElement> GetDroppedElements(IDataObject data)
        {
            if (data == null)
            {
                return null;
            }
            // The first format holding a transfer or a single element wins; anything else gives
            // null, which refuses the drop.
            foreach (string format in data.GetFormats())
            {
                object o = data.GetData(format);
                DragDropTransfer transfer = o as DragDropTransfer;
                if (transfer != null)
                {
                    return transfer.Elements;
                }
                IDiagramElement element = o as IDiagramElement;
                if (element != null)
                {
                    return new List<IDiagramElement> { element };
                }
            }
            return null;
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Builds the menu each time it opens: the editing commands, then the control's extended
        /// menu. Each item is translated and enabled through the events.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Items are rebuilt on each opening, so their enabled states follow the current
            // selection.
            contextMenu.Items.Clear();
            AddMenuItem("Cut", "Cut", delegate { Cut(); }, AllowCutCopyPaste && CanEdit && selection.Count > 0);
            AddMenuItem("Copy", "Copy", delegate { Copy(); }, AllowCutCopyPaste && selection.Count > 0);
            // Paste availability comes from the owning control, not from the clipboard directly.
            AddMenuItem("Paste", "Paste", delegate { Paste(); }, AllowCutCopyPaste && CanEdit && parentControl != null && parentControl.CanPaste());
            AddMenuItem("Delete", "Delete", delegate { DeleteSelection(); }, AllowDeleting && CanEdit && selection.Count > 0);
            contextMenu.Items.Add(new ToolStripSeparator());
            AddMenuItem("SelectAll", "Select All", delegate { SelectAll(); }, AllowSelection && elementManager != null && elementManager.Count > 0);
            AddMenuItem("BringToFront", "Bring to Front", delegate { BringElementsToFront(); }, CanEdit && CanReorder());
            AddMenuItem("SendToBack", "Send to Back", delegate { SendElementsToBack(); }, CanEdit && CanReorder());
            if (parentControl != null && parentControl.HasExtendedMenu)
            {
                contextMenu.Items.Add(new ToolStripSeparator());
                // Extended items are copied by name, text and enabled state with no action;
                // choosing one reaches the owner only through ContextMenuOptionSelected.
                foreach (ToolStripItem item in parentControl.ExtendedMenu.Items)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        AddMenuItem(menuItem.Name, menuItem.Text, null, menuItem.Enabled);
                    }
                }
            }
            e.Cancel = false;
        }

        private void AddMenuItem(string name, string text, EventHandler action, bool enabled)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Name = name;
            item.Enabled = enabled;
            // Translate first, then enable: listeners can rename each item and override its
            // computed enabled state.
            ContextMenuOptionTranslateEventArgs translate = new ContextMenuOptionTranslateEventArgs(item);
            if (ContextMenuOptionTranslate != null)
            {
                ContextMenuOptionTranslate(this, translate);
            }
            // Text and Enabled are read back from the event arguments even when no listener is
            // attached.
            item.Text = translate.Text;
            ContextMenuOptionEnableEventArgs enable = new ContextMenuOptionEnableEventArgs(item);
            if (ContextMenuOptionEnable != null)
            {
                ContextMenuOptionEnable(this, enable);
            }
            item.Enabled = enable.Enabled;
            // Click runs the built-in action first, then raises ContextMenuOptionSelected, so
            // listeners see the result of the action.
            item.Click += delegate(object sender, EventArgs e)
            {
                if (action != null)
                {
                    action(sender, e);
                }
                if (ContextMenuOptionSelected != null)
                {
                    ContextMenuOptionSelected(this, new ContextMenuOptionSelectedEventArgs(item));
                }
            };
            contextMenu.Items.Add(item);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The context menu is created by this view, so it is disposed here with it.
                contextMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
