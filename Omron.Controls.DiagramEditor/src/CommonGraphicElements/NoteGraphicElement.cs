/*
 * Draws a diagram note: a filled rectangle with its top-right corner cut off diagonally, the fold
 * outlined, and the element's caption written inside. The outline and the fold are worked out from
 * Location and Size on every call, using a fixed 10-pixel corner, so nothing has to be updated
 * when the note moves or is resized. Draw paints the shape and the text, Region turns the outline
 * into a Region, and Clone copies the element through the copy constructor.
 */
using System;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;
using System.Drawing.Drawing2D;
using Omron.Controls.DiagramEditor.Serialization;

namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
    [Serializable]
    public class NoteGraphicElement : DiagramElement
    {
        public NoteGraphicElement()
        {
            // Notes created without a source element start with a pale yellow background (RGB 255,
            // 255, 204).
            BackColor = Color.FromArgb(255, 255, 204);
        }
        public NoteGraphicElement(DiagramElement diagramElement): base(diagramElement)
        {
        }

        /// <summary>
        /// A fresh path is built on each get, holding both the outline and the two fold lines. The
        /// caller owns it and must dispose it, as Region does.
        /// </summary>
        private GraphicsPath GraphicsPath
        {
            get
            {
                Rectangle r = new Rectangle(Location, Size);
                GraphicsPath path = new GraphicsPath();
                path.StartFigure();
                // For Location (0,0) and Size (100,50), the outline runs (0,0), (90,0), (100,10),
                // (100,50), (0,50) and back to (0,0).
                path.AddLine(new Point(r.Left, r.Top), new Point(r.Right - 10, r.Top));
                path.AddLine(new Point(r.Right - 10, r.Top), new Point(r.Right, r.Top + 10));
                path.AddLine(new Point(r.Right, r.Top + 10), new Point(r.Right, r.Bottom));
                path.AddLine(new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom));
                path.AddLine(new Point(r.Left, r.Bottom), new Point(r.Left, r.Top));
                // In the same example, the fold lines run from (90,0) to (90,10) to (100,10),
                // marking the turned corner.
                path.AddLine(new Point(r.Right - 10, r.Top), new Point(r.Right - 10, r.Top + 10));
                path.AddLine(new Point(r.Right - 10, r.Top + 10), new Point(r.Right, r.Top + 10));
                path.CloseFigure();
                return path;
            }
        }

        public override void Draw(Graphics g)
        {
            Brush brush = new SolidBrush(BackColor);
            Rectangle r = new Rectangle(Location, Size);
            // The fill path holds only the five outline lines. The fold lines are added only to
            // path2 below, which is stroked.
            GraphicsPath path = new GraphicsPath();
            path.AddLine(new Point(r.Left, r.Top), new Point(r.Right - 10, r.Top));
            path.AddLine(new Point(r.Right - 10, r.Top), new Point(r.Right, r.Top + 10));
            path.AddLine(new Point(r.Right, r.Top + 10), new Point(r.Right, r.Bottom));
            path.AddLine(new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom));
            path.AddLine(new Point(r.Left, r.Bottom), new Point(r.Left, r.Top));
            g.FillPath(brush, path);
            
            GraphicsPath path2 = new GraphicsPath();
            path2.AddLine(new Point(r.Left, r.Top), new Point(r.Right - 10, r.Top));
            path2.AddLine(new Point(r.Right - 10, r.Top), new Point(r.Right, r.Top + 10));
            path2.AddLine(new Point(r.Right, r.Top + 10), new Point(r.Right, r.Bottom));
            path2.AddLine(new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom));
            path2.AddLine(new Point(r.Left, r.Bottom), new Point(r.Left, r.Top));
            path2.AddLine(new Point(r.Right - 10, r.Top), new Point(r.Right - 10, r.Top + 10));
            path2.AddLine(new Point(r.Right - 10, r.Top + 10), new Point(r.Right, r.Top + 10));
            g.DrawPath(Pens.Black, path2);

            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;
            // The text is inset 4 pixels on each side and laid out from the top-left, so the
            // example rectangle becomes (4,4) with a size of 92 by 42.
            r.Inflate(-4, -4);
            Brush fb = new SolidBrush(ForeColor);
            Font font = Font;
            g.DrawString(Caption, font, fb , r, format);

            path.Dispose();
            path2.Dispose();
            fb.Dispose();
            brush.Dispose();
            format.Dispose();
            font.Dispose();
            path = null;
            path2 = null;
            fb = null;
            brush = null;
            format = null;
            font = null;
        }

        public override Region Region
        {
            get
            {
                // The temporary path is disposed as soon as the Region has been built from it.
                using (GraphicsPath gp1 = GraphicsPath)
                {
                    return new Region(gp1);

                }
            }
          
        }

      

        /// <summary>
        /// Copies by passing this element to the constructor that hands it to the DiagramElement
        /// base.
        /// </summary>
        public override object Clone()
        {
            return new NoteGraphicElement(this);
        }
    }
}
