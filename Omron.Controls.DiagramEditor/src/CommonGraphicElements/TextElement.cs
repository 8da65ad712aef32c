/*
 * Draws an element's caption inside its rectangle, with a background fill and an optional black
 * outline. Horizontal and vertical text alignment are configurable. The alignment and border
 * setters raise a property-changed notification and invalidate the element. Draw reads those
 * values on each paint. Clone goes through the copy constructor, which copies the values through
 * the same setters.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
    /// <summary>
    /// Diagram element that displays aligned text, optionally with a border.
    /// </summary>
    [Serializable()]
    public class TextElement : Omron.Controls.DiagramEditor.InterfaceImplementations.DiagramElement
    {
        /// <summary>
        /// False by default, so no outline is drawn until Border is set.
        /// </summary>
        private bool border;
        /// <summary>
        /// Both alignments default to Center, which centres the caption in both directions inside
        /// the element's rectangle.
        /// </summary>
        private StringAlignment verticalAlignment = StringAlignment.Center;
        private StringAlignment alignment = StringAlignment.Center;

        /// <summary>
        /// Creates a TextElement
        /// </summary>
        /// <params> 
        /// </params>
        /// <returns>void
        /// </returns>
        public TextElement()
        {
            // With a transparent background, the fill in Draw leaves nothing visible, so only the
            // text and any border show.
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <params>TextElement that
        /// </params>
        /// <returns>void
        /// </returns>
        public TextElement(TextElement that)
            : base(that as Omron.Controls.DiagramEditor.InterfaceImplementations.DiagramElement)
        {
            // These values are copied through the public setters, so each one also raises a
            // property-changed notification and an invalidation on the new element.
            this.Alignment = that.Alignment;
            this.VerticalAlignment = that.VerticalAlignment;
            Font f = that.Font;
            this.Font = f;
            f.Dispose();
            f = null;
            this.Border = that.Border;
        }

        /// <summary>
        /// Draws this instance
        /// </summary>
        /// <params>Graphics g
        /// </params>
        /// <returns>void
        /// </returns>
        public override void Draw(Graphics g)
        {
            Brush brush = new SolidBrush(this.BackColor);
            Rectangle rect = new Rectangle(Location, Size);
            g.FillRectangle(brush, rect);

            // The outline is drawn after the fill so that it sits on top of the background.
            if (Border)
            {
                g.DrawRectangle(Pens.Black, rect);
            }

            // NoWrap keeps the caption on a single line. Character trimming cuts text that is too
            // long at the rectangle's edge, one character at a time.
            StringFormat fmt = new StringFormat((StringFormat.GenericTypographic));
            fmt.Trimming = StringTrimming.Character;
            // LineAlignment places the text vertically and Alignment places it horizontally; Near,
            // Center and Far map to top/left, middle and bottom/right.
            fmt.LineAlignment = VerticalAlignment;
            fmt.Alignment = this.alignment;
            fmt.FormatFlags |=
                StringFormatFlags.MeasureTrailingSpaces |
                StringFormatFlags.FitBlackBox |
                StringFormatFlags.NoWrap;

            Brush textBrush = new SolidBrush(ForeColor);
            Font ft = Font;
            g.DrawString(Caption, ft,
                textBrush, rect, fmt);
            textBrush.Dispose();
            brush.Dispose();
            fmt.Dispose();
            ft.Dispose();
            textBrush = null;
            brush = null;
            fmt = null;
            ft = null;
        }

        /// <summary>
        /// The vertical alignment of the text.
        /// </summary>
        [Category("Appearance"),
            Description("The vertical alignment of the text.")]
        public StringAlignment VerticalAlignment
        {
            get
            {
                return verticalAlignment;
            }

            set
            {
                // The notification runs before the field is assigned, so it receives the old value
                // and the new one. Invalidate is called both before and after the change.
                this.OnPropertyChanged("VerticalAlignment", this.verticalAlignment, value);
                Invalidate();
                this.verticalAlignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The horizontal alignment of the text.
        /// </summary>
        [Category("Appearance"),
            Description("The horizontal alignment of the text.")]
        public StringAlignment Alignment
        {
            get
            {
                return alignment;
            }

            set
            {
                this.OnPropertyChanged("Alignment", this.alignment, value);
                Invalidate();
                this.alignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Displays a border around the control.
        /// </summary>
        [Category("Appearance"),
            Description("Displays a border around the control.")]
        public bool Border
        {
            get
            {
                return this.border;
            }

            set
            {
                // Same order as in VerticalAlignment; Draw checks this flag to decide whether to
                // outline the rectangle.
                this.OnPropertyChanged("Border", this.border, value);
                Invalidate();
                this.border = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <params>
        /// </params>
        /// <returns>object: the clone
        /// </returns>
        public override object Clone()
        {
            // The copy constructor carries over the alignment and border, and the base constructor
            // copies the shared element state.
            return new TextElement(this);
        }
    }
}
