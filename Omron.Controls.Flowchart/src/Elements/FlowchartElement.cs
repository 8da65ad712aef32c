#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.DiagramEditor.Interfaces;

#endregion

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    ///    Provides a flowchart element that can be drawn on a flowchart with
    ///    contacts.
    /// </summary>
    public class FlowchartElement : DiagramElement, IXmlSerializable, ICAFlowchartParseElement, IDisposable
    {
        #region Protected Constants

        /// <summary>
        ///    Amount of horizontal whitespace between the edge of a element and the
        ///    edge of the inner rectangle.
        /// </summary>
        protected const int MarginX = 20;

        /// <summary>
        ///    Amount of vertical whitespace between the edge of a element and the
        ///    edge of the inner rectangle.
        /// </summary>
        protected const int MarginY = 10;

        /// <summary>
        ///    Number of pixels to give the inset rectangle in the x axis.
        /// </summary>
        protected const int InteriorOffsetX = 5;

        /// <summary>
        ///    Number of pixels to give the inset rectangle in the y axis.
        /// </summary>
        protected const int InteriorOffsetY = 5;

        #endregion Protected Constants

        #region Fields

        /// <summary>
        /// Used for argument text, property conversion and block numbers. XML always uses the
        /// invariant culture.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private FlowchartDetail detailLevel = FlowchartDetail.IconAndText;
        private FlowchartDirection diagramFlow = FlowchartDirection.TopToBottom;

        /// <summary>
        /// Maps each symbol's drawn rectangle to its bitmap from the last DrawSymbols, for tooltip
        /// lookups.
        /// </summary>
        private Dictionary<Rectangle, Bitmap> symbolMap = new Dictionary<Rectangle, Bitmap>();

        private Bitmap errorSymbol = ImageResources.Error;
        private Bitmap warningSymbol = ImageResources.SmallExclamation;

        private Color inputContactColour = Color.PaleGreen;
        private Color outputContactColour = Color.MistyRose;

        private float borderWidth = 2;

        private bool drawContacts = true;

        /// <summary>
        ///    Location of the block number within the element.
        /// </summary>
        private Rectangle blockNumberRect;

        /// <summary>
        ///    The function block, which provides the logic for this
        ///    flowchart element.
        /// </summary>
        private ICAAtomicBlock block;

        /// <summary>
        ///    Block descriptor, which is the underlying definition for this
        ///    element.
        /// </summary>
        [XmlIgnore]
        private ICABlockDescriptor descriptor;

        /// <summary>
        ///    Whether or not this element is the starting element of the flowchart.
        /// </summary>
        private bool startingElement;

        /// <summary>
        ///    Whether or not this element is the current element whilst
        ///    executing the flowchart.
        /// </summary>
        private bool currentElement;

        /// <summary>
        ///    The severity of a compilation error for this element.
        /// </summary>
        private SeverityType warningLevel;

        /// <summary>
        ///    The compilation error message for this element.
        /// </summary>
        private string errorMessage;

        /// <summary>
        ///    Whether or not this element is read only.
        /// </summary>
        private bool readOnly;

        /// <summary>
        ///    Hold on to the series name if the block descriptor is not found.
        /// </summary>
        [XmlIgnore]
        private string temporarySeriesName;

        [XmlIgnore]
        private TasksStatusInfo currentExecutionStatus;

        #endregion Fields

        #region Constructor / Destructor

        /// <summary>
        ///    Protected constructor to be used by the derived classes. This will
        ///    just initialize common variables like colors and the execution status.
        /// </summary>
        protected FlowchartElement()
            : base()
        {
            resizeable = false;
            backColor = Color.White;
            TraceColour = Color.Lavender;
            TripColour = Color.LightCoral;

            // Starts as running so the element draws in BackColor until a debug state arrives.
            currentExecutionStatus = TasksStatusInfo.TsiRunning;
        }

        /// <summary>
        ///    Protected constructor to be used by derived classes. This constructor
        ///    takes a FlowchartElement to copy all relevant data to the new object.
        /// </summary>
        /// <param name="other">
        ///    Other FlowchartElement instance to use as a source.
        /// </param>
        protected FlowchartElement(FlowchartElement other) : base(other)
        {
            // The copy's contacts are pointed at this element. ContinuousInputs and AllInputs find
            // the owning element through a contact's Parent.
            foreach (FlowchartContact contact in Contacts)
            {
                contact.Parent = this;
            }

            if (other.block != null)
            {
                // The copy gets its own cloned block, and the descriptor and caption are taken
                // from that clone.
                block = other.block.Clone() as FlowchartBlock;
                descriptor = block.Descriptor;
                if (descriptor != null)
                {
                    caption = descriptor.Name;
                }
            }

            // With no descriptor, the source's series name is kept so SeriesName and WriteXml
            // still report it.
            if (descriptor == null)
            {
                temporarySeriesName = other.SeriesName;
            }

            resizeable = false;
            backColor = other.BackColor;
            foreColor = other.ForeColor;
            TraceColour = other.TraceColour;
            diagramFlow = other.DiagramFlow;
            detailLevel = other.DetailLevel;
            inputContactColour = other.inputContactColour;
            outputContactColour = other.outputContactColour;
            borderWidth = other.borderWidth;
            readOnly = other.readOnly;
            currentExecutionStatus = TasksStatusInfo.TsiRunning;

            Label = other.Label;

            // Must run after the descriptor is set, because the property list is built from its
            // arguments.
            ConfigureDynamicProperties();
        }

        ~FlowchartElement()
        {
        }

        #endregion Constructor / Destructor

        #region Properties

        /// <summary>
        ///    The icon associated with this element. If there is no
        ///    icon should be null.
        /// </summary>
        [Browsable(false)]
        public Bitmap Icon
        {
            get
            {
                // Each get decodes the descriptor bytes into a new Bitmap that the caller owns.
                // The stream is left open because a Bitmap made from a stream needs it for its
                // lifetime.
                if ((descriptor != null) && (descriptor.LargeIcon != null))
                {
                    byte[] iconData = new byte[descriptor.LargeIcon.Count];
                    descriptor.LargeIcon.CopyTo(iconData, 0);
                    MemoryStream str = new MemoryStream(iconData);
                    return new Bitmap(str);
                }

                return null;
            }
        }

        /// <summary>
        ///    Gets or sets the color used to tint input contact anchors.
        /// </summary>
        public Color InputContactColour
        {
            get
            {
                return inputContactColour;
            }
            set
            {
                if (inputContactColour != value)
                {
                    inputContactColour = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        ///    Gets or sets the color used to tint output contact anchors.
        /// </summary>
        public Color OutputContactColour
        {
            get
            {
                return outputContactColour;
            }
            set
            {
                if (outputContactColour != value)
                {
                    outputContactColour = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        ///    Gets or sets the Flowchart element's border width.
        /// </summary>
        public float BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                // Negative input is made positive, and values above 5 are ignored: -3 sets 3, 6
                // leaves the width unchanged. Invariant requires a width above zero.
                float newValue = Math.Abs(value);
                if (borderWidth != newValue)
                {
                    // value > 5 looks unreasonable
                    if (newValue <= 5)
                    {
                        borderWidth = newValue;
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        ///    Get or set which level of detail (just icon and text or more)
        ///    is to be used for the flowchart element. This will only alter
        ///    the costume drawn parts (contacts and text) and not change the size.
        /// </summary>
        [Browsable(false)]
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
                    // this could change the size of the element, so be sure to reflect
                    // this change:
                    Size = CalcSize();
                    // and it may also change the layout of the connectors
                    // so make sure that they stay in their correct place:
                    RepositionContacts();
                    // While layout is suspended the size and contacts are still updated, only the
                    // redraw is skipped.
                    if (!SuspendLayout)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        ///    Layout of the block (Left to Right, or Top to Bottom).
        /// </summary>
        [Browsable(false)]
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
                    // Contacts are flipped only on an actual change. With two directions, one flip
                    // per change keeps them matching the flow, and repositioning must follow the
                    // flip.
                    foreach (FlowchartContact contact in Contacts)
                    {
                        contact.FlipOrientation();
                    }
                    RepositionContacts();
                    if (!SuspendLayout)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        ///    Whether or not this element is the start element of a flowchart.
        /// </summary>
        [Browsable(false)]
        public bool IsStartElement
        {
            get
            {
                return startingElement;
            }
            set
            {
                if (startingElement != value)
                {
                    startingElement = value;
                    if (!SuspendLayout)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Returns True if the Flowchart element has at least one optional label
        /// </summary>
        /// <returns>True if the element has a required / optional label</returns>
        public bool IsOptionalLabel()
        {
            bool result = false;
            if (block != null)
            {
                foreach (ICABlockArgument arg in block.Arguments)
                {
                    if (arg.Descriptor != null)
                    {
                        if (arg.Descriptor.Role.Contains("FB_OPTIONALLABEL"))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///    Get or sets the block number to run regardless of flowchart order.
        /// </summary>
        [Browsable(false)]
        public int FixedBlockNumber
        {
            get
            {
                // Requires a block.
                return Block.FixedBlockNumber;
            }
            set
            {
                if (Block.FixedBlockNumber != value)
                {
                    Block.FixedBlockNumber = value;
                    if (!SuspendLayout)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        ///    Whether or not this element is the current element whilst
        ///    executing the flowchart.
        /// </summary>
        [Browsable(false)]
        public bool IsCurrentElement
        {
            get
            {
                return currentElement;
            }
            set
            {
                if (currentElement != value)
                {
                    currentElement = value;
                    if (!SuspendLayout)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the current execution status.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public TasksStatusInfo CurrentExecutionStatus
        {
            get
            {
                return currentExecutionStatus;
            }
            set
            {
                if (currentExecutionStatus != value)
                {
                    currentExecutionStatus = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        ///    Get / set the block associated with the flowchart element.
        ///    This provides underlying logic and data for the element.
        /// </summary>
        [Browsable(false)]
        public virtual ICAAtomicBlock Block
        {
            get
            {
                return block;
            }
            set
            {
                if (block != value)
                {
                    block = value;
                    if (block != null)
                    {
                        // Going through the Descriptor property also updates the block's
                        // descriptor, caption, size, contacts and dynamic properties. Its change
                        // check skips that work when the descriptor is unchanged.
                        Descriptor = block.Descriptor;
                    }
                    else
                    {
                        Descriptor = null;
                    }
                }
            }
        }

        ///<summary>
        /// Gets or sets the <see cref="T:System.Drawing.Font"></see> that is applied to the flowchart element.
        ///</summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                if (base.Font != value)
                {
                    base.Font = value;
                    // A new font can change the element size, so it is recalculated.
                    Size = CalcSize();
                }
            }
        }

        /// <summary>
        ///    The number associated with this element on the flowchart. Block
        ///    numbers start at zero and continue incrementally.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public int BlockNumber
        {
            get
            {
                if (block == null)
                {
                    // Without a block the number is -1, which the drawing code treats as no
                    // number.
                    return -1;
                }
                return block.BlockNumber;
            }
            set
            {
                if ((block != null) && (block.BlockNumber != value))
                {
                    block.BlockNumber = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        /// <value>The culture.</value>
        [Browsable(false)]
        public CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }

        /// <summary>
        ///    Name of the element as given by the underlying block descriptor,
        ///    or null if the descriptor cannot be found.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            get
            {
                if (descriptor != null)
                {
                    return descriptor.Name;
                }

                return null;
            }
        }

        /// <summary>
        ///    Series name of the element. The element will keep this name if the
        ///    underlying block descriptor cannot be found. This could be
        ///    due to an unrecognized ST instruction, or an unknown block.
        /// </summary>
        [Browsable(false)]
        public string SeriesName
        {
            get
            {
                if (descriptor != null)
                {
                    return descriptor.SeriesName;
                }

                return temporarySeriesName;
            }
        }

        /// <summary>
        ///    Returns the text which is placed inside the border of the block on
        ///    the flowchart.
        /// </summary>
        [Browsable(false)]
        public virtual string InnerText
        {
            get
            {
                // Full detail shows the descriptor name. Other levels show the operator text from
                // ToString.
                if (detailLevel == FlowchartDetail.All)
                {
                    return Name;
                }
                else
                {
                    return ToString();
                }
            }
        }

        /// <summary>
        ///    Descriptor of the flowchart element. The descriptor provides
        ///    overriding visual information to the block. This could include
        ///    a symbol, colour or sizing information.
        /// </summary>
        [Browsable(false)]
        public ICABlockDescriptor Descriptor
        {
            get
            {
                return descriptor;
            }
            set
            {
                if (descriptor != value)
                {
                    // The block is updated first so Invariant's block.Descriptor == descriptor
                    // check holds. A null value leaves the caption unchanged.
                    if (block != null)
                    {
                        block.Descriptor = value;
                    }
                    descriptor = value;
                    if (descriptor != null)
                    {
                        Caption = descriptor.Name;
                    }
                    Size = CalcSize();
                    RepositionContacts();
                    ConfigureDynamicProperties();
                    Invalidate();
                }
            }
        }

        /// <summary>
        ///    Flowchart being used as part of a compilation. This can be an error, or a warning
        ///    or an information level severity.
        /// </summary>
        [Browsable(false), ReadOnly(true), XmlIgnore]
        public SeverityType WarningLevel
        {
            get
            {
                return warningLevel;
            }
            set
            {
                if (value != warningLevel)
                {
                    warningLevel = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Compilation error message of the element
        /// </summary>
        [Browsable(false), ReadOnly(true), XmlIgnore]
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        /// <summary>
        ///    Gets or sets flowchart element's caption
        /// </summary>
        [Browsable(false)]
        public override string Caption
        {
            get
            {
                return base.Caption;
            }
            set
            {
                base.Caption = value;
            }
        }

        /// <summary>
        /// Gets the elements connections to this block.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<ICAFlowchartParseElement> InputElements
        {
            get
            {
                // Requires a non-null InputContact. The base returns null, so this is for derived
                // elements that supply one.
                IEnumerable<FlowchartElement> inputs = InputContact.ConnectedElements;
                return OfType<ICAFlowchartParseElement>(inputs);
            }
        }

        /// <summary>
        /// Gets the next element in the chart, which will be
        /// null if there is no continue to contact.
        /// </summary>
        [Browsable(false)]
        public ICAFlowchartParseElement ContinueElement
        {
            get
            {
                if (ContinueContact != null)
                {
                    ICollection<FlowchartElement> cont = ContinueContact.ConnectedElements;
                    // Only the first element on the continue contact is returned.
                    if (cont.Count > 0)
                    {
                        IEnumerator<FlowchartElement> iterator = cont.GetEnumerator();
                        // There should only be one element on the continue contact,
                        // so the first connected element is returned.
                        if (iterator.MoveNext())
                        {
                            return iterator.Current;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the next elements in the chart, which will be empty
        /// if there is no branch to contact.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<ICAFlowchartParseElement> BranchElements
        {
            get
            {
                FlowchartContact bc = BranchContact;
                if (bc != null)
                {
                    return OfType<ICAFlowchartParseElement>(bc.ConnectedElements);
                }
                // Returns an empty list rather than null when there is no branch contact.
                return new List<ICAFlowchartParseElement>();
            }
        }

        /// <summary>
        /// List of connections to this element that are connected to
        /// the input contact, that are also continuing output contacts from
        /// another element. If there are no connected elements, return an
        /// empty collection.
        /// </summary>
        public ICollection<ICAFlowchartParseElement> ContinuousInputs
        {
            get
            {
                ICollection<ICAFlowchartParseElement> inputs = new List<ICAFlowchartParseElement>();
                FlowchartContact input = InputContact;
                if (input != null)
                {
                    foreach (IDiagramConnector connector in input.Connectors)
                    {
                        // No de-duplication: two connectors from the same element add it twice.
                        FlowchartContact fromContact = connector.FromContact as FlowchartContact;
                        if ((fromContact != null) && (fromContact.IsContinuingOutput))
                        {
                            inputs.Add((ICAFlowchartParseElement)fromContact.Parent);
                        }
                    }
                }
                return inputs;
            }
        }

        /// <summary>
        /// List of connections to this element that are connected to
        /// the input contact, that are also continuing output contacts
        /// or inputs from another element. If there are no connected elements,
        /// return an empty collection.
        /// </summary>
        public ICollection<ICAFlowchartParseElement> AllInputs
        {
            get
            {
                ICollection<ICAFlowchartParseElement> inputs = new List<ICAFlowchartParseElement>();
                FlowchartContact input = InputContact;
                if (input != null)
                {
                    foreach (IDiagramConnector connector in input.Connectors)
                    {
                        FlowchartContact fromContact = connector.FromContact as FlowchartContact;
                        if (fromContact != null)
                        {
                            inputs.Add((ICAFlowchartParseElement)fromContact.Parent);
                        }
                    }
                }
                return inputs;
            }
        }

        /// <summary>
        /// List of connections from this element that are connected to
        /// continuing output contacts, that are also other element's inputs.
        /// In the case there are no connected elements, return an empty
        /// collection.
        /// </summary>
        public ICollection<ICAFlowchartParseElement> ContinuousOutputs
        {
            get
            {
                List<ICAFlowchartParseElement> outputs = new List<ICAFlowchartParseElement>();
                // Collects the elements on every continuing-output contact, in contact order.
                foreach (FlowchartContact contact in OfType<FlowchartContact>(Contacts))
                {
                    if (contact.IsContinuingOutput)
                    {
                        var continuedElements = OfType<ICAFlowchartParseElement>(contact.ConnectedElements);
                        outputs.AddRange(continuedElements);
                    }
                }
                return outputs;
            }
        }

        /// <summary>
        /// List of connections from this element that are connected to
        /// the output contacts, i.e. output arguments etc. In the case
        /// there are no connected elements, return an empty collection.
        /// </summary>
        public ICollection<ICAFlowchartParseElement> Outputs
        {
            get
            {
                List<ICAFlowchartParseElement> outputs = new List<ICAFlowchartParseElement>();
                foreach (FlowchartContact contact in OfType<FlowchartContact>(Contacts))
                {
                    // Selected by IO direction, unlike ContinuousOutputs, which selects by the
                    // continuing flag.
                    if (contact.IO == FunctionIOType.Output)
                    {
                        var continuedElements = OfType<ICAFlowchartParseElement>(contact.ConnectedElements);
                        outputs.AddRange(continuedElements);
                    }
                }
                return outputs;
            }
        }

        /// <summary>
        ///    The location of the input contact in the diagram element.
        /// </summary>
        [Browsable(false)]
        public virtual FlowchartContact InputContact
        {
            get
            {
                // The base element has no input, branch or continue contact. Derived elements
                // override these.
                return null;
            }
        }

        /// <summary>
        ///    The location of the branch contact in the diagram element.
        /// </summary>
        [Browsable(false)]
        public virtual FlowchartContact BranchContact
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        ///    The location of the continue contact in the diagram element.
        /// </summary>
        [Browsable(false)]
        public virtual FlowchartContact ContinueContact
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        ///    True if each required input has a connection.
        ///    This default views each connection as required.
        /// </summary>
        [Browsable(false)]
        public virtual bool RequiredInputsAreConnected
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///    True if each required output has a connection.
        ///    This default views each connection as required.
        /// </summary>
        [Browsable(false)]
        public virtual bool RequiredOutputsAreConnected
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///    Get a flag to show if the contacts (if any) of this element are visible or not.
        /// </summary>
        [Browsable(false)]
        public override bool AreContactsVisible
        {
            get
            {
                // Read-only elements never show contacts, whatever DrawContacts says.
                return drawContacts && (!readOnly);
            }
        }

        /// <summary>
        /// Get / set a flag to show if this flowchart element is read only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                    // The field is set first so AreContactsVisible gives the new visibility.
                    foreach (DiagramContact contact in Contacts)
                    {
                        FlowchartContact fc = contact as FlowchartContact;
                        if (fc != null)
                        {
                            fc.Visible = AreContactsVisible;
                        }
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the label of the element, used for goto contacts.
        /// </summary>
        public virtual string Label
        {
            get
            {
                // Requires a block.
                return block.Label;
            }
            set
            {
                if (block.Label != value)
                {
                    // The block label must be updated before RenameContacts, which reads it
                    // through HasLabel. The event carries the old and new values.
                    string oldValue = block.Label;
                    block.Label = value;
                    OnPropertyChanged("Label", oldValue, value);
                    RenameContacts();
                    Invalidate();
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool HasLabel
        {
            // Null and empty both count as no label.
            get { return !String.IsNullOrEmpty(block.Label); }
        }

        public virtual bool AllowLabels
        {
            get { return true; }
        }

        /// <summary>
        ///    Get / set a flag to show if the elements contacts are drawn.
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
                    // The field is set first so AreContactsVisible gives the new visibility.
                    foreach (DiagramContact contact in Contacts)
                    {
                        FlowchartContact fc = contact as FlowchartContact;
                        if (fc != null)
                        {
                            fc.Visible = AreContactsVisible;
                        }
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The colour that the element will have when it is on the current
        /// trace (has physically been executed).
        /// </summary>
        public virtual Color TraceColour { get; set; }

        /// <summary>
        /// The color that the element will have when it is on the current
        /// trip (has physically been executed and has failed).
        /// </summary>
        public virtual Color TripColour { get; set; }

        protected Rectangle BlockNumberRect
        {
            get
            {
                return blockNumberRect;
            }
            set
            {
                blockNumberRect = value;
            }
        }

        protected virtual int ContentStartX
        {
            get
            {
                // Content begins MarginX + InteriorOffsetX = 25 px right of the element's left
                // edge.
                return Location.X + FlowchartElement.MarginX + FlowchartElement.InteriorOffsetX;
            }
        }

        protected virtual int ContentStartY
        {
            get
            {
                // Content begins MarginY + InteriorOffsetY = 15 px below the element's top edge.
                return Location.Y + FlowchartElement.MarginY + FlowchartElement.InteriorOffsetY;
            }
        }

        /// <summary>
        ///    Get a collection of symbols for display on this flowchart element.
        /// </summary>
        protected virtual ICollection<Bitmap> Symbols
        {
            get
            {
                var symbols = new List<Bitmap>();
                // Order sets the left-to-right drawing order: step arrow, start arrow, then the
                // compile symbol. Other execution statuses and severities add nothing.
                if (IsCurrentElement)
                {
                    switch (currentExecutionStatus)
                    {
                        // Paused and running both show the black arrow. Paused is told apart by
                        // its trace background colour.
                        case TasksStatusInfo.TsiPaused:
                        case TasksStatusInfo.TsiRunning:
                            symbols.Add(ImageResources.BlackArrow);
                            break;
                        case TasksStatusInfo.TsiSteppedIn:
                            symbols.Add(ImageResources.GrayArrow);
                            break;
                        case TasksStatusInfo.TsiBreakPointHit:
                            symbols.Add(ImageResources.RedArrow);
                            break;
                    }
                }
                if (IsStartElement)
                {
                    symbols.Add(ImageResources.GreenArrow);
                }
                switch (WarningLevel)
                {
                    case SeverityType.sevWarning:
                        symbols.Add(warningSymbol);
                        break;
                    case SeverityType.sevError:
                        symbols.Add(errorSymbol);
                        break;
                }
                return symbols;
            }
        }

        /// <summary>
        ///    Check to see if all the related fields are setup correctly for a valid
        ///    FlowchartElement instance.
        /// </summary>
        public override bool Invariant()
        {
            if (base.Invariant() == false)
                return false;

            if (block == null)
                return false;

            // The block and the element must share one descriptor. The Descriptor setter keeps
            // them in step.
            if (block.Descriptor != descriptor)
                return false;

            if (borderWidth <= 0)
                return false;

            return true;
        }

        /// <summary>
        ///    Get/set a flag to show if this block is a termination block.
        /// </summary>
        public bool IsTermination
        {
            get
            {
                if (block != null)
                {
                    foreach (ICABlockArgument arg in block.Arguments)
                    {
                        if (arg.Descriptor != null)
                        {
                            // Matches any role string that contains FB_CONTINUECONDITION. The
                            // getter stops at the first matching argument whose value is 0 or 1,
                            // while the setter writes every matching argument.
                            if (arg.Descriptor.Role.Contains("FB_CONTINUECONDITION"))
                            {
                                if (arg.CurrentValue == 0 || arg.CurrentValue == 1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            set
            {
                if (block != null)
                {
                    foreach (ICABlockArgument arg in block.Arguments)
                    {
                        if (arg.Descriptor != null && block.Descriptor != null)
                        {
                            // Setting true writes 0 (falseValue) and setting false writes 2 for
                            // Function blocks or 3 otherwise (trueValue). The getter treats only 0
                            // or 1 as terminating, so it reads false again after setting false,
                            // and 1 is never written here.
                            double trueValue = block.Descriptor.Type == BlockType.Function ? 2 : 3;
                            double falseValue = 0;
                            if (arg.Descriptor.Role.Contains("FB_CONTINUECONDITION"))
                            {
                                arg.CurrentValue = value ? falseValue : trueValue;
                            }
                        }
                    }
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        ///    Update the text on the contacts to reflect that the goto label has changed.
        /// </summary>
        public virtual void RenameContacts()
        {
            if ((InputContact != null) && (InputContact.Connectors != null))
            {
                // Label choice: the element's own label; otherwise the block name if any element
                // feeding the input has an optional label; otherwise the no-label text.
                bool hasOptionalLabels = false;
                foreach (FlowchartElement element in InputContact.ConnectedElements)
                {
                    if (element.IsOptionalLabel())
                    {
                        hasOptionalLabels = true;
                        break;
                    }
                }
                string label = HasLabel ? block.Label : hasOptionalLabels ? Block.Name : StringResources.FlowChartEditor_NoLabelText; 
                string gotoCaption = string.Format(Culture, StringResources.FlowChartEditor_Goto, label);
                foreach (IDiagramConnector connector in InputContact.Connectors)
                {
                    ArrowConnector arrow = connector as ArrowConnector;
                    if (arrow != null)
                    {
                        FlowchartContact contact = arrow.FromContact as FlowchartContact;
                        // Only goto-label contacts that are not continuing outputs are renamed.
                        // Contacts on a ConditionElement get the True prefix, as in "True > goto
                        // text".
                        if ((contact != null) && (!contact.IsContinuingOutput) && (contact.ContactType == ContactType.GoToLabelContact))
                        {
                            if (contact.Parent is ConditionElement)
                            {
                                contact.Label = String.Format("{0} > {1}", StringResources.FlowChartEditor_True, gotoCaption);
                            }
                            else
                            {
                                contact.Label = gotoCaption;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// add a compilation error to the element
        /// </summary>
        public void AddCompilationError(ICACompilationResult compileError)
        {
            if (compileError != null)
            {
                SeverityType severity = compileError.Severity;
                // Severity is compared by enum value, and only a higher value replaces the stored
                // one. Among results of equal severity, the first message is kept.
                if (severity > warningLevel)
                {
                    warningLevel = severity;
                    errorMessage = compileError.Message;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// clear the compilation error on the element 
        /// </summary>
        public void ClearCompilationError()
        {
            // This also clears the start-element flag, so the start marker has to be set again
            // after compiling.
            warningLevel = SeverityType.sevNone;
            errorMessage = null;
            startingElement = false;
            Invalidate();
        }

        /// <summary>
        ///    Get a list of arguments that have a specific type. This could be a single
        ///    type, or complex argument with multiple types.
        /// </summary>
        public IList<ICABlockArgument> GetArgumentsByType(BlockArgumentType type)
        {
            IList<ICABlockArgument> arguments = new List<ICABlockArgument>();
            if (block != null)
            {
                foreach (ICABlockArgument arg in block.Arguments)
                {
                    if ((arg.Descriptor != null) && (arg.Descriptor.Type == type))
                    {
                        arguments.Add(arg);
                    }
                }
            }
            return arguments;
        }

        /// <summary>
        ///    Get a tooltip string for a given mouse location. Return null if no
        ///    tooltip is applicable.
        /// </summary>
        public virtual string GetToolTip(Point location)
        {
            Bitmap symbol = PointToSymbol(location);
            // Reference comparison with the field bitmaps works because Symbols adds these same
            // instances. symbolMap holds only what the last DrawSymbols drew, so it is empty
            // before the first draw.
            if (symbol == errorSymbol || symbol == warningSymbol)
            {
                return ErrorMessage;
            }

            if (PointBelongsToInnerArea(location))
            {
                return ToString();
            }

            return null;
        }

        /// <summary>
        /// Get a flag to see if the element has continuing outputs that are not linked (and therefore
        /// the startup should show the warning icon.
        /// </summary>
        public bool HasUnlinkedContinuousOutputs()
        {
            foreach (IDiagramContact contact in Contacts)
            {
                FlowchartContact fc = contact as FlowchartContact;
                // Every contact must be a FlowchartContact here.
                if (fc.IsContinuingOutput && (fc.Connectors.Count == 0))
                {
                    return true;
                }
            }

            return false;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Get the schema of the serialised element, which is not provided.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Read the information in the flowchart element serialised within the XML stream.
        /// </summary>
        /// <param name="reader">
        /// Reader to use to deserialise the element.
        /// </param>
        public virtual void ReadXml(XmlReader reader)
        {
            // Loaded contacts replace the current ones rather than adding to them.
            Contacts.Clear();

            // Consumes this element's own start tag. Every child case in ReadXmlElement must move
            // the reader past its whole element, or this loop never reaches the closing
            // EndElement.
            reader.ReadStartElement();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        ReadXmlElement(reader);
                        break;
                    default:
                        reader.Read();
                        break;
                }
            }

            reader.ReadEndElement(); // Read the closing tag of this flowchart element
        }

        /// <summary>
        /// Serialise the element.
        /// </summary>
        /// <param name="writer">
        /// Writer to use for serialise the element.
        /// </param>
        public virtual void WriteXml(XmlWriter writer)
        {
            // first write out the base class data
            writer.WriteStartElement("Point");
            // The hand-written X/Y and Width/Height layout is the shape XmlSerializer reads for
            // Point and Size in ReadXmlElement. The element names here must match the case labels
            // there.
            writer.WriteStartElement("X");
            writer.WriteValue(Location.X); // locationx
            writer.WriteEndElement();
            writer.WriteStartElement("Y");
            writer.WriteValue(Location.Y); // locationy
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("Size");
            writer.WriteStartElement("Width");
            writer.WriteValue(Size.Width); // width
            writer.WriteEndElement();
            writer.WriteStartElement("Height");
            writer.WriteValue(Size.Height); // height
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("DiagramFlow");
            // Enum names TopToBottom and LeftToRight match ReadXmlDiagramFlow. Any other text
            // loads as TopToBottom.
            writer.WriteString(diagramFlow.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SeriesName");
            // Written from the descriptor when one exists, otherwise from temporarySeriesName. On
            // load it goes back into temporarySeriesName, so the name survives when no descriptor
            // is found.
            writer.WriteString(SeriesName);
            writer.WriteEndElement();

            // XmlSerializer names each contact element after its type, FlowchartContact, which is
            // the case ReadXmlElement dispatches on.
            XmlSerializer contactSerializer = new XmlSerializer(typeof(FlowchartContact));
            foreach (DiagramContact diagramContact in Contacts)
            {
                FlowchartContact contact = diagramContact as FlowchartContact;
                if (contact != null)
                {
                    // and lastly write out the flowchart contacts
                    contactSerializer.Serialize(writer, contact);
                }
            }

            // Write out the misc data
            WriteXmlColor(writer, "BackColor", backColor);
            WriteXmlColor(writer, "ForeColor", foreColor);

            WriteXmlColor(writer, "InputContactColor", inputContactColour);
            WriteXmlColor(writer, "OutputContactColor", outputContactColour);

            writer.WriteStartElement("BorderWidth");
            // Read back with ReadElementContentAsFloat straight into the field. A loaded width
            // therefore skips the 0 to 5 limit in the BorderWidth setter.
            writer.WriteValue(borderWidth); // associated value
            writer.WriteEndElement();
            {
                Font font = Font;
                writer.WriteStartElement("Font");
                {
                    // Uses invariant text so SetFont parses the same string under any UI culture.
                    TypeConverter fontConverter = TypeDescriptor.GetConverter(font);
                    writer.WriteString(fontConverter.ConvertToInvariantString(font));
                    writer.WriteEndElement();
                    font.Dispose();
                    font = null;

                    // write out the associated block.
                    XmlSerializer blockSerializer = new XmlSerializer(block.GetType());
                    // serialise the contained data
                    blockSerializer.Serialize(writer, block);
                }
            }
        }

        #endregion IXmlSerializable Members

        /// <summary>
        /// Determine if one of the element's contacts have been hit.
        /// </summary>
        /// <param name="pt">
        /// Point to test for collisions with Contacts.
        /// </param>
        /// <param name="input">
        /// Switch to determine input or output contacts.
        /// </param>
        /// <returns>
        /// Location of the contact that was hit. Returns Point.Empty if no contact was hit.
        /// </returns>
        public override Point HitTestContacts(Point pt, bool input)
        {
            foreach (IDiagramContact contact in Contacts)
            {
                FlowchartContact flowchartContact = contact as FlowchartContact;
                // With input false, every contact whose IO is not Input is tested. The first hit
                // in contact order wins.
                if (flowchartContact != null && input == (flowchartContact.IO == FunctionIOType.Input))
                {
                    Point ptRes = flowchartContact.HitTest(pt);
                    if (ptRes != Point.Empty)
                    {
                        return ptRes;
                    }
                }
            }
            return Point.Empty;
        }

        /// <summary>
        /// Get the contact that makes a call to contacts unambiguous.
        /// </summary>
        /// <param name="pt">
        /// Point to get the contact for.
        /// </param>
        /// <param name="input">
        /// Switch to determine input or output contacts.
        /// </param>
        /// <returns>
        /// Contact at a specific point or null if none.
        /// </returns>
        public override IDiagramContact GetContact(Point pt, bool input)
        {
            foreach (IDiagramContact contact in Contacts)
            {
                FlowchartContact flowchartContact = contact as FlowchartContact;
                // Same filter and order as HitTestContacts, but returns the contact itself.
                if (flowchartContact != null && input == (flowchartContact.IO == FunctionIOType.Input))
                {
                    Point ptRes = flowchartContact.HitTest(pt);
                    if (ptRes != Point.Empty)
                    {
                        return contact;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Handle properties correctly when asked to get a property value.
        /// </summary>
        /// <param name="e">
        /// Event arguments for the property request.
        /// </param>
        public override void OnGetPropertyValue(PropertySpecificationEventArgs e)
        {
            if (block != null)
            {
                foreach (ICABlockArgument arg in block.Arguments)
                {
                    // Matched by descriptor name among visible arguments only, the same set
                    // ConfigureDynamicProperties registers as double properties. The first match
                    // wins, otherwise the base handles it.
                    if (arg.Descriptor != null && arg.Descriptor.Visible && arg.Descriptor.Name == e.Property.Name)
                    {
                        e.Value = arg.CurrentValue;
                        return;
                    }
                }
            }
            base.OnGetPropertyValue(e);
        }

        /// <summary>
        /// Handle properties when asked to set a property value.
        /// </summary>
        /// <param name="e">
        /// Event arguments for the property request.
        /// </param>
        public override void OnSetPropertyValue(PropertySpecificationEventArgs e)
        {
            if (block != null)
            {
                foreach (ICABlockArgument arg in block.Arguments)
                {
                    if (arg.Descriptor != null && arg.Descriptor.Visible && arg.Descriptor.Name == e.Property.Name)
                    {
                        // The element's culture is used, so under de-DE the text "1,5" becomes
                        // 1.5.
                        arg.CurrentValue = Convert.ToDouble(e.Value, culture);
                        return;
                    }
                }
            }
            base.OnSetPropertyValue(e);
        }

        /// <summary>
        ///    Override ToString to display the Flowchart element nicer within a
        ///    message box for instance.
        /// </summary>
        /// <returns>
        /// The operator display with the arguments substituted for their current values.
        /// </returns>
        /// <remarks>
        /// This should be overridden by the derived flowchart element class to provide
        /// specific differentiated text on the flowchart element.
        /// </remarks>
        public override string ToString()
        {
            if (block == null || block.Descriptor == null)
            {
                return base.ToString();
            }

            // OperatorDisplay is a composite format string whose {0}, {1} ... take the arguments
            // in block order. An empty format gives an empty string.
            string format = block.Descriptor.OperatorDisplay;
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }

            // now populate with arguments.
            int count = block.Arguments.Count;
            int index = 0; // index in the new array
            object[] arguments = new object[count];
            foreach (ICABlockArgument arg in block.Arguments)
            {
                bool useCurrentValue = true;

                // check if this argument has a specific caption
                if (arg.Descriptor.Options != null && arg.Descriptor.Options.Count > 0)
                {
                    // A LabelType argument with a custom value shows its number rather than an
                    // option caption.
                    if (arg.Descriptor.Type == BlockArgumentType.LabelType && arg.IsCustomValue)
                    {
                        arguments[index] = arg.CurrentValue;
                        useCurrentValue = false;
                    }

                    if (useCurrentValue)
                    {
                        // Options must be a List<ICAOption> for Find.
                        var optionsAsList = arg.Descriptor.Options as List<ICAOption>;
                        // The value is truncated to int before matching, so 2.7 matches option 2.
                        // With no match the raw number is shown.
                        ICAOption option = optionsAsList.Find(x => x.Value == (int)arg.CurrentValue);
                        if (option != null)
                        {
                            // Only the text before the first colon is shown, so a caption such as
                            // "Abs:Absolute" shows as "Abs".
                            if (option.Caption.Contains(":"))
                                arguments[index] = option.Caption.Substring(0, option.Caption.IndexOf(":", StringComparison.Ordinal));
                            else
                                arguments[index] = option.Caption;
                        }
                        else
                        {
                            arguments[index] = arg.CurrentValue;
                        }
                    }
                }
                else
                {
                    arguments[index] = arg.CurrentValue;
                }
                index++;
            }

            return string.Format(Culture, format, arguments);
        }

        /// <summary>
        /// Get the background colour for the flowchart element based
        /// on the current execution status.
        /// </summary>
        protected virtual Color GetExecutionBackgroundColour()
        {
            // The background follows execution state: normal while running or stepped in, trace
            // colour when paused, trip colour at a breakpoint.
            switch (CurrentExecutionStatus)
            {
                case TasksStatusInfo.TsiRunning:
                case TasksStatusInfo.TsiSteppedIn:
                    return BackColor;
                case TasksStatusInfo.TsiPaused:
                    return TraceColour;
                case TasksStatusInfo.TsiBreakPointHit:
                    return TripColour;
            }
            return BackColor;
        }

        /// <summary>
        /// Modify state information as determined in the specified xml attribute.
        /// </summary>
        /// <param name="reader">
        /// Reader to query for this flowchart element's attribute.
        /// </param>
        protected virtual void ReadXmlElement(XmlReader reader)
        {
            switch (reader.Name)
            {
                case "Point":
                    XmlSerializer pointSerializer = new XmlSerializer(typeof(Point));
                    Location = (Point)pointSerializer.Deserialize(reader);
                    break;
                case "Size":
                    XmlSerializer sizeSerializer = new XmlSerializer(typeof(Size));
                    Size = (Size)sizeSerializer.Deserialize(reader);
                    break;
                case "FlowchartContact":
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(FlowchartContact));
                    FlowchartContact contact = xmlSerializer.Deserialize(reader) as FlowchartContact;
                    if (contact != null)
                    {
                        Contacts.Add(contact);
                        // The contact is parented to this element as soon as it is loaded, as the
                        // copy constructor does.
                        contact.Parent = this;
                    }
                    break;
                case "BackColor":
                    backColor = ReadXmlColor(reader);
                    break;
                case "ForeColor":
                    foreColor = ReadXmlColor(reader);
                    break;
                case "InputContactColor":
                    inputContactColour = ReadXmlColor(reader);
                    break;
                case "OutputContactColor":
                    outputContactColour = ReadXmlColor(reader);
                    break;
                case "BorderWidth":
                    borderWidth = reader.ReadElementContentAsFloat();
                    break;
                case "Font":
                    SetFont(reader.ReadElementContentAsString());
                    break;
                case "FlowchartBlock":
                    XmlSerializer blockSerializer = new XmlSerializer(typeof(FlowchartBlock));
                    // The Block setter also sets the descriptor, caption, size and dynamic
                    // properties. Once a descriptor exists, SeriesName reads it instead of
                    // temporarySeriesName.
                    Block = blockSerializer.Deserialize(reader) as FlowchartBlock;
                    break;
                case "DiagramFlow":
                    // DiagramFlow is written before any FlowchartContact, and Contacts was cleared
                    // at the start of ReadXml. So flipping here touches no contacts, and loaded
                    // contacts keep their saved orientation.
                    DiagramFlow = ReadXmlDiagramFlow(reader);
                    break;
                case "SeriesName":
                    temporarySeriesName = reader.ReadElementContentAsString();
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }

        private static Color ReadXmlColor(XmlReader read)
        {
            Color result;
            // A Name attribute takes precedence. Otherwise A, R, G and B must all be present as
            // invariant bytes from 0 to 255.
            string colorName = read.GetAttribute("Name");
            if (colorName != null)
            {
                result = Color.FromName(colorName);
            }
            else
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                byte alpha = byte.Parse(read.GetAttribute("A"), culture);
                byte red = byte.Parse(read.GetAttribute("R"), culture);
                byte green = byte.Parse(read.GetAttribute("G"), culture);
                byte blue = byte.Parse(read.GetAttribute("B"), culture);
                result = Color.FromArgb(alpha, red, green, blue);
            }
            // Colour elements are written empty, so ReadStartElement consumes the whole element. A
            // colour element with content or a separate end tag would leave the reader inside it.
            read.ReadStartElement();
            return result;
        }

        private static void WriteXmlColor(XmlWriter write, string elementName, Color color)
        {
            write.WriteStartElement(elementName);
            // Named colours are written by name and read back with Color.FromName. All others are
            // written as ARGB bytes.
            if (color.IsNamedColor)
            {
                write.WriteAttributeString("Name", color.Name);
            }
            else
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                write.WriteAttributeString("A", color.A.ToString(culture));
                write.WriteAttributeString("R", color.R.ToString(culture));
                write.WriteAttributeString("G", color.G.ToString(culture));
                write.WriteAttributeString("B", color.B.ToString(culture));
            }
            write.WriteEndElement();
        }

        private static FlowchartDirection ReadXmlDiagramFlow(XmlReader reader)
        {
            string value = reader.ReadElementContentAsString();
            FlowchartDirection direction;
            switch (value)
            {
                case "TopToBottom":
                    direction = FlowchartDirection.TopToBottom;
                    break;
                case "LeftToRight":
                    direction = FlowchartDirection.LeftToRight;
                    break;
                default:
                    direction = FlowchartDirection.TopToBottom;
                    break;
            }
            return direction;
        }

        /// <summary>
        /// Returns a new list as a snapshot, dropping nulls and items of other types.
        /// </summary>
        private static IEnumerable<T> OfType<T>(IEnumerable collectionToFilter) where T : class
        {
            List<T> list = new List<T>();

            foreach(object item in collectionToFilter)
            {
                var temp = item as T;
                if (temp != null)
                {
                    list.Add(temp);
                }
            }
            return list;
        }

        private void ConfigureDynamicProperties()
        {
            // The base's property list is rebuilt from scratch with every visible argument as a
            // double. The names must match the lookups in OnGetPropertyValue and
            // OnSetPropertyValue.
            List<PropertySpecification> properties = DynamicProperties;
            properties.Clear();
            if (descriptor != null)
            {
                foreach (ICABlockArgumentDescriptor arg in descriptor.Arguments)
                {
                    if (arg.Visible)
                    {
                        properties.Add(new PropertySpecification(arg.Name, typeof(double)));
                    }
                }
            }
        }

        protected virtual Size CalcSize()
        {
            // Fixed at 120 x 70 here. Derived elements override this, and it is called again on
            // detail, font and descriptor changes.
            Size calcedSize = new Size(120, 70);
            return calcedSize;
        }

        private void SetFont(string fontText)
        {
            TypeConverter fontConverter =
                TypeDescriptor.GetConverter(typeof(Font));
            // The text comes from WriteXml's invariant string.
            Font font = (Font)fontConverter.ConvertFromInvariantString(fontText);

            // Restrict the font size to something reasonable (< 20 px) in case of
            // cut'n'paste of huge text fragments from other sources
            if (font != null && font.Size > 20)
            {
                float size = 8;
                Font tempFont = new Font(font.FontFamily, size);
                font = tempFont;
            }

            // Did it work? If it did, great we're done!
            if (font != null)
            {
                Font = font;
                font.Dispose();
                font = null;
                return;
            }

            // If not, we need to hack something together...
            string[] values = fontText.Split(',');

            // If this list doesn't contain at least 2 values, we just
            // skip it, nothing we can do...
            if (values.Length > 1)
            {
                // Get the font name first
                string fontName = values[0];

                // Then get the font size, and make sure the decimal point
                // is a period. Restrict font size to something reasonable
                // as above.
                float fontSize = float.Parse(
                    values[1], CultureInfo.InvariantCulture);
                // Same rule as above for the fallback name,size form: a size of 24 becomes 8.
                if (fontSize > 20)
                    fontSize = 8;

                // Save the results into the font...
                Font tempFont = new Font(fontName, fontSize);
                Font = tempFont;

                tempFont.Dispose();
                tempFont = null;
            }
        }

        // Draw text in the element's fore colour within the given rectangle.
        protected void DrawText(Graphics graphics, Rectangle rect, string text)
        {
            Brush foregroundBrush = new SolidBrush(foreColor);
            Font font = Font;
            DrawText(graphics, font, foregroundBrush, StringAlignment.Near, rect, text);
            font.Dispose();
            foregroundBrush.Dispose();
            font = null;
            foregroundBrush = null;
        }

        protected static void DrawText(Graphics graphics, Font font, Brush foregroundBrush, StringAlignment align, Rectangle rect, string text)
        {
            if (text.Length == 0)
            {
                return;
            }

            // With NoWrap and character trimming, text wider than the rectangle is cut at a
            // character. The same alignment is used on both axes.
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);

            format.Trimming = StringTrimming.Character;
            format.LineAlignment = align;
            format.Alignment = align;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            format.FormatFlags |= StringFormatFlags.FitBlackBox;
            format.FormatFlags |= StringFormatFlags.NoWrap;

            // Draw the text
            Font newFont = null;
            // Uses the same above-20-becomes-8 rule. It always draws with a new Font and disposes
            // it, leaving the caller's font untouched.
            if (font.Size > 20)
            {
                float size = 8;
                newFont = new Font(font.FontFamily, size);
            }
            else
            {
                newFont = new Font(font, font.Style);
            }

            graphics.DrawString(text, newFont, foregroundBrush, rect, format);
            newFont.Dispose();
            newFont = null;
        }

        protected virtual void DrawBlockNumber(Graphics graphics)
        {
            // No block number and no positive fixed number means nothing is drawn. The rectangle
            // is emptied so DrawLabel takes its place. Requires a block.
            if (BlockNumber == -1 && Block.FixedBlockNumber <= 0)
            {
                BlockNumberRect = Rectangle.Empty;
                return;
            }

            string number = BlockNumberText();
            Font font = Font;
            Size size = graphics.MeasureString(number, font).ToSize();
            font.Dispose();
            font = null;
            // The number sits above the top margin with its bottom on it: at Y 50 with text height
            // 13, y = 50 + 10 - 13 = 47.
            int x = Location.X + FlowchartElement.MarginX - 1;
            int y = Location.Y + FlowchartElement.MarginY - size.Height;
            blockNumberRect = new Rectangle(x, y, size.Width, size.Height);
            DrawBlockNumber(graphics, number);
        }

        protected void DrawBlockNumber(Graphics graphics, string blockNumberText)
        {
            if (!string.IsNullOrEmpty(blockNumberText))
            {
                // Lifts the text one pixel. DrawBlockNumber(Graphics) rebuilds the rectangle
                // before each call, so the lift happens once per draw.
                blockNumberRect.Offset(0, -1);
                DrawText(graphics, blockNumberRect, blockNumberText);
            }
        }

        protected virtual void DrawLabel(Graphics graphics)
        {
            if (HasLabel)
            {
                Rectangle rect;
                if (blockNumberRect.IsEmpty)
                {
                    Font font = Font;
                    int height = font.Height;
                    font.Dispose();
                    font = null;

                    int x = Location.X + FlowchartElement.MarginX - 1;
                    int y = Location.Y + FlowchartElement.MarginY - height;
                    // The label may take half the width less 8, minus MarginX: at width 120 that
                    // is 112 / 2 - 20 = 36 px.
                    rect = new Rectangle(x, y, ((Size.Width - 8) / 2) - FlowchartElement.MarginX, height);
                }
                else
                {
                    // Placed right after the block number, with the number's width taken off the
                    // same 36 px budget.
                    rect = new Rectangle(blockNumberRect.Left + blockNumberRect.Width, blockNumberRect.Top,
                        (((Size.Width - 8) / 2) - FlowchartElement.MarginX) - blockNumberRect.Width, blockNumberRect.Height);
                }

                DrawLabel(graphics, rect);
            }
        }

        protected void DrawLabel(Graphics graphics, Rectangle labelRect)
        {
            string label = block.Label;
            if (!string.IsNullOrEmpty(label))
            {
                Font font = Font;

                SizeF labelNameSize = graphics.MeasureString(label, font);
                Size size = labelNameSize.ToSize();
                // Labels under 4 characters are drawn untrimmed. Longer ones lose 4, then 5, ...
                // trailing characters plus the dots text until they fit or nothing is left:
                // "ABCDEFGH" tries "ABCD" + dots first.
                if (size.Width > labelRect.Width && label.Length >= 4)
                {
                    int i = 3;
                    string newLabel;
                    do
                    {
                        i++;
                        newLabel = label.Substring(0, label.Length - i) + StringResources.FlowChartEditor_DotDotDot;
                        size = graphics.MeasureString(newLabel, font).ToSize();
                    }
                    while (size.Width > labelRect.Width && i < label.Length);
                    label = newLabel;
                }

                DrawText(graphics, labelRect, label);
                font.Dispose();
                font = null;
            }
        }

        protected string GetArgumentText(ICABlockArgument arg)
        {
            if (arg == null)
                return string.Empty;

            double value = arg.CurrentValue;
            string argText = string.Empty;
            ICollection<ICAOption> options = arg.Descriptor.Options;
            // Option captions apply only to non-custom values. The match is an exact double
            // comparison and the last match wins; with no match the text is empty.
            if (options.Count > 0 && !(arg.IsCustomValue))
            {
                foreach (ICAOption option in options)
                {
                    if (option.Value == value)
                    {
                        argText = option.Caption;
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(arg.Descriptor.Unit))
                {
                    argText = value.ToString(culture);
                }
                else
                {
                    // Adds the unit after a space: 100 with unit "mm" gives "100 mm".
                    argText = string.Format(culture, "{0} {1}", value, arg.Descriptor.Unit);
                }
            }
            return argText;
        }

        protected ICABlockArgument GetArgumentByType(BlockArgumentType type)
        {
            if (block != null)
            {
                foreach (ICABlockArgument arg in block.Arguments)
                {
                    if ((arg.Descriptor != null) && (arg.Descriptor.Type == type))
                    {
                        return arg;
                    }
                }
            }
            return null;
        }

        protected FlowchartContact GetContactByIndex(int index)
        {
            if (Contacts.Count > index)
            {
                // Returns null when the index is past the end or the contact is not a
                // FlowchartContact.
                return Contacts[index] as FlowchartContact;
            }
            return null;
        }

        protected virtual void DrawSymbols(Graphics graphics, ICollection<Bitmap> symbols)
        {
            // By default the strip starts MarginX + InteriorOffsetX left of the right edge. Each
            // symbol adds its width plus InteriorOffsetX.
            int x = Location.X + Size.Width - MarginX - InteriorOffsetX;
            int y = ContentStartY;
            int width = 0;
            int height = 0;
            foreach (Bitmap bitmap in symbols)
            {
                width += bitmap.Width + InteriorOffsetX;
                if (bitmap.Height > height)
                {
                    height = bitmap.Height;
                }
            }
            // Strips 25 wide or more are right-aligned. Example at X 0, width 120: two 16 px
            // symbols give 42, so x = 120 - 42 - 5 = 73, while one gives 21 and stays at x = 95.
            if (width >= 25)
            {
                x = Location.X + Size.Width - width - InteriorOffsetX;
            }
            // The strip sits above the content start, with its bottom at ContentStartY.
            y -= height;
            DrawSymbols(graphics, x, y, symbols);
        }

        protected void DrawSymbols(Graphics graphics, int xCoordinate, int yCoordinate, IEnumerable<Bitmap> symbols)
        {
            // Rebuilt on every draw so tooltips hit-test against the last drawn positions.
            symbolMap.Clear();
            foreach (Bitmap symbol in symbols)
            {
                Rectangle rect = new Rectangle(xCoordinate, yCoordinate, symbol.Width, symbol.Height);
                // Makes the top-left pixel's colour transparent on the bitmap instance itself, so
                // the change stays for later draws.
                symbol.MakeTransparent(symbol.GetPixel(0, 0));
                graphics.DrawImage(symbol, rect);
                symbolMap.Add(rect, symbol);
                xCoordinate += symbol.Width + InteriorOffsetX;
            }
        }

        protected Bitmap PointToSymbol(Point point)
        {
            foreach (KeyValuePair<Rectangle, Bitmap> entry in symbolMap)
            {
                if (entry.Key.Contains(point))
                {
                    return entry.Value;
                }
            }
            return null;
        }

        protected virtual bool PointBelongsToInnerArea(Point point)
        {
            // The element's bounds shrunk by the margins: 120 x 70 at (0,0) gives (20,10) to
            // (100,60).
            Rectangle rect = new Rectangle(0, 0, Size.Width, Size.Height);
            rect.Offset(Location.X, Location.Y);
            rect.Inflate(-MarginX, -MarginY);
            return rect.Contains(point);
        }

        protected string BlockNumberText()
        {
            // Examples: number 3, fixed 0 gives "3"; 3 and 7 give "3 [7]"; -1 and 7 give "[7]"; 7
            // and 7 give "7".
            string blockNumber = BlockNumber == -1 ? string.Empty : BlockNumber.ToString(Culture);
            string fixedNumber = Block.FixedBlockNumber > 0 && Block.FixedBlockNumber != BlockNumber ? string.Format(Culture, "[{0}]", Block.FixedBlockNumber) : string.Empty;
            string seperator = string.IsNullOrEmpty(blockNumber) || string.IsNullOrEmpty(fixedNumber) ? string.Empty : " ";
            return blockNumber + seperator + fixedNumber;
        }

        #endregion Methods

        #region IDisposable Members

        public void Dispose()
        {
            // Releases the symbol bitmaps. The map is emptied so tooltips find no symbol
            // afterwards.
            if (errorSymbol != null)
            {
                errorSymbol.Dispose();
                errorSymbol = null;
            }

            if (warningSymbol != null)
            {
                warningSymbol.Dispose();
                warningSymbol = null;
            }

            if (symbolMap != null)
            {
                foreach (var symbol in symbolMap)
                {
                    symbol.Value.Dispose();
                }
                symbolMap.Clear();
            }
        }

        #endregion
    }
}
