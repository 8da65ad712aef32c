/*
 * Draws a hexagon-shaped flowchart element. It fills and outlines a hexagon inset 20 pixels left
 * and right and 10 pixels top and bottom, places the block number and label just above the top
 * edge, then draws the icon and/or a centred name according to the detail level, and finally the
 * symbols. Draw empties textRect first, and DrawIcon and DrawBlockName overwrite it with the area
 * they used. DrawLabel positions itself from the BlockNumberRect that DrawBlockNumber has just
 * set. CalcSize widens the base size by 60 pixels, the same amount DrawBlockName subtracts for its
 * single-line width limit.
 */
namespace Omron.Controls.Flowchart.Elements
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Text;
    using Omron.Common.DataModel;

    /// <summary>
    /// Represents a Hexagon element e.g. branching structures 
    /// </summary>
    /// <remarks>
    /// In flowchart terminology these elements are hexagons.
    /// </remarks>
    public class HexagonElement : FlowchartElement
    {
        // // offset between text and edge of hexagon
        protected const int TextOffset = 30;
        /// <summary>
        /// Area of the icon or name drawn last; emptied at the start of each Draw.
        /// </summary>
        private Rectangle textRect;

        protected HexagonElement()
        {
        }

        protected HexagonElement(HexagonElement other)
            : base(other)
        {
        }

        public override void Draw(Graphics g)
        {
            //// clear text rect as this element might not have any text
            this.textRect = Rectangle.Empty;
            // Order matters: DrawBlockNumber sets or clears BlockNumberRect, which DrawLabel reads
            // to decide where the label goes.
            this.DrawOutline(g);
            this.DrawBlockNumber(g);
            this.DrawLabel(g);

            // IconOnly draws just the icon and TextOnly just the name; IconAndText and All draw
            // both, icon first. Any other level draws neither.
            switch (this.DetailLevel)
            {
            case FlowchartDetail.IconOnly:
                this.DrawIcon(g);
                break;

            case FlowchartDetail.TextOnly:
                this.DrawBlockName(g);
                break;

            case FlowchartDetail.IconAndText:
            case FlowchartDetail.All:
                this.DrawIcon(g);
                this.DrawBlockName(g);
                break;

            default:
                break;
            }

            // Symbols are drawn last so they sit on top of the outline and text.
            this.DrawSymbols(g, this.Symbols);
        }

        protected override Size CalcSize()
        {
            Size size = base.CalcSize();
            // Adds the 60 pixels that DrawBlockName takes off Size.Width when deciding whether the
            // name fits on one line.
            size.Width += 60;
            return size;
        }

        protected override void DrawBlockNumber(Graphics graphics)
        {
            int number = this.BlockNumber;
            // -1 means no number. Emptying BlockNumberRect makes DrawLabel use its own position.
            if (number == -1)
            {
                this.BlockNumberRect = Rectangle.Empty;
                return;
            }

            string numberText = number.ToString(this.Culture);
            Font f = this.Font;
            Size numberSize = graphics.MeasureString(numberText, this.Font).ToSize();
            f.Dispose();
            f = null;

            // Without a label the number starts a quarter of the way across the inner width
            // (Size.Width - 40); X = 0 with width 240 gives 20 + 50 = 70. With a label it moves to
            // X + 20 so the label can follow it. The y value puts the number's bottom on the
            // outline top (Y + 10).
            int x = this.Location.X + 20 + ((this.Size.Width - 40) / 4);
            int y = this.Location.Y + 10 - numberSize.Height;
            if (this.HasLabel)
            {
                x = this.Location.X + 20;
            }

            this.BlockNumberRect = new Rectangle(x, y, numberSize.Width, numberSize.Height);
            this.DrawBlockNumber(graphics, numberText);
        }

        protected override void DrawLabel(Graphics graphics)
        {
            if (this.HasLabel)
            {
                Rectangle labelRect;
                // With no number, the label sits at X + 20, one font height tall, just above the
                // outline. With a number, it starts right after the number and is narrower by the
                // number's width. The base width is (Size.Width - 8) / 2 - 20, so width 248 gives
                // 120 - 20 = 100.
                if (this.BlockNumberRect.IsEmpty)
                {
                    Font font = this.Font;
                    int height = font.Height;
                    font.Dispose();
                    font = null;

                    int x = this.Location.X + 20;
                    int y = this.Location.Y + 10 - height;
                    labelRect = new Rectangle(x, y, ((this.Size.Width - 8) / 2) - 20, height);
                }
                else
                {
                    labelRect = new Rectangle(this.BlockNumberRect.Left + this.BlockNumberRect.Width, this.BlockNumberRect.Top, ((this.Size.Width - 8) / 2) - 20 - this.BlockNumberRect.Width, this.BlockNumberRect.Height);
                }

                this.DrawLabel(graphics, labelRect);
            }
        }

        private void DrawOutline(Graphics g)
        {
            // The inset box gives a hexagon whose vertices run clockwise from the left middle: top
            // at one quarter and three quarters, right middle, then bottom at three quarters and
            // one quarter. With the box at X = 20 and width 200, these land at 20, 70, 170, 220.
            Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            rect.Offset(this.Location.X, this.Location.Y);
            rect.Inflate(-20, -10);

            Point[] points = new Point[6];
            points[0] = new Point(rect.X, rect.Y + (rect.Height / 2));
            points[1] = new Point(rect.X + (rect.Width / 4), rect.Y);
            points[2] = new Point(rect.X + ((3 * rect.Width) / 4), rect.Y);
            points[3] = new Point(rect.X + rect.Width, rect.Y + (rect.Height / 2));
            points[4] = new Point(rect.X + ((3 * rect.Width) / 4), rect.Y + rect.Height);
            points[5] = new Point(rect.X + (rect.Width / 4), rect.Y + rect.Height);

            // The shape is filled with the execution background colour, then outlined at full
            // border width with rounded joins.
            Brush b = new SolidBrush(this.GetExecutionBackgroundColour());
            Pen p = new Pen(this.ForeColor, this.BorderWidth);
            p.LineJoin = LineJoin.Round;
            p.MiterLimit = 100;

            g.FillPolygon(b, points);
            g.DrawPolygon(p, points);
            p.Dispose();
            b.Dispose();
            p = null;
            b = null;
        }

        private void DrawBlockName(Graphics g)
        {
            string txt = this.ToString();
            if (txt.Length > 0)
            {
                Font f = this.Font;
                int x = 0;
                int y = 0;
                SizeF textFSize = g.MeasureString(txt, f);
                Size textSize = textFSize.ToSize();
                // Text narrower than Size.Width - 60 is centred on one line; otherwise it is split
                // into two lines at spaces.
                int maxWidth = this.Size.Width - 60;

                if (textSize.Width < maxWidth)
                {
                    x = this.Location.X + ((this.Size.Width - textSize.Width) / 2);
                    y = this.Location.Y + ((this.Size.Height - textSize.Height) / 2);
                    this.textRect = new Rectangle(x, y, textSize.Width, textSize.Height);
                    this.DrawText(g, this.textRect, txt);
                }
                else
                {
                    // Split text into sections, draw upper half of text first so need to start at beginning,
                    // loop over half length of string
                    string[] subStrings = txt.Split(' ');
                    int mid = 0;
                    int midLength = 0;
                    int endLength = 0;
                    string space = " ";
                    SizeF sizeF = g.MeasureString(space, f);
                    int spaceLength = (int)sizeF.Width;

                    // Adds each word's width plus one space until the running width reaches
                    // maxWidth, leaving mid one past the word that crossed the limit.
                    while (midLength < maxWidth)
                    {
                        midLength += (int)g.MeasureString(subStrings[mid], f).Width + spaceLength;
                        mid++;
                    }

                    // Steps back to the crossing word and removes its width plus two spaces, so
                    // the first line holds the words before it without the trailing space. For
                    // words 50, 60, 70 with a space of 5 and maxWidth 100, the loop reaches 55 +
                    // 65 = 120 with mid 2; after this, mid is 1 and midLength is 120 - 70 = 50.
                    mid--;
                    midLength -= (int)g.MeasureString(subStrings[mid], f).Width + (2 * spaceLength);

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < mid; i++)
                    {
                        sb.Append(subStrings[i]);
                        sb.Append(space);
                    }

                    // The upper line is centred horizontally and ends at the vertical midpoint.
                    // Its rectangle is two text lines tall and becomes textRect.
                    x = this.Location.X + ((this.Size.Width - midLength) / 2);
                    y = this.Location.Y + (this.Size.Height / 2) - textSize.Height;

                    // draw upper half of text
                    Rectangle rect = new Rectangle(x, y, midLength, textSize.Height * 2);
                    this.textRect = rect;
                    this.DrawText(g, rect, sb.ToString().TrimEnd());

                    sb.Length = 0;
                    // The remaining words form the lower line, summed the same way minus the final
                    // space and drawn starting at the vertical midpoint.
                    for (int i = mid; i < subStrings.Length; i++)
                    {
                        endLength += (int)g.MeasureString(subStrings[i], f).Width + spaceLength;
                        sb.Append(subStrings[i]);
                        sb.Append(space);
                    }

                    endLength -= spaceLength;

                    // draw lower half of text
                    x = this.Location.X + ((this.Size.Width - endLength) / 2);
                    y = this.Location.Y + (this.Size.Height / 2);
                    rect = new Rectangle(x, y, endLength, textSize.Height);
                    // textRect keeps the upper rectangle's position and two-line height, but takes
                    // the width of the wider line.
                    this.textRect.Width = (midLength > endLength) ? midLength : endLength;
                    this.DrawText(g, rect, sb.ToString().TrimEnd());
                    f.Dispose();
                    f = null;
                }
            }
        }

        private void DrawIcon(Graphics g)
        {
            // Draw never calls this for TextOnly; the check only matters for other callers.
            if (this.DetailLevel == FlowchartDetail.TextOnly)
            {
                return;
            }

            var icon = this.Icon;
            if (icon == null)
            {
                return;
            }

            // The icon is centred in the element bounds.
            int x = (this.Size.Width - icon.Width) / 2;
            int y = (this.Size.Height - icon.Height) / 2;
            Rectangle rect = new Rectangle(this.Location.X + x, this.Location.Y + y, icon.Width, icon.Height);
            ImageAttributes attr = new ImageAttributes();

            // In the combined modes the icon is faded: the colour of its top-left pixel is
            // remapped to fully transparent, and gamma 0.5 is applied.
            if (this.DetailLevel != FlowchartDetail.IconOnly)
            {
                ColorMap[] colorMap = new ColorMap[1];
                colorMap[0] = new ColorMap();
                colorMap[0].OldColor = icon.GetPixel(0, 0);
                colorMap[0].NewColor = Color.FromArgb(0, 0, 0, 0);
                attr.SetRemapTable(colorMap);
                attr.SetGamma(0.5f); // greyed out image
            }

            // draw icon
            g.DrawImage(icon, rect, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, attr);
            // For IconOnly this leaves textRect as the icon area. In the combined modes
            // DrawBlockName runs afterwards and replaces it when the name is not empty.
            this.textRect = rect;
            icon.Dispose();
            icon = null;
        }
    }
}
