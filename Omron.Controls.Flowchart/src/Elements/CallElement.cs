/*
 * Models a flowchart call element that holds a destination number and a subroutine name, adds a
 * call symbol to the element's symbols and draws two extra vertical bars inside the statement
 * rectangle. The destination is kept in a cached field until a block is attached. After that, the
 * block's DESTINATION_NO argument takes over: the getter reads it back each time and the setter
 * writes it. Setting Destination raises DestinationChanged, and the name the handlers leave in the
 * event args is copied into SubroutineName. Clearing SubroutineName resets the destination to -1.
 * XML output writes the cached fields before the base content, and reading them back goes through
 * the same property setters.
 */
namespace Omron.Controls.Flowchart.Elements
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Omron.Common.CXDrive.Resources;
    using System.Xml;
    using System.Xml.Serialization;
    using Omron.Common.DataModel;

    /// <summary>
    /// Represents flowchart elements derived from Call instructions
    /// </summary>
    /// <remarks>
    /// In flowchart terminology these elements are rectangles.
    /// </remarks>
    public class CallElement : StatementElement
    {
        /// <summary>
        /// Appended to Symbols and compared by reference in HitTestCallSymbol, so the same instance
        /// must be used in both places.
        /// </summary>
        private Bitmap callSymbol = ImageResources.CallSymbol;
        /// <summary>
        /// Cached destination number, where -1 means none. It is authoritative only while Block is
        /// null, because the Destination getter overwrites it from the block argument.
        /// </summary>
        private int destination;
        private string subroutineName;
        /// <summary>
        /// Backing delegate for DestinationChanged, which the event accessors below combine and
        /// remove atomically.
        /// </summary>
        private EventHandler<DestinationChangedEventArgs> m_eventHandler;

        public CallElement()
        {
            // -1 means "no destination" everywhere here: ToString shows the no-label text for it,
            // and the Block setter skips writing it.
            this.destination = -1;
        }

        public CallElement(CallElement other)
            : base(other)
        {
            // Copied through the properties, so the Block test in the Destination setter applies
            // to this new instance. SubroutineName is assigned second; if the source name is an
            // empty string, assigning it differs from the null default and resets Destination back
            // to -1.
            this.Destination = other.Destination;
            this.SubroutineName = other.SubroutineName;
        }

        public event EventHandler<DestinationChangedEventArgs> DestinationChanged
        {
            add
            {
                EventHandler<DestinationChangedEventArgs> oldHandler = this.m_eventHandler;
                EventHandler<DestinationChangedEventArgs> newHandler;
                // Lock-free add: combine with the snapshot and publish only if the field still
                // holds that snapshot. Otherwise CompareExchange returns the newer delegate, and
                // the loop retries with it.
                do
                {
                    newHandler = oldHandler;
                    EventHandler<DestinationChangedEventArgs> value2 = (EventHandler<DestinationChangedEventArgs>)Delegate.Combine(newHandler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<EventHandler<DestinationChangedEventArgs>>(ref this.m_eventHandler, value2, newHandler);
                }
                while (oldHandler != newHandler);
            }

            remove
            {
                EventHandler<DestinationChangedEventArgs> oldHandler = this.m_eventHandler;
                EventHandler<DestinationChangedEventArgs> newHandler;
                // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler
                // that was never subscribed leaves the list as it is.
                do
                {
                    newHandler = oldHandler;
                    EventHandler<DestinationChangedEventArgs> value2 = (EventHandler<DestinationChangedEventArgs>)Delegate.Remove(newHandler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<EventHandler<DestinationChangedEventArgs>>(ref this.m_eventHandler, value2, newHandler);
                }
                while (oldHandler != newHandler);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override ICAAtomicBlock Block
        {
            get
            {
                return base.Block;
            }

            set
            {
                // When the first block is assigned, a cached destination is written to
                // base.Block after base.Block itself is set; without one (-1) the block keeps its
                // own destination.
                if (base.Block != value)
                {
                    bool wasNull = base.Block == null;
                    base.Block = value;
                    // Replacing one block with another does not carry the cached destination over,
                    // because wasNull is false then.
                    if (wasNull && this.destination != -1)
                    {
                        this.SetDestinationArgument();
                    }
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public int Destination
        {
            get
            {
                // When a block is assigned, the getter reads the block argument and overwrites the
                // cached field, giving -1 when no DESTINATION_NO argument exists.
                if (this.Block != null)
                {
                    this.destination = this.GetDestinationArgument();
                }

                return this.destination;
            }

            set
            {
                // There is no equality check, so every assignment raises PropertyChanged and
                // DestinationChanged, even when the value is unchanged.
                int oldValue = this.destination;
                this.destination = value;
                this.OnPropertyChanged("Destination", oldValue, value);
                // Handlers receive the new number in the event args; the block argument is written
                // only after they return.
                this.OnDestinationChanged(value);
                if (this.Block != null)
                {
                    this.SetDestinationArgument();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string SubroutineName
        {
            get
            {
                return this.subroutineName;
            }

            set
            {
                if (this.subroutineName != value)
                {
                    this.subroutineName = value;
                    // A null or empty name clears the destination. That raises DestinationChanged,
                    // which may re-enter this setter with the name left in the event args.
                    if (string.IsNullOrEmpty(value))
                    {
                        this.Destination = -1;
                    }

                    if (this.SuspendLayout == false)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override string InnerText
        {
            get
            {
                // Same formatted call text as the tooltip over the call symbol.
                return this.ToString();
            }
        }

        protected override ICollection<Bitmap> Symbols
        {
            get
            {
                ICollection<Bitmap> collection = base.Symbols;
                // Builds a new list from the base symbols, so adding the call symbol, which always
                // comes last, leaves the base collection untouched.
                return new List<Bitmap>(collection) { this.callSymbol };
            }
        }

        ~CallElement()
        {
            if (this.callSymbol != null)
            {
                this.callSymbol.Dispose();
                this.callSymbol = null;
            }
        }

        /// <summary>
        /// Retrieves a tooltip for display on flowchart 
        /// </summary>
        /// <param name="location">Point under mouse</param>
        /// <returns>Tooltip string</returns>
        public override string GetToolTip(Point location)
        {
            // Over the call symbol the tooltip is the formatted call text; anywhere else the base
            // class decides.
            if (this.HitTestCallSymbol(location))
            {
                return this.ToString();
            }

            return base.GetToolTip(location);
        }

        public bool HitTestCallSymbol(Point point)
        {
            Bitmap symbol = this.PointToSymbol(point);
            // True only when the point maps to this element's own call bitmap instance.
            return symbol == this.callSymbol;
        }

        public override string ToString()
        {
            // Without a block or descriptor the base text is used. An empty OperatorDisplay gives
            // an empty string rather than the base text.
            if (this.Block == null || this.Block.Descriptor == null)
            {
                return base.ToString();
            }

            string format = this.Block.Descriptor.OperatorDisplay;
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }

            string subName;
            // The operator format gets one argument, {0}. It is the subroutine name, or the
            // no-label text when the destination is -1 or the name is empty. Destination may be
            // read fresh from the block here.
            if (this.Destination == -1 || string.IsNullOrEmpty(this.SubroutineName))
            {
                subName = StringResources.FlowChartEditor_NoLabelText;
            }
            else
            {
                subName = this.SubroutineName;
            }

            return string.Format(this.Culture, format, subName);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            // The inner bars use half the border width.
            Pen pen = new Pen(this.ForeColor, this.BorderWidth / 2.0f);
            pen.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
            pen.MiterLimit = 100;

            // Both bars are inset 10 pixels from top and bottom. One sits at ContentStartX, the
            // other 25 pixels (5 + 20) in from the right edge. For example, X = 0 and width 200
            // puts the second bar at 175.
            int x = this.ContentStartX;
            int top = this.Location.Y + 10;
            int bottom = this.Location.Y + this.Size.Height - 10;
            g.DrawLine(pen, x, top, x, bottom);

            x = this.Location.X + this.Size.Width - 5 - 20;
            g.DrawLine(pen, x, top, x, bottom);

            pen.Dispose();
            pen = null;
        }

        /// <summary>
        /// Write Call XML
        /// </summary>
        /// <param name="writer">The XmlWriter for generating the XML.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Writes the cached field rather than the property, so the value is whatever was last
            // set or read, not a fresh read from the block.
            writer.WriteStartElement("Destination");
            writer.WriteValue(this.destination);
            writer.WriteEndElement();
            writer.WriteStartElement("SubroutineName");
            // A null name is written as an empty element, so reading it back gives an empty
            // string.
            if (string.IsNullOrEmpty(this.subroutineName))
            {
                writer.WriteValue(string.Empty);
            }
            else
            {
                writer.WriteValue(this.subroutineName);
            }

            writer.WriteEndElement();
            base.WriteXml(writer);
        }

        protected override void ReadXmlElement(XmlReader reader)
        {
            switch (reader.Name)
            {
            case "Destination":
                // Goes through the setter, so it raises the change events and writes the block
                // argument if a block is attached.
                this.Destination = reader.ReadElementContentAsInt();
                break;

            case "SubroutineName":
                // Read after Destination in written order. An empty name that differs from the
                // current one resets Destination to -1, so an element saved without a name loads
                // with no destination.
                this.SubroutineName = reader.ReadElementContentAsString();
                break;

            default:
                base.ReadXmlElement(reader);
                break;
            }
        }

        protected void OnDestinationChanged(int newDestination)
        {
            // With no subscribers the name is left alone. Otherwise, after every handler has run,
            // whatever e.Name holds replaces SubroutineName.
            if (this.m_eventHandler != null)
            {
                DestinationChangedEventArgs e = new DestinationChangedEventArgs(newDestination);
                this.m_eventHandler(this, e);
                this.SubroutineName = e.Name;
            }
        }

        private void SetDestinationArgument()
        {
            // If the block has no DESTINATION_NO argument, nothing is written.
            ICABlockArgument destinationArg = this.GetArgumentByType(BlockArgumentType.DESTINATION_NO);
            if (destinationArg != null)
            {
                destinationArg.CurrentValue = this.destination;
            }
        }

        private int GetDestinationArgument()
        {
            ICABlockArgument destinationArg = this.GetArgumentByType(BlockArgumentType.DESTINATION_NO);
            // The argument value is cast straight to int; a missing argument reads as -1.
            return destinationArg != null ? (int)destinationArg.CurrentValue : -1;
        }
    }
}
