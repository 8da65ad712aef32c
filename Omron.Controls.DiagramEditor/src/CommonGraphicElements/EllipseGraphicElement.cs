using System;
using System.Drawing;

namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
    /// <summary>
    /// Diagram element drawn as a filled ellipse with a centred caption.
    /// </summary>
    [Serializable()]
    public class EllipseGraphicElement : Omron.Controls.DiagramEditor.InterfaceImplementations.DiagramElement
    {
        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <params> 
        /// </params>
        /// <returns>
        /// </returns>
        public EllipseGraphicElement()
        {
            // Light cyan by default.
            this.BackColor = Color.FromArgb(128, 255, 255);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <params>EllipseGraphicElement that
        /// </params>
        /// <returns>
        /// </returns>
        public EllipseGraphicElement(EllipseGraphicElement that)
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
            // The fill and outline use the element's bounding rectangle as the ellipse bounds.
            Brush brush = new SolidBrush(this.BackColor);
            Rectangle rect = new Rectangle(this.Location, this.Size);

            g.FillEllipse(brush, rect);
            g.DrawEllipse(Pens.Black, rect);

            StringFormat fmt = new StringFormat((StringFormat.GenericTypographic));
            fmt.Trimming = StringTrimming.Character;
            fmt.LineAlignment = StringAlignment.Center;
            fmt.Alignment = StringAlignment.Center;
            fmt.FormatFlags |=
                StringFormatFlags.MeasureTrailingSpaces |
                StringFormatFlags.FitBlackBox |
                StringFormatFlags.NoWrap;
            Brush textBrush = new SolidBrush(this.ForeColor);
            // base.Font is disposed once drawing ends, so each call must return a new Font.
            Font ft = base.Font;
            g.DrawString(this.Caption, ft,
                textBrush, rect, fmt);
            ft.Dispose();
            ft = null;
            textBrush.Dispose();
            brush.Dispose();
            fmt.Dispose();
            textBrush = null;
            brush = null;
            fmt = null;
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
            return new EllipseGraphicElement(this);
        }

        /// <summary>
        /// Get the region for the element not including connectors.
        /// </summary>
        /// <params>
        /// </params>
        /// <returns>Region region for the element not including connectors.
        /// </returns>
        public override Region Region
        {
            get
            {
                // The path is disposed when this block ends; the Region keeps its own data, so
                // hit-testing follows the ellipse and not the bounding box.
                using (System.Drawing.Drawing2D.GraphicsPath graphicsPath = this.GraphicsPath)
                {
                    return new Region(graphicsPath);
                }
            }
        }

        /// <summary>
        /// Gets the graphics path for the element not including connectors.
        /// </summary>
        /// <params>
        /// </params>
        /// <returns>GraphicsPath the graphics path for the element not including connectors.
        /// </returns>
        private System.Drawing.Drawing2D.GraphicsPath GraphicsPath
        {
            get
            {
                // Builds a new path on every read, so the caller owns it and must dispose it.
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                path.StartFigure();
                path.AddEllipse(new Rectangle(Location, Size));
                path.CloseFigure();
                return path;
            }
        }
    }
}
