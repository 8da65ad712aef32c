using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// A base element type that represents a block whose contact points can 
    /// delineated by a round rectangle.
    /// </summary>
    /// <date>12-08-2008</date>
    public class OvalElement : FlowchartElement
    {
        #region Constants

        /// <summary>
        /// Width of oval arc
        /// </summary>
        protected const int ArcWidth = 30;
        /// <summary>
        /// Padding size between the start and end of a block.
        /// </summary>
        protected const int Margin = 10;


        #endregion         

        #region Fields
        private Rectangle textRect;
        #endregion

        #region Constructors and destructors


        /// <summary>
        /// Creates a new instance of the @e OvalElement class.
        /// </summary>
        /// <date>12-08-2008</date>
        public OvalElement()
        {
            this.BackColor = Color.Gainsboro;
        }


        /// <summary>
        /// Creates an instance of the @e OvalElement class that is a 
        /// copy of the specified source.
        /// </summary>
        /// <param name="other">
        /// An instance of the @e OvalElement class that provides
        /// that information required to initialise the instance
        /// being created.
        /// </param>
        /// <date>12-08-2008</date>
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown if the reference <paramref name="other"/> does not point to
        /// a defined object.
        /// </exception>
        public OvalElement(OvalElement other)
            : base(other)
        {
        }

        #endregion

        #region Methods

        #region Drawing

        /// <summary>
        /// Draws the flowchart element to the specified 
        /// graphics device context.
        /// </summary>
        /// <param name="g">
        /// The device context that is to receive
        /// the output.
        /// </param>
        /// <date>22-09-2008</date>
        /// <remarks>
        /// The flowchart element is drawn in the colour
        /// set by the @e BackColor property and with a 
        /// border of the colour specified by the @e ForeColor
        /// property.
        /// </remarks>
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown if the reference <paramref name="g"/> does not reference a defined
        /// object.
        /// </exception>
        public override void Draw(Graphics g)
        {
            // The outline is drawn first so that the block number, label, text and symbols are
            // painted over its fill rather than hidden by it.
            DrawOutline(g);
            this.DrawBlockNumber(g);
            this.DrawLabel(g);
            this.DrawInnerText(g);
            this.DrawSymbols(g);

        }


        /// <summary>
        /// Draws any symbols assoicated with the element that may be indicate
        /// the state of the element or the current state of execution being
        /// performed by the drive.
        /// </summary>
        /// <param name="graphics">
        /// The graphics device context.
        /// </param>
        /// <date>07-03-2009</date>
        protected void DrawSymbols(Graphics graphics)
        {
            DrawSymbols(graphics, Symbols);
        }

        /// <summary>
        /// Calculates the default size of the flowchart element.
        /// </summary>
        /// <returns>
        /// A value of type @e Size that specfifies the default size of the element.
        /// </returns>
        /// <date>12-08-2008</date>
        protected override Size CalcSize()
        {
            // Only the height is fixed at 50; the width keeps the base measurement and adds 40 for
            // the rounded ends.
            Size size = base.CalcSize();
            size.Width += 40;
            size.Height = 50;
            return size;
        }

        /// <summary>
        /// Draws the block numbers assoicated with the flowchart element.
        /// </summary>
        /// <param name="graphics">
        /// The graphics device context.
        /// </param>
        /// <date>07-03-2009</date>
        protected override void DrawBlockNumber(Graphics graphics)
        {
            int blockNumber = this.BlockNumber;
            // A block number of -1 means no number is assigned, so the rectangle is cleared and
            // nothing is drawn.
            if (blockNumber == -1)
            {
                this.BlockNumberRect = Rectangle.Empty;
            }
            else
            {
                Font font = this.Font;
                string text = blockNumber.ToString(this.Culture);
                Size size = graphics.MeasureString(text, font).ToSize();
                // The Font property is disposed after each use, which this code does on the basis
                // that every read hands back a font this method owns.
                font.Dispose();
                font = null;

                // The number sits 15 pixels inside the left margin, just above the outline: with
                // Margin 10 and a 14 pixel high string, y is Location.Y - 4.
                int x = Location.X + Margin + 15;
                int y = Location.Y + Margin - size.Height;
                this.BlockNumberRect = new Rectangle(x, y, size.Width, size.Height);
                DrawBlockNumber(graphics, text);
            }
        }

        /// <summary>
        /// Centres the inner text in the element, lifting it by half of 5 extra pixels, and keeps
        /// its rectangle in textRect.
        /// </summary>
        protected virtual void DrawInnerText(Graphics g)
        {
            string text = this.InnerText;
            Font font = this.Font;
            Size size = g.MeasureString(text, font).ToSize();
            font.Dispose();
            font = null;
            int x = this.Location.X + this.Size.Width / 2 - size.Width / 2;
            // For a 50 high element and 14 high text, y is Location.Y + 25 - 9, so the text starts
            // 16 pixels down.
            int y = this.Location.Y + this.Size.Height / 2 - (size.Height + 5) / 2;
            this.textRect = new Rectangle(x, y, size.Width, size.Height);
            this.DrawText(g, this.textRect, text);
        }

        private void DrawOutline(Graphics g)
        {
            int x = Location.X + Margin;
            int y = Location.Y + Margin;
            // The straight edges span the width minus 80, because the two 30 wide arcs plus the
            // two 10 pixel margins take up the rest.
            int width = Size.Width - 80;
            int height = Size.Height - 20;

            Brush brush = new SolidBrush(this.GetExecutionBackgroundColour());
            Pen fontPen = new Pen(this.ForeColor, this.BorderWidth);
            using (GraphicsPath path = new GraphicsPath())
            {
                // left arc
                path.StartFigure();
                // An arc sweeping 180 degrees from 90 draws the left half-round from bottom to
                // top, so the path runs on into the top line without a gap.
                path.AddArc(x, y, ArcWidth, height, 90, 180);
                // top line
                path.AddLine(x + ArcWidth, y, x + ArcWidth + width, y);
                // right arc
                path.AddArc(x + ArcWidth + width, y, ArcWidth, height, 270, 180);
                // bottom line
                path.AddLine(x + ArcWidth + width, y + height, x + ArcWidth, y + height);
                path.CloseFigure();

                // The path is filled before the border is drawn, so the fill does not paint over
                // the border.
                g.FillPath(brush, path);
                g.DrawPath(fontPen, path);
                
            }

            fontPen.Dispose();
            brush.Dispose();
            fontPen = null;
            brush = null;
        }


        #endregion

        #endregion
    }
}
