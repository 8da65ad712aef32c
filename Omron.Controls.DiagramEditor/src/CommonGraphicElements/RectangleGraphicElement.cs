using System;
using System.Drawing;

namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
    /// <summary>
    /// Diagram element drawn as a filled rectangle with a centred caption.
    /// </summary>
    [Serializable()]
    public class RectangleGraphicElement : Omron.Controls.DiagramEditor.InterfaceImplementations.DiagramElement
    {
        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <params> 
        /// </params>
        /// <returns>
        /// </returns>
        public RectangleGraphicElement()
        {
            // Light yellow by default.
            this.BackColor = Color.FromArgb(255, 255, 153);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <params>RectangleGraphicElement that
        /// </params>
        /// <returns>
        /// </returns>
        public RectangleGraphicElement(RectangleGraphicElement that)
            : base(that as Omron.Controls.DiagramEditor.InterfaceImplementations.DiagramElement)
        {
            // Nothing else
        }

        /// <summary>
        /// Draw the diagram element
        /// </summary>
        /// <params>Graphics g
        /// </params>
        /// <returns>void
        /// </returns>
        public override void Draw(Graphics g)
        {
            Brush brush = new SolidBrush(this.BackColor);
            Rectangle rect = new Rectangle(this.Location, this.Size);

            g.FillRectangle(brush, rect);
            g.DrawRectangle(Pens.Black, rect);

            // One centred line with no wrapping, clipped at the element's rectangle.
            StringFormat fmt = new StringFormat((StringFormat.GenericTypographic));
            fmt.Trimming = StringTrimming.Character;
            fmt.LineAlignment = StringAlignment.Center;
            fmt.Alignment = StringAlignment.Center;
            fmt.FormatFlags |=
                StringFormatFlags.MeasureTrailingSpaces |
                StringFormatFlags.FitBlackBox |
                StringFormatFlags.NoWrap;
            Brush textBrush = new SolidBrush(this.ForeColor);
            // Disposed after drawing, so base.Font must return a new Font on each call.
            Font ft = base.Font;
            g.DrawString(this.Caption, ft,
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
        /// Clone the element
        /// </summary>
        /// <params>
        /// </params>
        /// <returns>object: a clone
        /// </returns>
        public override object Clone()
        {
            return new RectangleGraphicElement(this);
        }
    }
}
