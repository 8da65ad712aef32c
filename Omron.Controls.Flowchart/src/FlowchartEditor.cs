/*
 * Hosts a drive program as a flowchart on the generic diagram editor. Each block becomes a
 * FlowchartElement on the canvas, its block is mirrored in a private Flowchart unit, and arrows
 * between contacts carry program order. Initialize copies a program unit in, rebuilds elements and
 * connections, then auto-arranges them. Parse hands the elements to a parser and marks start
 * blocks, and UpdateTraceInfo highlights the block that is executing. The element add and delete
 * hooks keep the Flowchart's blocks, descriptors, labels and call handlers in step with the
 * canvas, so descriptors must be loaded through AddBlockDescriptorRange before any element is
 * added.
 */
namespace Omron.Controls.Flowchart
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Controls.DiagramEditor;
    using Omron.Controls.DiagramEditor.Interfaces;
    using Omron.Controls.DiagramEditor.InterfaceImplementations;
    using Omron.Controls.Flowchart.AutoArrange;
    using Omron.Controls.Flowchart.Elements;
    using Omron.Drives.Dialogs;
    using Omron.Drives.FunctionBlocks;
    using EditorParserUtilities = Omron.Drives.FunctionBlocks.Flowcharts.ParserUtilities;

    /// <summary>
    /// Detail level, flow direction, culture, read-only mode and contact drawing are stored here.
    /// Each setter pushes a change onto every existing element, and OnElementAdded copies the
    /// values onto each new one, so all elements share the editor's settings.
    /// </summary>
    public class FlowchartEditor : DiagramEditorControl
    {
        /// <summary>
        /// Names of the extra menu items. InitializeComponent gives the items these names and the
        /// context menu hooks switch on args.Option.Name, so the two must stay identical.
        /// </summary>
        private const string MenuExtension_SetLabel = "SetLabel";

        private const string MenuExtension_SetSubroutine = "SetSubroutine";

        private const string MenuExtension_SetFixedBlockNumber = "SetFixedBlockNumber";

        /// <summary>
        /// Shared by all editor instances. Each constructor takes the current value and then
        /// increments it, so the first editor gets Id 0. As a ushort in the default unchecked
        /// context, it wraps back to 0 after 65535 increments.
        /// </summary>
        private static ushort uniqueIdGenerator;

        /// <summary>
        /// The block selection last reported through BlockSelectionChanged. OnSelectionChanged
        /// compares against it so the event is not raised when the set of selected blocks is the
        /// same.
        /// </summary>
        private ICollection<ICAAtomicBlock> currentlySelectedBlocks = new List<ICAAtomicBlock>();

        /// <summary>
        /// Model mirror of the canvas. OnElementAdded and OnElementDeleted add and remove each
        /// element's block here, and ConsistentElements checks that every element's block is
        /// present.
        /// </summary>
        private Flowchart flowchart = new Flowchart();

        private IFlowchartArranger topToBottomArranger = new TopToBottomArranger();

        private IFlowchartArranger leftToRightArranger = new LeftToRightArranger();

        private FlowchartDetail detailLevel = FlowchartDetail.All;

        /// <summary>
        /// Starts at the enum's zero value. AutoArrange uses the left-to-right arranger only for
        /// LeftToRight and the top-to-bottom arranger for any other value.
        /// </summary>
        private FlowchartDirection diagramFlow;

        /// <summary>
        /// Block number of the start block. A negative value means none, so no element is flagged
        /// as the start.
        /// </summary>
        private int startBlockNumber = -1;

        /// <summary>
        /// Block number highlighted as current. A negative value means none.
        /// </summary>
        private int selectedBlockNumber = -1;

        /// <summary>
        /// Descriptors available to this editor, searched by Index in FindBlockDescriptor. An
        /// element whose descriptor index is not in this list is refused by OnElementAdding.
        /// </summary>
        private List<ICABlockDescriptor> blockDescriptors = new List<ICABlockDescriptor>();

        /// <summary>
        /// Per-instance number taken from the shared counter. VerifyCallDestination skips the host
        /// check for a call whose destination equals it.
        /// </summary>
        private ushort id;

        /// <summary>
        /// One tooltip reused for all hover text. It is hidden on click, double-click, hover end
        /// and loss of focus, and disposed by the Disposed handler.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem SetLabel;
        private System.Windows.Forms.ToolStripMenuItem SetSubroutine;
        private System.Windows.Forms.ToolStripMenuItem SetFixedBlockNumber;
        /// <summary>
        /// Holds the three extra items built by InitializeComponent. InitializeContextMenu then
        /// detaches it from ContextMenuStrip.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Copied onto every element and arrow by the DrawContacts setter, and onto new ones in
        /// OnElementAdded.
        /// </summary>
        private bool drawContacts = true;

        /// <summary>
        /// Registers every element type reported by FlowchartElementFactory, the arrow connector
        /// and both contact types with the base serialiser, then takes this editor's Id from the
        /// shared counter.
        /// </summary>
        public FlowchartEditor()
        {
            // Register all our block elements with the base XML serialiser
            foreach (Type t in FlowchartElementFactory.GetElementTypes())
            {
                RegisterXmlElementType(t);
            }

            // Register our arrow connector type
            RegisterXmlElementType(typeof(ArrowConnector));
            RegisterXmlContactType(typeof(FlowchartContact));
            RegisterXmlContactType(typeof(ArrowContact));

            Title = "Drive Program";

            id = uniqueIdGenerator++;

            // The tooltip is created without a container, so it is disposed here when the control
            // raises Disposed.
            Disposed += (sender, args) =>
            {
                if (this.toolTip != null)
                {
                    this.toolTip.Dispose();
                }
            };
        }
        #region Public_events
        /// <summary>
        /// Raised from OnElementClicked only for flowchart elements that carry a block.
        /// </summary>
        public event EventHandler<BlockMouseEventArgs> BlockClicked;

        /// <summary>
        /// Raised at the end of OnElementDoubleClicked, after any call-specific handling.
        /// </summary>
        public event EventHandler<BlockMouseEventArgs> BlockDoubleClicked;

        /// <summary>
        /// Raised when the set of selected blocks changes, and on every change to the selection's
        /// properties.
        /// </summary>
        public event EventHandler BlockSelectionChanged;

        /// <summary>
        /// Asks the host to show the subroutine a call points at. Raised on double-click when the
        /// call's destination is not -1.
        /// </summary>
        public event EventHandler<DisplaySubroutineEventArgs> DisplaySubroutineRequest;

        /// <summary>
        /// Asks the host to pick a subroutine. The handler fills SubroutineNumber and
        /// SubroutineName or sets Cancel, and the call is updated only when Cancel stays false.
        /// </summary>
        public event EventHandler<SelectSubroutineEventArgs> SelectSubroutineRequest;

        /// <summary>
        /// Asks the host whether a call destination exists. If the handler leaves IsValid false,
        /// VerifyCallDestination resets the call to -1 and clears its name.
        /// </summary>
        public event EventHandler<VerifyCallDestinationEventArgs> VerifyCallDestinationRequest;

        /// <summary>
        /// Re-raised with this editor as sender whenever any call element on the canvas reports a
        /// destination change.
        /// </summary>
        public event EventHandler<DestinationChangedEventArgs> DestinationChanged;

        /// <summary>
        /// Carries trip messages from UpdateTraceInfo, tagged with the flowchart's unit number.
        /// </summary>
        public event EventHandler<LogEventArgs> Logging;

        #endregion

        #region Public_properties
        /// <summary>
        /// A new value restyles every element through UpdateDetailLevel. Assigning the current
        /// value does nothing.
        /// </summary>
        public FlowchartDetail DetailLevel
        {
            get
            {
                return detailLevel;
            }

            set
            {
                if (detailLevel != value)
                {
                    detailLevel = value;
                    UpdateDetailLevel();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Returns the editor's own Flowchart instance, not the unit passed to Initialize, so reads
        /// reflect live edits on the canvas.
        /// </summary>
        public ICAProgramUnit Flowchart
        {
            get { return flowchart; }
        }

        /// <summary>
        /// Reads false and ignores writes when the flowchart is null. The field is only assigned
        /// where it is declared.
        /// </summary>
        public bool IsSubroutine
        {
            get
            {
                return flowchart != null && flowchart.IsSubroutine;
            }

            set
            {
                if (flowchart != null)
                {
                    flowchart.IsSubroutine = value;
                }
            }
        }

        /// <summary>
        /// Gates the Set Fixed Block Number menu entry in CanSetFixedBlockNumber.
        /// </summary>
        public bool AllowFixedBlockNumbers { get; set; }

        /// <summary>
        /// True when no element on the canvas implements ICAFlowchartParseElement.
        /// </summary>
        public bool IsEmpty
        {
            get { return ParseElements.Count() == 0; }
        }

        /// <summary>
        /// Passed straight to the parser in Parse.
        /// </summary>
        public bool MustBeEmpty { get; set; }

        public ushort Id
        {
            get { return id; }
        }

        /// <summary>
        /// A changed value is pushed to all elements and arrows and the control is invalidated.
        /// AutoArrange then picks the arranger that matches it.
        /// </summary>
        public FlowchartDirection DiagramFlow
        {
            get
            {
                return diagramFlow;
            }

            set
            {
                if (diagramFlow != value)
                {
                    diagramFlow = value;
                    UpdateDiagramFlow();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Inclusive upper bound accepted by the fixed block number dialog.
        /// </summary>
        public int MaxBlockNumber { get; set; }

        /// <summary>
        /// Inclusive lower bound for fixed block numbers, raised to 1 when smaller. For example, 0
        /// becomes 1.
        /// </summary>
        public int MinBlockNumber { get; set; }

        /// <summary>
        /// Setting a different value reflags every element through UpdateStartBlock. Parse writes
        /// the field directly and sets the flags itself.
        /// </summary>
        public int StartBlockNumber
        {
            get
            {
                return startBlockNumber;
            }

            set
            {
                if (startBlockNumber != value)
                {
                    startBlockNumber = value;
                    UpdateStartBlock();
                }
            }
        }

        /// <summary>
        /// Setting a different value moves the highlight through UpdateSelectedBlock. A negative
        /// value clears all highlights.
        /// </summary>
        public int SelectedBlockNumber
        {
            get
            {
                return selectedBlockNumber;
            }

            set
            {
                if (selectedBlockNumber != value)
                {
                    selectedBlockNumber = value;
                    UpdateSelectedBlock();
                }
            }
        }

        /// <summary>
        /// Builds a fresh list on every read from the base selection. Only flowchart elements that
        /// carry a block are kept, so arrows are skipped, and the caller gets its own copy.
        /// </summary>
        public ICollection<ICAAtomicBlock> SelectedBlocks
        {
            get
            {
                List<ICAAtomicBlock> blocks = new List<ICAAtomicBlock>();

                LinkedList<IDiagramElement> selectedElements = SelectedElements;

                if (selectedElements != null)
                {
                    foreach (IDiagramElement element in selectedElements)
                    {
                        FlowchartElement flowchartElement = element as FlowchartElement;
                        if (flowchartElement != null && flowchartElement.Block != null)
                        {
                            blocks.Add(flowchartElement.Block);
                        }
                    }
                }

                return blocks;
            }
        }

        /// <summary>
        /// The comparison is by reference, so a different CultureInfo instance for the same culture
        /// still reapplies it to every element and repaints.
        /// </summary>
        public override CultureInfo Culture
        {
            get
            {
                return base.Culture;
            }

            set
            {
                if (!ReferenceEquals(value, base.Culture))
                {
                    base.Culture = value;

                    foreach (FlowchartElement fce in AllFlowchartElements)
                    {
                        fce.Culture = value;
                    }

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Read-only mode is pushed to every element and arrow and shown with a linen background.
        /// The background is white when the editor is editable.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }

            set
            {
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;

                    foreach (FlowchartElement fce in AllFlowchartElements)
                    {
                        fce.ReadOnly = value;
                    }

                    foreach (ArrowConnector ac in AllArrowConnectors)
                    {
                        ac.ReadOnly = value;
                    }

                    BackColor = value ? Color.Linen : Color.White;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Only a change is propagated to elements and arrows. No repaint is requested here.
        /// </summary>
        public bool DrawContacts
        {
            get
            {
                return drawContacts;
            }

            set
            {
                if (drawContacts != value)
                {
                    drawContacts = value;

                    foreach (FlowchartElement fce in AllFlowchartElements)
                    {
                        fce.DrawContacts = value;
                    }

                    foreach (ArrowConnector ac in AllArrowConnectors)
                    {
                        ac.DrawContacts = value;
                    }
                }
            }
        }

        /// <summary>
        /// While true, OnElementAdded skips call destination checks, and AutoArrange records no
        /// undo items and recomputes no arrow routes.
        /// </summary>
        public bool LoadingFlowchart { get; set; }

        /// <summary>
        /// Tokens that labels may not equal, compared ignoring case. A null collection turns both
        /// reserved-word checks off.
        /// </summary>
        public ICollection<ReservedWord> GrammarReservedWords { get; set; }
        #endregion

        #region Protected_properties
        /// <summary>
        /// Like the other element views, returns a new list built by the private OfType. The caller
        /// may therefore add, remove or replace elements while looping over it.
        /// </summary>
        protected IEnumerable<FlowchartElement> AllFlowchartElements
        {
            get
            {
                return FlowchartEditor.OfType<FlowchartElement>(ElementManager.Elements);
            }
        }

        /// <summary>
        /// Only elements whose HasLabel is true. Used by LabelExist and MakeSureLabelIsUnique.
        /// </summary>
        protected IEnumerable<FlowchartElement> AllLabelElements
        {
            get
            {
                List<FlowchartElement> elements = new List<FlowchartElement>();

                foreach (var element in ElementManager.Elements)
                {
                    FlowchartElement flowchartElement = element as FlowchartElement;
                    if (flowchartElement != null)
                    {
                        if (flowchartElement.HasLabel)
                        {
                            elements.Add(flowchartElement);
                        }
                    }
                }

                return elements;
            }
        }

        /// <summary>
        /// The elements handed to the parser, to the beginning-element search and to the
        /// auto-arranger.
        /// </summary>
        protected IEnumerable<ICAFlowchartParseElement> ParseElements
        {
            get
            {
                return FlowchartEditor.OfType<ICAFlowchartParseElement>(ElementManager.Elements);
            }
        }

        protected IEnumerable<ArrowConnector> AllArrowConnectors
        {
            get
            {
                return FlowchartEditor.OfType<ArrowConnector>(ElementManager.Elements);
            }
        }
        #endregion

        #region Public_methods
        /// <summary>
        /// Highlights every element whose block has the traced internal line and returns whether
        /// any matched. Any other element that was current is set to TaskDone and unhighlighted. A
        /// null trace ends the run, clears the current element and returns true.
        /// </summary>
        public bool UpdateTraceInfo(ICAProgramTraceInfo trace)
        {
            bool highlighted = false;

            if (trace == null)
            {
                // This is the end of a run - remove the highlight on the current block.
                foreach (FlowchartElement fce in AllFlowchartElements)
                {
                    if (fce.IsCurrentElement)
                    {
                        fce.CurrentExecutionStatus = TasksStatusInfo.TaskDone;
                        fce.IsCurrentElement = false;
                    }
                }

                return true;
            }

            foreach (Elements.FlowchartElement fce in AllFlowchartElements)
            {
                if (fce.Block.ProgramInternalLine == trace.ProgramInternalLine)
                {
                    // The status is written, and a trip logged, only when it changes. Repeated
                    // traces of the same tripped block therefore log once.
                    if (fce.CurrentExecutionStatus != trace.Status)
                    {
                        fce.CurrentExecutionStatus = trace.Status;

                        if (trace.Status == TasksStatusInfo.TaskInTrip)
                        {
                            // Log the fact that the program has tripped so that the user can be sure of what is causing the problem.
                            OnLogging(this, new LogEventArgs(flowchart.UnitNumber, string.Format(CultureInfo.CurrentCulture, StringResources.FlowChartEditor_TripText, flowchart.Name, fce.BlockNumber, fce)));
                        }
                    }

                    // Set on every match, even when the status is unchanged.
                    fce.IsCurrentElement = true;
                    highlighted = true;
                }
                else if (fce.IsCurrentElement)
                {
                    fce.CurrentExecutionStatus = TasksStatusInfo.TaskDone;
                    fce.IsCurrentElement = false;
                }
            }

            return highlighted;
        }

        /// <summary>
        /// Loads a program unit. It copies the unit into the private Flowchart and the canvas,
        /// reapplies the start, selection, detail and direction settings, then arranges the blocks
        /// without recording undo items. A null unit throws ArgumentNullException, and model
        /// selects the connector used to rebuild the arrows.
        /// </summary>
        public void Initialize(ICAProgramUnit flowchart, string model)
        {
            if (flowchart == null) 
            {
                throw new ArgumentNullException("flowchart");
            }

            // Set before the elements are added so call destinations are not verified during load
            LoadingFlowchart = true;

            // Initialize our internal structures from the given parser flowchart
            InitializeFromFlowchart(flowchart, model);

            // Update the start block number from the flowchart
            UpdateStartBlock();

            // Update the selected block number from the flowchart
            UpdateSelectedBlock();

            // Initialise the display with the correct values
            UpdateDetailLevel();
            UpdateDiagramFlow();

            LoadingFlowchart = true;

            // Draw it
            AutoArrange();

            // Cleared last, so later user edits verify call destinations and record undo items.
            LoadingFlowchart = false;

            // Grid drawing is turned off after every load.
            Properties.ShowGrid = false;
        }

        /// <summary>
        /// Renames every call whose destination is the given unit number. Calls to other units keep
        /// their names.
        /// </summary>
        public void UpdateSubroutineName(int unitNumber, string name)
        {
            List<CallElement> calls = new List<CallElement>(FlowchartEditor.OfType<CallElement>(ElementManager.Elements));
            foreach (CallElement call in calls)
            {
                if (call.Destination == unitNumber)
                {
                    call.SubroutineName = name;
                }
            }
        }

        /// <summary>
        /// Runs the parser over the canvas elements. When no result has Error severity, each
        /// beginning element without an error flag is marked as a start element and its number
        /// stored, so with several beginnings the last one visited sets startBlockNumber. Elements
        /// that are not beginnings keep their current start flag.
        /// </summary>
        public ICollection<ICACompilationResult> Parse(ICAFlowchartParser parser, int unitNumber)
        {
            ICollection<ICACompilationResult> results = parser.Parse(ParseElements, IsSubroutine, MustBeEmpty, unitNumber);
            bool errorDetected = false;

            foreach (ICACompilationResult result in results)
            {
                if (result.Severity == SeverityType.Error)
                {
                    errorDetected = true;
                }
            }

            if (!errorDetected)
            {
                ICollection<ICAFlowchartParseElement> beginningElements = EditorParserUtilities.FindBeginningElements(ParseElements);
                foreach (ICAFlowchartParseElement element in beginningElements)
                {
                    FlowchartElement flowchartElement = element as FlowchartElement;
                    if (flowchartElement != null && flowchartElement.WarningLevel != SeverityType.Error)
                    {
                        flowchartElement.IsStartElement = true;
                        // Writing the field bypasses UpdateStartBlock, which would leave only the
                        // element matching this one number flagged.
                        startBlockNumber = flowchartElement.BlockNumber;
                    }
                }
            }

            // Runs whether or not errors were found. The highlight is recomputed from
            // selectedBlockNumber, and every block's ProgramInternalLine is reset to 0.
            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.IsCurrentElement = (selectedBlockNumber >= 0) && (element.BlockNumber == selectedBlockNumber);
                element.Block.ProgramInternalLine = 0;
            }

            return results;
        }

        /// <summary>
        /// Drops all descriptors and detaches them from every element. Until new descriptors
        /// arrive, OnElementAdding refuses any flowchart element.
        /// </summary>
        public void ClearBlockDescriptors()
        {
            blockDescriptors.Clear();

            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.Descriptor = null;
            }
        }

        /// <summary>
        /// Appends the descriptors and attaches each one to every element whose block's
        /// DescriptorIndex equals its Index. A null collection is ignored.
        /// </summary>
        public void AddBlockDescriptorRange(ICollection<ICABlockDescriptor> newDescriptors)
        {
            if (newDescriptors != null)
            {
                blockDescriptors.AddRange(newDescriptors);

                foreach (ICABlockDescriptor descriptor in newDescriptors)
                {
                    string index = descriptor.Index;

                    foreach (FlowchartElement element in AllFlowchartElements)
                    {
                        FlowchartBlock flowchartBlock = element.Block as FlowchartBlock;
                        if (flowchartBlock != null)
                        {
                            if (index == flowchartBlock.DescriptorIndex)
                            {
                                element.Descriptor = descriptor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In the old flowchart format the wend element did not include a jump element and some
        /// statement elements were not of the no-label statement type. Check for these cases and
        /// replace the old elements with the new types.
        /// </summary>
        public void BackwardsCompatibilityTransforms()
        {
            // Works over a snapshot because each transform replaces its element in ElementManager.
            List<FlowchartElement> oldElementsToTransform = new List<FlowchartElement>(AllFlowchartElements);

            for (int i = 0; i < oldElementsToTransform.Count; i++)
            {
                // The element at index i is read from the snapshot, so replacements made on
                // earlier iterations do not shift later indexes.
                switch (oldElementsToTransform[i].Block.Descriptor.Type)
                {
                    case BlockType.WEnd:
                        // Only a WEnd block that is not already a WendElement is replaced.
                        if (!(oldElementsToTransform[i] is WendElement))
                        {
                            BackwardsCompatibilityWendElementTransform(oldElementsToTransform, i);
                        }

                        break;
                    // These are all of the blocks that have been updated to have a continue contact
                    case BlockType.Index:
                        // Intentional fallthrough
                    case BlockType.IndexLoop:
                        // Intentional fallthrough
                    case BlockType.Jog:
                        // Intentional fallthrough
                    case BlockType.Move:
                        // Intentional fallthrough
                    case BlockType.OptionStatement:
                        // If it is already correct the fallthrough shouldn't break anything
                        if (!(oldElementsToTransform[i] is NoLabelStatementElement))
                        {
                            BackwardsCompatibilityNoLabelStatementElementTransform(oldElementsToTransform, i);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Validates loaded elements and returns true if any argument was invalid. Invalid
        /// arguments flag their element as Error, while repaired labels raise only a Warning and
        /// never affect the return value. Each problem is also logged when a logger is given.
        /// </summary>
        public bool FindDeserializationErrors(ICALogger logger)
        {
            bool errorDetected = false;

            foreach (FlowchartElement element in AllFlowchartElements)
            {
                // Check the block for any options where we need to look up the text values - we need to make sure that the values
                // from the file are mappable. We don't actually care about the text the underlying drive returns as the editor will
                // always translate this itself.
                foreach (ICABlockArgument argument in element.Block.Arguments)
                {
                    switch (argument.Descriptor.Type)
                    {
                        // All arguments shown here represent some multibyte value, many of which are used as flow control. It is fairly
                        // simple to check the validity of these
                        case BlockArgumentType.Integer:
                        case BlockArgumentType.MultiByteDec:
                        case BlockArgumentType.MultiByteHex:
                            bool valid = true;

                            string warningMessage = null;

                            bool outOfRange = false;

                            // Free values are range checked against Minimum and Maximum inclusive:
                            // with bounds 0..255, a value of 256 fails. A value counts as free
                            // when the argument has no options or is marked as a custom entry.
                            if (argument.Descriptor.Options.Count == 0 || argument.IsCustomValue)
                            {
                                // This argument will only be valid if it is within the ranges defined in the descriptor. For
                                // multibyte values this is important because it can easily be set beyond the limits on the drive.
                                if (argument.CurrentValue < argument.Descriptor.Minimum || argument.CurrentValue > argument.Descriptor.Maximum)
                                {
                                    valid = false;
                                }
                            }
                            else
                            {
                                // A preset value must equal one option's Value. Failing this path
                                // reports the invalid-option message rather than the range
                                // message.
                                outOfRange = true;

                                // If this is a value preset we have to check whether the value exists in the options
                                valid = false;

                                foreach (ICAOption option in argument.Descriptor.Options)
                                {
                                    // The bounds check comes before the cast, so a value outside
                                    // the int range matches no option.
                                    if ((argument.CurrentValue <= int.MaxValue && argument.CurrentValue >= int.MinValue) && option.Value == (int)argument.CurrentValue)
                                    {
                                        valid = true;
                                        break;
                                    }
                                }
                            }

                            if (!valid)
                            {
                                errorDetected = true;
                                if (outOfRange)
                                {
                                    element.ErrorMessage = StringResources.FlowChartEditor_InvalidOption;
                                }
                                else
                                {
                                    element.ErrorMessage = string.Format(Culture, StringResources.FlowChartEditor_ValueOutOfRangeError, argument.Descriptor.ShortDescription, argument.CurrentValue);
                                }

                                // Each invalid argument overwrites the element's message, so only
                                // the last one's text remains.
                                element.WarningLevel = SeverityType.Error;

                                if (logger != null)
                                {
                                    int blockNumber = element.Block.BlockNumber;
                                    // A block number of -1 is formatted as an empty slot, giving
                                    // "Block  (Name)" rather than "Block -1 (Name)".
                                    string logLocation = string.Format(CultureInfo.InvariantCulture, "Block {0} ({1})", blockNumber == -1 ? null : (object)blockNumber, element.Block.Name);
                                    logger.LogError(logLocation, element.ErrorMessage);
                                }
                            }

                            break;
                    }
                }

                // Check the label to make sure that it is a valid SFC name
                if (!string.IsNullOrEmpty(element.Label))
                {
                    string newLabel = element.Label;
                    // A valid name starts with a letter or underscore, followed by letters,
                    // digits, underscores, parentheses or hyphens.
                    bool isValid = Regex.IsMatch(newLabel, @"^[_a-zA-Z][_a-zA-Z0-9()\-]*$");

                    // If name is not a valid SFC name, rename it
                    if (!isValid)
                    {
                        // Signs are spelled out before the catch-all replacement. "3a+b" becomes
                        // "3aplusb" and then gains a leading underscore, giving "_3aplusb"; "my
                        // label" becomes "my_label".
                        newLabel = newLabel.Replace("+", "plus");
                        newLabel = newLabel.Replace("-", "minus");
                        newLabel = Regex.Replace(newLabel, @"[^_a-zA-Z0-9()\-]", "_");

                        // Make sure first character is not a number
                        if (string.IsNullOrEmpty(newLabel) || char.IsDigit(newLabel.ToCharArray()[0]))
                        {
                            newLabel = "_" + newLabel;
                        }
                    }

                    // Check the name is not a reserved word. If it is, add a _ to the end of it.
                    if (GrammarReservedWords != null)
                    {
                        // Each reserved match appends one underscore. A label equal to a token,
                        // compared ignoring case, becomes that label followed by "_".
                        foreach (ReservedWord reservedWord in GrammarReservedWords)
                        {
                            if (newLabel.Equals(reservedWord.Token, StringComparison.InvariantCultureIgnoreCase))
                            {
                                newLabel = newLabel + "_";
                            }
                        }
                    }

                    // Check if the label exists among the other elements in the flowchart, if it does make it unique
                    // adding the _ to the end as many times as necessary
                    if (element.Label != newLabel)
                    {
                        // Only changed labels are made unique and reported. Underscores are
                        // appended until no labelled element uses the name: "my_label", when
                        // already taken, becomes "my_label_".
                        while (LabelExist(newLabel))
                        {
                            newLabel += "_";
                        }

                        element.ErrorMessage = string.Format(Culture, StringResources.FlowChartEditor_ElementInvalidNameWarning, element.Label, newLabel);
                        element.WarningLevel = SeverityType.Warning;
                        // The message is built before the label is replaced, so it can quote both
                        // the old and the new name.
                        element.Label = newLabel;

                        if (logger != null)
                        {
                            int blockNumber = element.Block.BlockNumber;
                            string logLocation = string.Format(CultureInfo.InvariantCulture, "Block {0} ({1})", blockNumber == -1 ? null : (object)blockNumber, element.Block.Name);
                            logger.LogWarning(logLocation, element.ErrorMessage);
                        }
                    }
                }
            }

            return errorDetected;
        }

        /// <summary>
        /// Applies the level and message to the first element holding this exact block instance,
        /// and reports whether one was found.
        /// </summary>
        public bool SetWarningLevel(ICAAtomicBlock block, SeverityType level, string message)
        {
            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                if (fce != null && fce.Block == block)
                {
                    fce.WarningLevel = level;
                    fce.ErrorMessage = message;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the last ProgramBegin or SubroutineBegin element found. When neither exists it
        /// returns the first parse element, and on an empty canvas it returns null.
        /// </summary>
        public ICAFlowchartParseElement GetFirstElement()
        {
            ICAFlowchartParseElement element = null;
            foreach (ICAFlowchartParseElement p in ParseElements)
            {
                if (element == null)
                {
                    element = p;
                }

                if (p.Block.Descriptor.Type == BlockType.ProgramBegin || p.Block.Descriptor.Type == BlockType.SubroutineBegin)
                {
                    // This is always a start element.
                    element = p;
                }
            }
       
            return element;
        }

        /// <summary>
        /// Checks the model, then each element against the model, then the contact wiring, then
        /// that every parse element has a block with a descriptor. The first failing check returns
        /// false.
        /// </summary>
        public override bool Invariant()
        {
            if (!flowchart.Invariant())
            {
                return false;
            }

            if (!ConsistentElements())
            {
                return false;
            }

            if (!ConsistentConnections())
            {
                return false;
            }

            foreach (ICAFlowchartParseElement element in ParseElements)
            {
                if (element.Block == null || element.Block.Descriptor == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Method used when switching control. We need to iterate through the call blocks and update the destination properties
        /// as these may have changed.
        /// </summary>
        /// <param name="mappedUnitNumbers">The list of new unit numbers, by controller</param>
        /// <param name="logger">Class that logs</param>
        public void UpdateBlockUnitNumbers(List<CompilationUnitChecker> mappedUnitNumbers, ICALogger logger)
        {
            // Limits the bad-layout warning to the first element reached, so the log gets one such
            // entry per flowchart.
            bool badProgramLayoutError = false;
            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                if (!badProgramLayoutError)
                {
                    // Looks for an unresolved error entry whose new unit and parent numbers equal
                    // this flowchart's.
                    CompilationUnitChecker checker = mappedUnitNumbers.Find(editorInfo => editorInfo.ErrorDetectedNotSolved && editorInfo.NewUnitNumber == flowchart.UnitNumber
                        && editorInfo.NewParentUnitNumber == flowchart.ParentUnitNumber);
                    if (checker.ErrorDetectedNotSolved)
                    {
                        badProgramLayoutError = true;
                        fce.ErrorMessage = StringResources.FlowChartEditor_BadProgramLayoutWarning;
                        fce.WarningLevel = SeverityType.Warning;
                        if (logger != null)
                        {
                            int blockNumber = fce.Block.BlockNumber;
                            string logLocation = string.Format(CultureInfo.InvariantCulture, "Block {0} ({1})", blockNumber == -1 ? null : (object)blockNumber, fce.Block.Name);
                            logger.LogError(logLocation, fce.ErrorMessage);
                        }
                    }
                }

                CallElement ce = fce as CallElement;
                if (ce != null)
                {
                    // Finds this flowchart's old number: the old parent for a subroutine,
                    // otherwise the old unit number. It is 0 when no entry matches, since
                    // FirstOrDefault on int returns 0.
                    int oldUnitNumber = mappedUnitNumbers.Where(editorInfo => editorInfo.NewUnitNumber == flowchart.UnitNumber && editorInfo.NewParentUnitNumber == flowchart.ParentUnitNumber)
                        .Select(editorInfo => IsSubroutine ? editorInfo.ParentUnitNumber : editorInfo.UnitNumber).FirstOrDefault();
                    int oldDestinationNumber = ce.Destination;
                    // The new destination is the NewUnitNumber of the entry holding the call's old
                    // number under that old owner. Example: this program was 2 and the call
                    // pointed at 3; an entry with UnitNumber 3, ParentUnitNumber 2 and
                    // NewUnitNumber 7 makes the destination 7. With no matching entry the
                    // destination becomes 0.
                    ce.Destination = mappedUnitNumbers.Where(editorInfo => editorInfo.UnitNumber == oldDestinationNumber && editorInfo.ParentUnitNumber == oldUnitNumber)
                        .Select(editorInfo => editorInfo.NewUnitNumber).FirstOrDefault();

                    // Check for errors
                    if (mappedUnitNumbers.Exists(editorInfo => editorInfo.ErrorDetectedNotSolved && editorInfo.UnitNumber == oldDestinationNumber && editorInfo.ParentUnitNumber == oldUnitNumber))
                    {
                        // Flags the call when the entry for its old destination is still
                        // unresolved, using the old number saved before the reassignment.
                        ce.ErrorMessage = StringResources.FlowChartEditor_BadProgramLayoutWarning;
                        ce.WarningLevel = SeverityType.Warning;
                        if (logger != null)
                        {
                            int blockNumber = ce.Block.BlockNumber;
                            string logLocation = string.Format(CultureInfo.InvariantCulture, "Block {0} ({1})", blockNumber == -1 ? null : (object)blockNumber, ce.Block.Name);
                            logger.LogError(logLocation, ce.ErrorMessage);
                        }
                    }
                }
            }
        }
        #endregion

        #region Protected_methods
        /// <summary>
        /// Runs the base setup first, then InitializeComponent, which builds the strip whose items
        /// the hooks below enable, translate and act on.
        /// </summary>
        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            InitializeComponent();
            // Have to remove the menu strip from the Designer control and add it ourselves, because we want the extra menu buttons after the ones defined in DiagramEditorControl
            extendedMenu = this.ContextMenuStrip;
            this.ContextMenuStrip = null;
        }

        /// <summary>
        /// When some element cannot be reached from a beginning element, it marks each such element
        /// as an Error, shows a message and returns false without moving anything. Otherwise every
        /// block is moved to the unplaced position and the arranger for the current direction lays
        /// them out.
        /// </summary>
        protected override bool AutoArrange()
        {
            IEnumerable<ICAFlowchartParseElement> allElements = ParseElements;
            ICollection<ICAFlowchartParseElement> beginningElements = EditorParserUtilities.FindBeginningElements(allElements);
            ICollection<ICAFlowchartParseElement> unlinkedElements = EditorParserUtilities.GetUnlinkedElements(allElements, beginningElements);
            if (unlinkedElements.Count > 0)
            {
                // There are isolated elements so error out as we can't then arrange the blocks nicely.
                foreach (FlowchartElement element in unlinkedElements)
                {
                    element.WarningLevel = SeverityType.Error;
                    element.ErrorMessage = StringResources.FlowChartEditor_NoBeginning;
                }

                CXDriveMessageBoxDialog.Show(this, StringResources.FlowChartEditor_AutoArrangeNoBeginning, StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Outside loading, the whole rearrangement becomes one undo transaction.
            if (!LoadingFlowchart)
            {
                UndoRedoManager.StartUndoRedoTransaction();
            }

            // Positions before arranging, keyed by element, so only elements that actually moved
            // get an undo item.
            Dictionary<IDiagramElement, Point> locations = new Dictionary<IDiagramElement, Point>(ElementManager.Elements.Count);
            foreach (IDiagramElement element in ElementManager.Elements)
            {
                locations.Add(element, element.Location);
            }

            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                // Layout stays suspended on every element until arranging and routing are
                // finished.
                fce.SuspendLayout = true;
                fce.Location = FlowchartConstants.UnplacedPos;
            }

            // Only the beginning elements are handed to the arranger.
            IEnumerable<FlowchartElement> elementCollection = FlowchartEditor.OfType<FlowchartElement>(beginningElements);
            if (diagramFlow == FlowchartDirection.LeftToRight)
            {
                leftToRightArranger.AutoArrange(elementCollection);
            }
            else
            {
                topToBottomArranger.AutoArrange(elementCollection);
            }

            if (!LoadingFlowchart)
            {
                foreach (IDiagramElement element in ElementManager.Elements)
                {
                    ArrowConnector arrowConnector = element as ArrowConnector;
                    if (arrowConnector != null)
                    {
                        // Arrow routes are recomputed from the new positions. During loading this
                        // step is skipped.
                        arrowConnector.CalculateDefaultRoute();
                    }

                    Point point = locations[element];
                    if (!point.Equals(element.Location))
                    {
                        UndoRedoTransactionItem item = new UndoRedoTransactionItem(UndoRedoTransactionType.LocationChanged, element);
                        item.OldValue = point;
                        item.NewValue = element.Location;
                        item.PropertyName = "Location";
                        UndoRedoManager.Add(item);
                    }
                }
            }

            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                fce.SuspendLayout = false;
            }

            if (!LoadingFlowchart)
            {
                UndoRedoManager.EndUndoRedoTransaction();
            }

            UpdateScrollBars();

            Refresh();

            return true;
        }

        /// <summary>
        /// Vetoes an element by returning false before the base sees it. Text statements are
        /// refused with a message. A flowchart element needs a descriptor for its index in
        /// blockDescriptors and the same SeriesName as that descriptor.
        /// </summary>
        protected override bool OnElementAdding(IDiagramElement element)
        {
            FlowchartElement flowchartElement = element as FlowchartElement;
            TextStatementElement textElement = element as TextStatementElement;
            if (textElement != null)
            {
                CXDriveMessageBoxDialog.ShowInfo(StringResources.FlowChartEditor_ErrorTextAlias);
                return false;
            }
            else if (flowchartElement != null)
            {
                // Check that the flowchart can support that element
                ICABlockDescriptor supportingDescriptor = null;
                FlowchartBlock flowchartBlock = flowchartElement.Block as FlowchartBlock;
                if (flowchartBlock != null)
                {
                    string index = flowchartBlock.DescriptorIndex;
                    if (index != null)
                    {
                        supportingDescriptor = FindBlockDescriptor(index);
                    }
                }

                if (supportingDescriptor == null)
                {
                    // If we don't have a supporting descriptor, then this deserialization wouldn't have worked.
                    return false;
                }

                // Ensure that if we are using a mixed metal system e.g. M4 and SR-, that no blocks are added that drive can't support
                if (flowchartElement.SeriesName != supportingDescriptor.SeriesName)
                {
                    // A series mismatch refuses the element without any message.
                    return false;
                }
            }

            return base.OnElementAdding(element);
        }

        /// <summary>
        /// Brings a new element in line with the editor. It copies the display settings, makes the
        /// label unique, fills in a missing descriptor, sets the start and current flags, records
        /// the block in the Flowchart and, for calls, subscribes to destination changes. Arrows get
        /// only direction, read-only mode and contact drawing.
        /// </summary>
        protected override void OnElementAdded(IDiagramElement element)
        {
            FlowchartElement flowchartElement = element as FlowchartElement;
            if (flowchartElement != null)
            {
                flowchartElement.DetailLevel = detailLevel;
                flowchartElement.DiagramFlow = diagramFlow;
                flowchartElement.Culture = Culture;
                flowchartElement.ReadOnly = ReadOnly;
                flowchartElement.DrawContacts = drawContacts;

                // LabelElement is tested separately, so a label element is made unique even when
                // HasLabel is false. A null label is replaced with a generated one.
                if (flowchartElement.HasLabel || flowchartElement is LabelElement)
                {
                    MakeSureLabelIsUnique(flowchartElement);
                }

                FlowchartBlock flowchartBlock = flowchartElement.Block as FlowchartBlock;
                if (flowchartBlock != null)
                {
                    // The descriptor is looked up only when the block has none. A failed lookup
                    // leaves it null.
                    if (flowchartBlock.Descriptor == null)
                    {
                        string Index = flowchartBlock.DescriptorIndex;
                        if (Index != null)
                        {
                            flowchartElement.Descriptor = FindBlockDescriptor(Index);
                        }
                    }

                    flowchartElement.IsStartElement = (startBlockNumber >= 0) && (flowchartBlock.BlockNumber == startBlockNumber);
                    flowchartElement.IsCurrentElement = (selectedBlockNumber >= 0) && (flowchartBlock.BlockNumber == selectedBlockNumber);

                    if (flowchart != null)
                    {
                        flowchart.Blocks.Add(flowchartBlock);
                    }
                }

                // A call block hosted by a CallElement gets the destination-change subscription
                // and, outside loading, an immediate destination check.
                if (flowchartElement.Block.Descriptor != null && flowchartElement.Block.Descriptor.Type == BlockType.Call)
                {
                    CallElement call = flowchartElement as CallElement;
                    if (call != null)
                    {
                        // Removed again in OnElementDeleted. Removal with a new delegate works
                        // because delegates with the same target and method compare equal.
                        call.DestinationChanged += new EventHandler<DestinationChangedEventArgs>(OnCallDestinationChanged);
                        if (!LoadingFlowchart)
                        {
                            VerifyCallDestination(call);
                        }
                    }
                }
            }
            else
            {
                ArrowConnector arrowConnector = element as ArrowConnector;
                if (arrowConnector != null)
                {
                    arrowConnector.DiagramFlow = diagramFlow;
                    arrowConnector.ReadOnly = ReadOnly;
                    arrowConnector.DrawContacts = drawContacts;
                }
            }

            base.OnElementAdded(element);
        }

        /// <summary>
        /// Reverses OnElementAdded for flowchart elements: it unsubscribes calls and removes the
        /// block from the Flowchart before the base handles the deletion.
        /// </summary>
        protected override void OnElementDeleted(IDiagramElement element)
        {
            FlowchartElement flowchartElement = element as FlowchartElement;
            if (flowchartElement != null)
            {
                if (flowchartElement.Descriptor != null && flowchartElement.Descriptor.Type == BlockType.Call)
                {
                    CallElement call = flowchartElement as CallElement;
                    call.DestinationChanged -= new EventHandler<DestinationChangedEventArgs>(OnCallDestinationChanged);
                }

                if (flowchart != null)
                {
                    flowchart.Blocks.Remove(flowchartElement.Block);
                }
            }

            base.OnElementDeleted(element);
        }

        /// <summary>
        /// Once the base agrees, any two distinct flowchart elements may be connected. Self-loops
        /// and links to non-flowchart elements are refused, and flow rules are left to parsing.
        /// </summary>
        protected override bool CanConnect(IDiagramElement startElement, IDiagramElement endElement)
        {
            if (!base.CanConnect(startElement, endElement))
            {
                return false;
            }

            // Get the source and destination blocks
            FlowchartElement fce1 = startElement as FlowchartElement;
            FlowchartElement fce2 = endElement as FlowchartElement;

            if (fce1 == null || fce2 == null || ReferenceEquals(startElement, endElement))
            {
                return false;
            }

            // Always allow any nodes to connect as the start block will check your connections. 
            return true;
        }

        /// <summary>
        /// Hides any hover tooltip first so it does not stay over the clicked element.
        /// </summary>
        protected override void OnElementClicked(DiagramElementMouseEventArgs args)
        {
            this.toolTip.Hide(this);

            FlowchartElement fce = args.Element as FlowchartElement;
            if (fce != null)
            {
                if (fce.Block != null && this.BlockClicked != null)
                {
                    this.BlockClicked(this, new BlockMouseEventArgs(fce.Block, args));
                }
            }
        }

        /// <summary>
        /// For a call with no destination (-1), asks the host to pick one and applies the choice
        /// unless cancelled. For a set destination, asks the host to show that subroutine.
        /// BlockDoubleClicked is raised afterwards for every flowchart element with a block, calls
        /// included.
        /// </summary>
        protected override void OnElementDoubleClicked(DiagramElementMouseEventArgs args)
        {
            this.toolTip.Hide(this);

            FlowchartElement fce = args.Element as FlowchartElement;
            if (fce != null)
            {
                if (fce.Block.Descriptor.Type == BlockType.Call)
                {
                    CallElement ce = fce as CallElement;
                    if (ce != null)
                    {
                        int destination = ce.Destination;

                        if (destination == -1)
                        {
                            if (this.SelectSubroutineRequest != null)
                            {
                                SelectSubroutineEventArgs eargs = new SelectSubroutineEventArgs(ce.Destination, ce.SubroutineName);
                                this.SelectSubroutineRequest(this, eargs);

                                // Check if the user has entered a subroutine number in the Select Subroutine dialog
                                if (!eargs.Cancel)
                                {
                                    ce.Destination = eargs.SubroutineNumber;
                                    ce.SubroutineName = eargs.SubroutineName;
                                    Update();
                                }
                            }
                        }
                        else if (this.DisplaySubroutineRequest != null && destination != -1)
                        {
                            this.DisplaySubroutineRequest(this, new DisplaySubroutineEventArgs(destination));
                        }
                    }
                }

                if (fce.Block != null && this.BlockDoubleClicked != null)
                {
                    this.BlockDoubleClicked(this, new BlockMouseEventArgs(fce.Block, args));
                }
            }
            else if (args.Element is ArrowConnector)
            {
                ArrowConnector ac = args.Element as ArrowConnector;
                // Double-clicking one of an arrow's manipulation handles resets the arrow to its
                // default route. Double-clicking elsewhere on the arrow does nothing.
                if (ac.HitTestManipulationConnectionHandles(new System.Drawing.Point(args.X, args.Y)) != null)
                {
                    ac.CalculateDefaultRoute();
                }
            }
        }

        /// <summary>
        /// The scaled point chooses the element's tooltip text, and the unscaled point places it 5
        /// px right and 20 px below the cursor for 5000 ms. A null tooltip shows nothing.
        /// </summary>
        protected override void OnElementMouseHover(DiagramElementHoverEventArgs args)
        {
            base.OnElementMouseHover(args);

            FlowchartElement fce = args.Element as FlowchartElement;
            if (fce != null)
            {
                string tooltip = fce.GetToolTip(args.ScaledLocation);

                if (tooltip != null)
                {
                    Point location = args.UnscaledLocation;
                    location.Offset(5, 20);
                    this.toolTip.Show(tooltip, this, location, 5000);
                }
            }
        }

        protected override void OnElementMouseHoverEnd(object sender, EventArgs args)
        {
            base.OnElementMouseHoverEnd(sender, args);
            this.toolTip.Hide(this);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.toolTip.Hide(this);
        }

        /// <summary>
        /// Raises BlockSelectionChanged only when the selected blocks differ from the last reported
        /// set, ignoring order. Going from {A,B} to {B,A} is silent, {A} to {A,B} fires, and the
        /// same count with a different block also fires.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs args)
        {
            base.OnSelectionChanged(args);

            ICollection<ICAAtomicBlock> blocks = SelectedBlocks;

            bool changed = false;

            if (currentlySelectedBlocks.Count == blocks.Count)
            {
                foreach (ICAAtomicBlock block in currentlySelectedBlocks)
                {
                    if (!blocks.Contains(block))
                    {
                        changed = true;
                        break;
                    }
                }
            }
            else
            {
                changed = true;
            }

            if (changed)
            {
                if (this.BlockSelectionChanged != null)
                {
                    this.BlockSelectionChanged(this, args);
                }

                this.currentlySelectedBlocks = blocks;
            }
        }

        /// <summary>
        /// Raises BlockSelectionChanged on every call, whether or not the blocks changed, and
        /// refreshes the snapshot that OnSelectionChanged compares against.
        /// </summary>
        protected override void OnSelectionPropertiesChanged(EventArgs args)
        {
            base.OnSelectionPropertiesChanged(args);

            ICollection<ICAAtomicBlock> blocks = SelectedBlocks;

            if (this.BlockSelectionChanged != null)
            {
                this.BlockSelectionChanged(this, args);
            }

            this.currentlySelectedBlocks = blocks;
        }

        /// <summary>
        /// Base options are handled first. The three extra items are enabled by their Can checks,
        /// and any other name is left as the base set it.
        /// </summary>
        protected override void OnContextMenuOptionEnable(ContextMenuOptionEnableEventArgs args)
        {
            base.OnContextMenuOptionEnable(args);

            switch (args.Option.Name)
            {
                case MenuExtension_SetLabel:
                    args.Enabled = CanSetLabel();
                    break;

                case MenuExtension_SetSubroutine:
                    args.Enabled = CanSetSubroutine();
                    break;
                    
                case MenuExtension_SetFixedBlockNumber:
                    args.Enabled = CanSetFixedBlockNumber();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces the designer text of the extra items with resource strings each time the menu
        /// is translated.
        /// </summary>
        protected override void OnContextMenuOptionTranslate(ContextMenuOptionTranslateEventArgs args)
        {
            base.OnContextMenuOptionTranslate(args);

            switch (args.Option.Name)
            {
                case MenuExtension_SetLabel:
                    args.Text = StringResources.FlowChartEditor_SetLabelText;
                    break;

                case MenuExtension_SetSubroutine:
                    args.Text = StringResources.FlowChartEditor_SetSubroutineText;
                    break;

                case MenuExtension_SetFixedBlockNumber:
                    args.Text = StringResources.FlowChartEditor_SetFixedBlockNumber;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Dispatches the extra items to their handlers after the base has handled its own options.
        /// </summary>
        protected override void OnContextMenuOptionSelected(ContextMenuOptionSelectedEventArgs args)
        {
            base.OnContextMenuOptionSelected(args);

            switch (args.Option.Name)
            {
                case MenuExtension_SetLabel:
                    OnSetLabel(args);
                    break;

                case MenuExtension_SetSubroutine:
                    OnSetSubroutine(args);
                    break;
                    
                case MenuExtension_SetFixedBlockNumber:
                    OnSetFixedBlockNumber(args);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Prompts the host for a destination once per selected call element. CanSetSubroutine
        /// limits the menu to a single selected call. Without a SelectSubroutineRequest handler
        /// nothing changes.
        /// </summary>
        protected void OnSetSubroutine(EventArgs args)
        {
            foreach (IDiagramElement element in SelectedElements)
            {
                CallElement ce = element as CallElement;
                if (ce != null)
                {
                    // Check if the user has entered a subroutine number in the Select Subroutine dialog
                    if (this.SelectSubroutineRequest != null)
                    {
                        SelectSubroutineEventArgs eargs = new SelectSubroutineEventArgs(ce.Destination, ce.SubroutineName);
                        this.SelectSubroutineRequest(this, eargs);
                        if (!eargs.Cancel)
                        {
                            ce.Destination = eargs.SubroutineNumber;
                            ce.SubroutineName = eargs.SubroutineName;
                        }
                    }
                }
            }

            Invalidate();
            Refresh();
        }

        /// <summary>
        /// Asks for a new label for each selected flowchart element. An empty name is refused for a
        /// LabelElement and otherwise clears the label. A non-empty name must start with a letter
        /// or underscore, use only letters, digits, underscores and parentheses, not be a reserved
        /// word and not belong to another labelled element. Any refusal shows an error and stops
        /// the remaining selection.
        /// </summary>
        protected void OnSetLabel(EventArgs args)
        {
            foreach (IDiagramElement element in SelectedElements)
            {
                FlowchartElement fce = element as FlowchartElement;
                if (fce != null)
                {
                    RenameItemForm form = new RenameItemForm();
                    form.ItemName = fce.Label;
                    form.ShowDialog(this);

                    if (fce is LabelElement && string.IsNullOrEmpty(form.ItemName))
                    {
                        CXDriveMessageBoxDialog.Show(this, StringResources.FlowChartEditor_EmptyNameError, StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (!string.IsNullOrEmpty(form.ItemName))
                    {
                        ////Don't allow shift control chars etc
                        if (!Regex.IsMatch(form.ItemName, @"^[_a-zA-Z][_a-zA-Z0-9()]*$"))
                        {
                            CXDriveMessageBoxDialog.Show(this, StringResources.FlowChartEditor_TabReservedCharsError, StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        ////Or the label is a reserved keyword, check for a match in the list of reserved words.
                        if (GrammarReservedWords != null)
                        {
                            foreach (ReservedWord reservedWord in GrammarReservedWords)
                            {
                                if (form.ItemName.Equals(reservedWord.Token, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    CXDriveMessageBoxDialog.Show(this, StringResources.FlowChartEditor_TabReservedWordError, StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(form.ItemName))
                    {
                        // Check for duplicate label names
                        if (!form.ItemName.Equals(fce.Label, StringComparison.CurrentCulture) && LabelExist(form.ItemName))
                        {
                            // The element may keep its own current name. Only a name held by
                            // another labelled element counts as a duplicate.
                            CXDriveMessageBoxDialog.Show(this, StringResources.FlowChartEditor_DuplicateName, StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // Also reached for an empty name, which clears the label of an element that is
                    // not a LabelElement.
                    fce.Label = form.ItemName;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Edits each selected element's fixed block number, where -1 means none and shows as an
        /// empty box. Clearing the box restores -1. Any other text must parse as an int from
        /// Math.Max(1, MinBlockNumber) to MaxBlockNumber inclusive: with bounds 0 and 1000, 0 is
        /// refused while 1 and 1000 are accepted. A failed check shows an error and stops the loop,
        /// and a cancelled dialog leaves the number unchanged.
        /// </summary>
        protected void OnSetFixedBlockNumber(EventArgs args)
        {
            foreach (IDiagramElement element in SelectedElements)
            {
                FlowchartElement fce = element as FlowchartElement;
                if (fce != null)
                {
                    FixedBlockNumberForm form = new FixedBlockNumberForm();
                    string fixedBlockNumber = fce.FixedBlockNumber == -1 ? string.Empty : fce.FixedBlockNumber.ToString();
                    form.SelectedNumber = fixedBlockNumber;
                    form.ShowDialog(this);

                    if (form.DialogResult == DialogResult.OK)
                    {
                        if (string.IsNullOrEmpty(form.SelectedNumber))
                        {
                            fce.FixedBlockNumber = -1;
                        }
                        else
                        {
                            int valueInt;
                            // int.TryParse with default styles accepts surrounding spaces and a
                            // sign, but not decimals such as "12.0".
                            bool isInt = int.TryParse(form.SelectedNumber, out valueInt);

                            if (!isInt)
                            {
                                CXDriveMessageBoxDialog.Show(this, StringResources.FlowChartEditor_EnterAnIntegerValue, StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            int mininumVal = Math.Max(1, MinBlockNumber);
                                
                            if(valueInt < mininumVal || valueInt > MaxBlockNumber)
                            {
                                CXDriveMessageBoxDialog.Show(this, string.Format(Culture, StringResources.FlowChartEditor_EnterAValueBetween, mininumVal, MaxBlockNumber), StringResources.FlowChartEditor_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            fce.FixedBlockNumber = valueInt;
                        }
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Adds the flow direction and unit details after the base has copied its part. A diagram
        /// that is not a FlowchartXmlDiagram throws ArgumentNullException; GetXmlSaveType reports
        /// that type.
        /// </summary>
        protected override void CopyToXmlDiagram(XmlDiagram d)
        {
            base.CopyToXmlDiagram(d);
            d.Name = this.flowchart.Name;

            FlowchartXmlDiagram xmlFlowchart = d as FlowchartXmlDiagram;
            if (xmlFlowchart == null)
            {
                throw new ArgumentNullException("d");
            }

            xmlFlowchart.DiagramFlow = diagramFlow;

            // The flowchart is empty if there aren't any blocks in it
            xmlFlowchart.IsEmpty = flowchart.Blocks.Count == 0;
            xmlFlowchart.UnitNumber = flowchart.UnitNumber;
            xmlFlowchart.IsSubroutine = flowchart.IsSubroutine;
            // A program that is not a subroutine always stores 0 as its parent.
            xmlFlowchart.ParentUnitNumber = flowchart.IsSubroutine ? flowchart.ParentUnitNumber : 0;
        }

        /// <summary>
        /// Restores the direction and unit details before the base loads the diagram, and the name
        /// afterwards. A plain XmlDiagram gets only the base load and the name, and the parent
        /// number is read only for subroutines.
        /// </summary>
        protected override void InitialiseFromXmlDiagram(XmlDiagram d)
        {
            FlowchartXmlDiagram flowchartXmlDiagram = d as FlowchartXmlDiagram;
            if (flowchartXmlDiagram != null)
            {
                // Set through the property, so existing elements follow the stored direction and
                // later ones take it in OnElementAdded.
                DiagramFlow = flowchartXmlDiagram.DiagramFlow;
                flowchart.UnitNumber = flowchartXmlDiagram.UnitNumber;
                flowchart.IsSubroutine = flowchartXmlDiagram.IsSubroutine;
                if (flowchart.IsSubroutine)
                {
                    flowchart.ParentUnitNumber = flowchartXmlDiagram.ParentUnitNumber;
                }
            }

            base.InitialiseFromXmlDiagram(d);
            flowchart.Name = d.Name;
            Refresh();
        }

        /// <summary>
        /// Reports FlowchartXmlDiagram, the type CopyToXmlDiagram requires.
        /// </summary>
        protected override Type GetXmlSaveType()
        {
            return typeof(FlowchartXmlDiagram);
        }
        #endregion

        #region Private_methods
        /// <summary>
        /// Forwards call element events with the editor as sender, so a host subscribes once per
        /// editor instead of once per call.
        /// </summary>
        private void OnCallDestinationChanged(object sender, DestinationChangedEventArgs e)
        {
            if (this.DestinationChanged != null)
            {
                this.DestinationChanged(this, e);
            }
        }

        /// <summary>
        /// Passes the message on with the editor as sender. With no subscribers it is dropped.
        /// </summary>
        private void OnLogging(object sender, LogEventArgs e)
        {
            if (Logging != null)
            {
                Logging(this, e);
            }
        }

        /// <summary>
        /// Eagerly copies matching items into a new list, unlike the deferred LINQ OfType. The
        /// result is a snapshot that stays valid if the source collection changes during iteration.
        /// </summary>
        private static IEnumerable<T> OfType<T>(System.Collections.IEnumerable collectionToFilter)
            where T : class
        {
            List<T> elements = new List<T>();

            foreach (var element in collectionToFilter)
            {
                T castElement = element as T;
                if (castElement != null)
                {
                    elements.Add(castElement);
                }
            }

            return elements;
        }

        /// <summary>
        /// Builds a FlowchartBlock with the same descriptor and copies the block number, fixed
        /// number, internal line, and each argument's value and custom flag, matching arguments by
        /// descriptor Index. Arguments with no descriptor or no counterpart in the copy are
        /// skipped, and labels are not copied. Returns null for null.
        /// </summary>
        private static FlowchartBlock CopyBlock(ICAAtomicBlock other)
        {
            if (other == null)
            {
                return null;
            }

            FlowchartBlock copy = new FlowchartBlock(other.Descriptor);

            copy.BlockNumber = other.BlockNumber;
            copy.FixedBlockNumber = other.FixedBlockNumber;
            copy.ProgramInternalLine = other.ProgramInternalLine;
            foreach (ICABlockArgument original in other.Arguments)
            {
                if (original != null && original.Descriptor != null)
                {
                    ICABlockArgument copyArg = copy.Argument(original.Descriptor.Index);
                    if (copyArg != null)
                    {
                        copyArg.CurrentValue = original.CurrentValue;
                        copyArg.IsCustomValue = original.IsCustomValue;
                    }
                }
            }

            return copy;
        }

        /// <summary>
        /// Returns false as soon as an element fails its own invariant or its block is missing from
        /// the Flowchart.
        /// </summary>
        private bool ConsistentElements()
        {
            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                if (!fce.Invariant())
                {
                    return false;
                }

                ICABlock block = fce.Block;

                if (!flowchart.Blocks.Contains(block))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the wiring in two passes. First, every connected contact must be an output or the
        /// element's InputContact; any other connected contact fails. Second, every connector must
        /// run from a collected output to a collected input contact, so connectors touching other
        /// contact types also fail.
        /// </summary>
        private bool ConsistentConnections()
        {
            List<FlowchartContact> leftContacts = new List<FlowchartContact>();
            List<FlowchartContact> rightContacts = new List<FlowchartContact>();

            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                foreach (FlowchartContact c in fce.Contacts)
                {
                    if (c.ConnectedElements.Count != 0)
                    {
                        if (c.IO == FunctionIOType.Output)
                        {
                            rightContacts.Add(c);
                        }
                        else if (fce.InputContact == c)
                        {
                            leftContacts.Add(c);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            foreach (IDiagramElement element in ElementManager.Elements)
            {
                IDiagramConnector connector = element as IDiagramConnector;
                if (connector != null)
                {
                    FlowchartContact fromContact = connector.FromContact as FlowchartContact;
                    if (fromContact == null)
                    {
                        return false;
                    }

                    if (!rightContacts.Contains(fromContact))
                    {
                        return false;
                    }

                    FlowchartContact toContact = connector.ToContact as FlowchartContact;
                    if (toContact == null)
                    {
                        return false;
                    }

                    if (!leftContacts.Contains(toContact))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against every labelled element, including any element
        /// that already holds the name being tested.
        /// </summary>
        private bool LabelExist(string name)
        {
            foreach (FlowchartElement element in AllLabelElements)
            {
                if (name.Equals(element.Label, StringComparison.CurrentCulture))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces everything: it clears blocks and canvas, then copies the unit number, name,
        /// subroutine flag and parent. It creates one element per copied block with the source
        /// label, fixed number and the editor's font. Connections are rebuilt afterwards by a
        /// connector chosen from the model string, once all elements exist.
        /// </summary>
        private void InitializeFromFlowchart(ICAProgramUnit copySource, string model)
        {
            flowchart.Blocks.Clear();
            flowchart.UnitNumber = copySource.UnitNumber;
            flowchart.Name = copySource.Name;
            flowchart.IsSubroutine = copySource.IsSubroutine;
            flowchart.ParentUnitNumber = copySource.ParentUnitNumber;
            ElementManager.Elements.Clear(); 
            InitializeBlankFlowchartEditor(copySource);
            
            foreach (ICAAtomicBlock block in copySource.Blocks)
            {
                FlowchartBlock atomicBlock = CopyBlock(block);

                if (atomicBlock != null)
                {
                    FlowchartElement flowchartElement = FlowchartElementFactory.CreateFlowchartElement(atomicBlock);
                    flowchartElement.Label = block.Label;
                    flowchartElement.FixedBlockNumber = block.FixedBlockNumber;
                    flowchartElement.Font = Settings.Font;
                    ElementManager.AddElement(flowchartElement);
                }
            }

            IFlowchartConnector connector = FlowchartConnectorFactory.CreateFlowchartElement(model);
            connector.Connect(ElementManager, AllFlowchartElements);
        }

        private void InitializeBlankFlowchartEditor(ICAProgramUnit copySource)
        {
        }

        /// <summary>
        /// Make sure the label is unique by checking the existing labels. If the label is missing or already exists this
        /// function assigns a generated label with an increasing index until it is unique.
        /// </summary>
        /// <param name="labelToCheck">Element whose label is to be checked for uniqueness.</param>
        private void MakeSureLabelIsUnique(FlowchartElement labelToCheck)
        {
            // Only the other labelled elements. The element itself is removed so its own label
            // does not count as a clash.
            List<FlowchartElement> elements = new List<FlowchartElement>(AllLabelElements);

            elements.Remove(labelToCheck);

            bool exist = false;
            if (labelToCheck.Label == null)
            {
                exist = true;
            }
            else
            {
                foreach (FlowchartElement element in elements)
                {
                    if (element.Label == labelToCheck.Label)
                    {
                        exist = true;
                        break;
                    }
                }
            }

            // Generated names count up from Label01 through Label99 and then Label100. The first
            // name no other element uses is kept.
            int i = 1;
            while (exist)
            {
                labelToCheck.Label = string.Format(CultureInfo.InvariantCulture, "Label{0:00}", i);
                exist = false;
                foreach (FlowchartElement element in elements)
                {
                    if (element.Label == labelToCheck.Label)
                    {
                        exist = true;
                        break;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Asks the host whether the destination exists within the owning program, which is the
        /// parent unit for a subroutine. An invalid call is reset to -1 with no name, so the next
        /// double-click prompts for a subroutine. Nothing is checked when the destination equals
        /// this editor's Id or no handler is attached.
        /// </summary>
        private void VerifyCallDestination(CallElement call)
        {
            int destination = call.Destination;

            if (destination != id)
            {
                if (this.VerifyCallDestinationRequest != null)
                {
                    // Check if the subroutine number exists
                    VerifyCallDestinationEventArgs e = new VerifyCallDestinationEventArgs(IsSubroutine ? flowchart.ParentUnitNumber : flowchart.UnitNumber, destination);
                    this.VerifyCallDestinationRequest(this, e);
                    if (!e.IsValid)
                    {
                        call.Destination = -1;
                        call.SubroutineName = null;
                    }
                }
            }
        }

        /// <summary>
        /// Layout is suspended around each element's change, then a single Refresh repaints the
        /// control.
        /// </summary>
        private void UpdateDetailLevel()
        {
            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.SuspendLayout = true;
                element.DetailLevel = detailLevel;
                element.SuspendLayout = false;
            }

            Refresh();
        }

        /// <summary>
        /// Same pattern for elements and arrows. Arrows are cast to DiagramElement to reach
        /// SuspendLayout.
        /// </summary>
        private void UpdateDiagramFlow()
        {
            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.SuspendLayout = true;
                element.DiagramFlow = diagramFlow;
                element.SuspendLayout = false;
            }

            foreach (ArrowConnector element in AllArrowConnectors)
            {
                ((DiagramElement)element).SuspendLayout = true;
                element.DiagramFlow = diagramFlow;
                ((DiagramElement)element).SuspendLayout = false;
            }

            Refresh();
        }

        /// <summary>
        /// Flags only elements whose block number equals startBlockNumber. A negative number flags
        /// none.
        /// </summary>
        private void UpdateStartBlock()
        {
            bool startValid = (startBlockNumber >= 0);

            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.SuspendLayout = true;
                element.IsStartElement = startValid && (element.Block.BlockNumber == startBlockNumber);
                element.SuspendLayout = false;
            }

            Refresh();
        }

        /// <summary>
        /// Highlights only elements whose block number equals selectedBlockNumber. A negative
        /// number highlights none.
        /// </summary>
        private void UpdateSelectedBlock()
        {
            bool selectedValid = (selectedBlockNumber >= 0);

            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.SuspendLayout = true;
                element.IsCurrentElement = selectedValid && (element.Block.BlockNumber == selectedBlockNumber);
                element.SuspendLayout = false;
            }

            Refresh();
        }

        /// <summary>
        /// Linear search that returns the first descriptor whose Index equals the given one, or
        /// null.
        /// </summary>
        private ICABlockDescriptor FindBlockDescriptor(string index)
        {
            foreach (ICABlockDescriptor descriptor in blockDescriptors)
            {
                if (descriptor.Index == index)
                {
                    return descriptor;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first element with the given number, or null. -1 is treated as having no
        /// number.
        /// </summary>
        private FlowchartElement FindElementByBlockNumber(int blockNumber)
        {
            if (blockNumber == -1)
            {
                return null;
            }

            foreach (FlowchartElement element in AllFlowchartElements)
            {
                if (element.BlockNumber == blockNumber)
                {
                    return element;
                }
            }

            return null;
        }

        /// <summary>
        /// Swaps an element for a WendElement built from it as a JumpElement, keeping its block
        /// number and replacing its block in the Flowchart. Incoming arrows are rewired from each
        /// source to the new input contact. Outgoing arrows on the branch contact are redrawn from
        /// the new element's branch contact, and each new connector replaces the old one in the
        /// element manager.
        /// </summary>
        private void BackwardsCompatibilityWendElementTransform(List<FlowchartElement> oldElementsToTransform, int i)
        {
            oldElementsToTransform[i].SuspendLayout = true;
            WendElement wendElement = new WendElement(oldElementsToTransform[i] as JumpElement); // jump element should work as its a generic case since an wendelement is just a jumpelement
            wendElement.RepositionContacts();
            wendElement.BlockNumber = oldElementsToTransform[i].BlockNumber;
            ElementManager.ReplaceElement(oldElementsToTransform[i], wendElement); // replace old element with new element on the flowchart

            flowchart.Blocks.Remove(oldElementsToTransform[i].Block); // remove old block from flowchart
            flowchart.Blocks.Add(wendElement.Block); // add new block to flowchart

            // first iterate through connectors on the old contact to connect the new contact
            for (int j = oldElementsToTransform[i].InputContact.Connectors.Count - 1; j > -1; j--)
            {
                // Walks the connectors from last to first, so removing entries from this list as
                // connections are destroyed does not skip any.
                IDiagramConnector existingConnector = oldElementsToTransform[i].InputContact.Connectors[j];
                existingConnector.SuspendLayout = true;
                existingConnector.FromContact.DestroyConnection(oldElementsToTransform[i].InputContact);
                IDiagramConnector newInputConnector = existingConnector.FromContact.MakeConnection(wendElement.InputContact);
                ElementManager.ReplaceElement(existingConnector, newInputConnector);
                newInputConnector.SuspendLayout = false;
            }

            // then it is the output connections (Branch Contact in JumpElement/Continue In WEndElement)
            for (int j = oldElementsToTransform[i].BranchContact.Connectors.Count - 1; j > -1; j--)
            {
                IDiagramConnector existingConnector = oldElementsToTransform[i].BranchContact.Connectors[j];
                existingConnector.SuspendLayout = true;
                existingConnector.FromContact.DestroyConnection(existingConnector.ToContact);
                // The new branch contact's label is cleared before each reconnection.
                wendElement.BranchContact.Label = string.Empty;
                IDiagramConnector newInputConnector = wendElement.BranchContact.MakeConnection(existingConnector.ToContact);
                ElementManager.ReplaceElement(existingConnector, newInputConnector);
                newInputConnector.SuspendLayout = false;
            }

            wendElement.SuspendLayout = false;
        }

        /// <summary>
        /// Same swap as the WEnd transform, but it builds a NoLabelStatementElement from the
        /// element as a StatementElement and moves outgoing arrows from the continue contact.
        /// </summary>
        private void BackwardsCompatibilityNoLabelStatementElementTransform(List<FlowchartElement> oldElementsToTransform, int i)
        {
            oldElementsToTransform[i].SuspendLayout = true;
            NoLabelStatementElement noLabelStatementElement = new NoLabelStatementElement(oldElementsToTransform[i] as StatementElement); // the old element is treated as a generic statement element
            noLabelStatementElement.RepositionContacts();
            noLabelStatementElement.BlockNumber = oldElementsToTransform[i].BlockNumber;
            ElementManager.ReplaceElement(oldElementsToTransform[i], noLabelStatementElement); // replace old element with new element on the flowchart

            flowchart.Blocks.Remove(oldElementsToTransform[i].Block); // remove old block from flowchart
            flowchart.Blocks.Add(noLabelStatementElement.Block); // add new block to flowchart

            // first iterate through connectors on the old contact to connect the new contact
            for (int j = oldElementsToTransform[i].InputContact.Connectors.Count - 1; j > -1; j--)
            {
                IDiagramConnector existingConnector = oldElementsToTransform[i].InputContact.Connectors[j];
                existingConnector.SuspendLayout = true;
                existingConnector.FromContact.DestroyConnection(oldElementsToTransform[i].InputContact);
                IDiagramConnector newInputConnector = existingConnector.FromContact.MakeConnection(noLabelStatementElement.InputContact);
                ElementManager.ReplaceElement(existingConnector, newInputConnector);
                newInputConnector.SuspendLayout = false;
            }

            // then it is the output connections (Continue Contact)
            for (int j = oldElementsToTransform[i].ContinueContact.Connectors.Count - 1; j > -1; j--)
            {
                IDiagramConnector existingConnector = oldElementsToTransform[i].ContinueContact.Connectors[j];
                existingConnector.SuspendLayout = true;
                existingConnector.FromContact.DestroyConnection(existingConnector.ToContact);
                IDiagramConnector newInputConnector = noLabelStatementElement.ContinueContact.MakeConnection(existingConnector.ToContact);
                ElementManager.ReplaceElement(existingConnector, newInputConnector);
                newInputConnector.SuspendLayout = false;
            }

            noLabelStatementElement.SuspendLayout = false;
        }

        /// <summary>
        /// Creates the three extra menu items, named after the MenuExtension constants, and sets
        /// their strip as ContextMenuStrip. InitializeContextMenu then moves the strip from there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SetLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.SetSubroutine = new System.Windows.Forms.ToolStripMenuItem();
            this.SetFixedBlockNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // SetLabel
            // 
            this.SetLabel.Image = Omron.Common.CXDrive.Resources.ImageResources.Rename;
            this.SetLabel.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.SetLabel.Name = MenuExtension_SetLabel;
            this.SetLabel.Size = new System.Drawing.Size(152, 22);
            this.SetLabel.Text = "Set Label";
            // 
            // SetSubroutine
            // 
            this.SetSubroutine.Image = Omron.Common.CXDrive.Resources.ImageResources.SetSubroutine;
            this.SetSubroutine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetSubroutine.Name = MenuExtension_SetSubroutine;
            this.SetSubroutine.Size = new System.Drawing.Size(152, 22);
            this.SetSubroutine.Text = "Set Subroutine";
            // 
            // SetFixedBlockNumber
            // 
            this.SetFixedBlockNumber.Image = null;
            this.SetFixedBlockNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetFixedBlockNumber.Name = MenuExtension_SetFixedBlockNumber;
            this.SetFixedBlockNumber.Size = new System.Drawing.Size(152, 22);
            this.SetFixedBlockNumber.Text = StringResources.FlowChartEditor_SetFixedBlockNumber;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SetLabel,
            this.SetSubroutine,
            this.SetFixedBlockNumber});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 70);
            // 
            // FlowchartEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "FlowchartEditor";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Enabled only when the editor is editable, exactly one block is selected, and a selected
        /// flowchart element allows labels.
        /// </summary>
        private bool CanSetLabel()
        {
            if (ReadOnly)
            {
                return false;
            }

            if (SelectedBlocks.Count < 1)
            {
                return false;
            }

            if (SelectedBlocks.Count != 1)
            {
                return false;
            }

            foreach (IDiagramElement element in SelectedElements)
            {
                FlowchartElement flowchartElement = element as FlowchartElement;
                if (flowchartElement != null && flowchartElement.AllowLabels)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Enabled only when the editor is editable and the single selected block is a Call.
        /// </summary>
        private bool CanSetSubroutine()
        {
            if (ReadOnly)
            {
                return false;
            }

            if (SelectedBlocks.Count < 1)
            {
                return false;
            }

            if (SelectedBlocks.Count != 1)
            {
                return false;
            }

            foreach (ICAAtomicBlock block in SelectedBlocks)
            {
                if (block.Descriptor.Type != BlockType.Call)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Enabled only when fixed numbers are allowed, the editor is editable and exactly one
        /// block is selected. The selected element must also be the start element or have no
        /// inputs.
        /// </summary>
        private bool CanSetFixedBlockNumber()
        {
            if (!AllowFixedBlockNumbers)
            {
                return false;
            }

            if (ReadOnly)
            {
                return false;
            }

            if (SelectedBlocks.Count != 1)
            {
                return false;
            }

            foreach (IDiagramElement element in SelectedElements)
            {
                FlowchartElement flowchartElement = element as FlowchartElement;
                if (flowchartElement != null && flowchartElement.IsStartElement)
                {
                    return true;
                }

                if (flowchartElement != null && flowchartElement.AllInputs.Count == 0)
                {
                    // This element has no connected elements and is therefore effectively the start element
                    // for this chain of elements. Only the first element in a chain can have a configurable
                    // block number.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True while any flowchart element still has its layout suspended.
        /// </summary>
        private bool HasSuspendedLayout()
        {
            foreach (FlowchartElement fce in AllFlowchartElements)
            {
                if (fce.SuspendLayout)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Elements are disposed before the base control. The tooltip is handled by the Disposed
        /// handler set in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (FlowchartElement element in AllFlowchartElements)
            {
                element.Dispose();
            }

            foreach (FlowchartElement element in AllLabelElements)
            {
                element.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    #endregion
}
