/*
 * Draws a flowchart statement block with an extra 20-pixel band across its top that shows a label
 * name, separated from the content by a line. The label is kept in a local field and mirrored to
 * the underlying block, and is written to and read from XML as a leading Label element. Size,
 * content offset, block number and symbol placement are all shifted to make room for the band.
 * Whenever symbols are requested and no other error is set, the element marks itself with a
 * deprecation warning.
 */
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Common.CXDrive.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace Omron.Controls.Flowchart.Elements
{
    public class LabelElement : StatementElement
    {
        /// <summary>
        /// Height in pixels of the label band; CalcSize, ContentStartY, Draw, DrawLabel and
        /// DrawSymbols all offset by it.
        /// </summary>
        private const int LabelRectHeight = 20;

        /// <summary>
        /// Local copy of the label, kept so a value set before a block is attached is not lost and
        /// can seed that block later.
        /// </summary>
        private string label;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LabelElement() : base()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The LabelElement to copy.</param>
        public LabelElement(LabelElement other) : base(other)
        {
        }


        public override bool AllowLabels
        {
            get { return true; }
        }

        public override string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                // Only a real change raises the notification with old and new values; the block is
                // updated only when one is attached, otherwise the value waits in the field.
                if (this.label != value)
                {
                    string oldValue = this.label;
                    this.label = value;
                    base.OnPropertyChanged("Label", oldValue, value);

                    if (this.Block != null)
                    {
                        base.Label = value;
                    }
                }
            }
        }

        [Browsable(false)]
        public override ICAAtomicBlock Block
        {
            get
            {
                return base.Block;
            }

            set
            {
                // When a block is attached for the first time and has no label yet, it is given
                // the label held so far; afterwards the field always takes the block's label,
                // without raising a change notification.
                if (base.Block != value)
                {
                    // Initialize the name if it hasn't been set yet.
                    if (value != null && String.IsNullOrEmpty(value.Label) && base.Block == null)
                    {
                        value.Label = this.label;
                    }

                    base.Block = value;
                    if (value != null)
                    {
                        this.label = value.Label;
                    }
                }
            }
        }

        protected override int ContentStartY
        {
            // Content starts below a 10-pixel top margin, 5 pixels of spacing and the label band,
            // so with Location.Y = 100 it starts at 135.
            get { return this.Location.Y + 10 + 5 + LabelRectHeight; }
        }

        protected override ICollection<System.Drawing.Bitmap> Symbols
        {
            get
            {
                // Any other error message takes precedence; the deprecation warning is set only
                // when nothing else is reported.
                if (String.IsNullOrEmpty(this.ErrorMessage))
                {
                    this.ErrorMessage = StringResources.FlowChartEditor_LabelDeprecatedWarning;
                    this.WarningLevel = SeverityType.Warning;
                }

                return base.Symbols;
            }
        }

        /// <summary>
        /// Draws the element with the specified <see cref="Graphics"/>.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> with which to draw
        /// the element.</param>
        public override void Draw(Graphics g)
        {
            base.Draw(g);

            Pen pen = new Pen(this.ForeColor, 1.0f);
            // The separator sits at the bottom of the label band, inset 20 pixels from each side.
            int lineY = this.Location.Y + 10 + LabelRectHeight;
            g.DrawLine(pen, this.Location.X + 20, lineY, this.Location.X + this.Size.Width - 20, lineY);
            pen.Dispose();
            pen = null;
        }

        /// <summary>
        /// Writes the LabelElement contents of the object in XML form.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> to write to.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The label is written before the base content, and ReadXmlElement picks it up by its
            // element name.
            writer.WriteStartElement("Label");
            writer.WriteValue(this.Label);
            writer.WriteEndElement();

            base.WriteXml(writer);
        }

        /// <summary>
        /// Reads (Deserializes) a <see cref="XmlElement"/> from an <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> to read from.</param>
        protected override void ReadXmlElement(XmlReader reader)
        {
            if (reader.Name == "Label")
            {
                // Assigned through the property, so a loaded label raises a change notification
                // and reaches the block if one is attached.
                this.Label = reader.ReadElementContentAsString();
            }
            else
            {
                base.ReadXmlElement(reader);
            }
        }

        protected override Size CalcSize()
        {
            Size size = base.CalcSize();
            // The base size grows by the label band so the band does not overlap the content.
            size.Height += LabelRectHeight;

            return size;
        }

        protected override void DrawLabel(Graphics graphics)
        {
            string text = this.Label;
            if (!string.IsNullOrEmpty(text))
            {
                Font font = this.Font;
                Size textSize = graphics.MeasureString(text, font).ToSize();

                int maxTextWidth = this.Size.Width - 50;
                // Text wider than the element minus 50 pixels is shortened from the end; strings
                // under 4 characters are drawn as they are.
                if (textSize.Width > maxTextWidth && text.Length >= 4)
                {
                    int count = 3;
                    string newValue;
                    // Each pass removes one more trailing character before the ellipsis, starting
                    // with 4; a 10-character text tries 6 kept characters, then 5, and so on,
                    // stopping when it fits or when no characters are left.
                    do
                    {
                        count++;
                        newValue = text.Substring(0, text.Length - count) + StringResources.FlowChartEditor_DotDotDot;
                        textSize = graphics.MeasureString(newValue, font).ToSize();
                    } while (textSize.Width > maxTextWidth && count < text.Length);
                    text = newValue;
                }
                // Centred horizontally on the element and vertically in the label band, whose
                // middle is Location.Y + 20.
                Rectangle textRect = new Rectangle(this.Location.X + this.Size.Width / 2 - textSize.Width / 2, this.Location.Y + 10 + LabelRectHeight / 2 - textSize.Height / 2, textSize.Width, textSize.Height);
                this.DrawText(graphics, textRect, text);

                font.Dispose();
                font = null;
            }
        }

        protected override void DrawBlockNumber(Graphics graphics)
        {
            int blockNumber = this.BlockNumber;
            // -1 means the element has no block number; the hit rectangle is cleared so nothing is
            // found there.
            if (blockNumber == -1)
            {
                this.BlockNumberRect = Rectangle.Empty;
                return;
            }

            string blockNumberStr = blockNumber.ToString(Culture);
            Font font = this.Font;
            // A font above 20 points is replaced on the element itself by an 8-point font of the
            // same family, so later draws use the smaller font too.
            if (font.Size > 20)
            {
                float fontSize = 8.0f;
                var temp = new Font(font.FontFamily, fontSize);
                font.Dispose();
                font = null;
                this.Font = temp;
                font = temp;
            }
            Size blockNumberSize = graphics.MeasureString(blockNumberStr, font).ToSize();

            font.Dispose();
            font = null;

            // The number sits just left of the inset line start and its bottom edge touches the
            // top of the label band at Location.Y + 10.
            int blockNumberLeft = this.Location.X + 20 - 1;
            int blockNumberTop = this.Location.Y + 10 - blockNumberSize.Height;
            this.BlockNumberRect = new Rectangle(blockNumberLeft, blockNumberTop, blockNumberSize.Width, blockNumberSize.Height);
            this.DrawBlockNumber(graphics, blockNumberStr);
        }

        /// <summary>
        /// Override to shift symbol positions by one row for the first Flowchart row.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="symbols"></param>
        protected override void DrawSymbols(Graphics graphics, ICollection<Bitmap> symbols)
        {
            // Default right-aligned position used when the symbols together are narrower than 20
            // pixels.
            int xOffset = this.Location.X + this.Size.Width - 20 - 5;
            int yOffset = this.ContentStartY - LabelRectHeight;
            int width = 0;
            int height = 0;
            // Each symbol takes its width plus a 5-pixel gap; the row height is the tallest
            // symbol.
            foreach (Bitmap symbol in symbols)
            {
                width += symbol.Width + 5;
                if (symbol.Height > height)
                {
                    height = symbol.Height;
                }
            }
            if (width >= 20)
            {
                // Wider rows are right-aligned with a 5-pixel margin; two 16-pixel symbols give
                // width 42, so xOffset is Location.X + Size.Width - 47.
                xOffset = this.Location.X + this.Size.Width - width - 5;
            }
            // The symbols are raised so their bottom edge sits at the top of the label band rather
            // than inside it.
            yOffset -= height;

            this.DrawSymbols(graphics, xOffset, yOffset, symbols);
        }
    }
}
