/*
 * Draws and hit-tests a diamond-shaped decision element with one input and two outputs. The branch
 * output is vertical, labelled True and laid out East; the continue output is horizontal, labelled
 * False and laid out South. Contacts are stored in a fixed order (input, branch, continue), and
 * the contact properties read them back by index. Draw paints the outline, block number and label,
 * then the icon and/or text that DetailLevel asks for, and last the symbols; the label is placed
 * from the rectangle the block-number step leaves behind. RepositionContacts moves the contacts to
 * the diamond's edges for the current flow direction.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Represents a Flowchart element that performs a branch operation.
    /// </summary>
    /// <remarks>
    /// This type of element corresponds to the CJ2 'Branch' instruction (FB556).
    /// </remarks>
    public class BranchElement : FlowchartElement
    {
        /// <summary>
        /// Area of the icon or inner text drawn most recently. It is reset at the start of each
        /// Draw and set by whichever of DrawIcon and DrawInnerText runs last.
        /// </summary>
        private Rectangle textRect;
        /// <summary>
        /// Symbols snapshot taken at the start of Draw and used by the parameterless DrawSymbols.
        /// </summary>
        private ICollection<Bitmap> symbols;

        /// <summary>
        /// Initialises a new instance of the <see cref="BranchElement"/> class.
        /// </summary>
        public BranchElement()
        {
            // Contacts are added in index order 0, 1, 2, and the InputContact, BranchContact and
            // ContinueContact properties rely on that order.
            FlowchartContact inputContact = new FlowchartContact();
            inputContact.Initialise(FunctionIOType.Input, ContactOrientation.Horizontal, this);
            Contacts.Add(inputContact);

            // The True path is not the continuing output and is laid out East.
            FlowchartContact branchContact = new FlowchartContact();
            branchContact.Initialise(FunctionIOType.Output, ContactOrientation.Vertical, this);
            branchContact.LayoutHint = ContactLayoutHint.East;
            branchContact.IsContinuingOutput = false;
            branchContact.Label = StringResources.FlowChartEditor_True;
            Contacts.Add(branchContact);

            // The False path is the continuing output and is laid out South.
            FlowchartContact continueContact = new FlowchartContact();
            continueContact.Initialise(FunctionIOType.Output, ContactOrientation.Horizontal, this);
            continueContact.LayoutHint = ContactLayoutHint.South;
            continueContact.IsContinuingOutput = true;
            continueContact.Label = StringResources.FlowChartEditor_False;
            Contacts.Add(continueContact);
        }

        /// <summary>
        /// Copy constructor used when copying a <see cref="BranchElement"/> object via XML.
        /// </summary>
        /// <param name="other">The <see cref="BranchElement"/> object to copy.</param>
        public BranchElement(BranchElement other)
            : base(other)
        {
        }

        #region FlowchartElement Overrides

        /// <inheritdoc />
        public override FlowchartContact InputContact
        {
            get { return GetContactByIndex(0); }
        }

        /// <inheritdoc />
        public override FlowchartContact BranchContact
        {
            get { return GetContactByIndex(1); }
        }

        /// <inheritdoc />
        public override FlowchartContact ContinueContact
        {
            get { return GetContactByIndex(2); }
        }

        /// <inheritdoc />
        public override void Draw(Graphics g)
        {
            // Captured before drawing, so every symbol step in this call uses the same collection.
            symbols = Symbols;
            textRect = Rectangle.Empty;
            // The block number must be drawn before the label, because DrawLabel places itself
            // from the BlockNumberRect that DrawBlockNumber sets.
            DrawOutline(g);
            DrawBlockNumber(g);
            DrawLabel(g);

            // NoDetail, and any value not listed, draws neither icon nor inner text. When both are
            // drawn, the text goes over the icon.
            switch (DetailLevel)
            {
                case FlowchartDetail.IconOnly:
                    DrawIcon(g);
                    break;
                case FlowchartDetail.TextOnly:
                    DrawInnerText(g);
                    break;
                case FlowchartDetail.IconAndText:
                case FlowchartDetail.All:
                    DrawIcon(g);
                    DrawInnerText(g);
                    break;
            }

            DrawSymbols(g);
        }

        /// <inheritdoc />
        public override void RepositionContacts()
        {
            FlowchartContact inputContact = InputContact;
            FlowchartContact branchContact = BranchContact;
            FlowchartContact continueContact = ContinueContact;

            // If any of the three contacts is missing, nothing is moved.
            if ((inputContact != null) && (branchContact != null) && (continueContact != null))
            {
                // Example with location (100,50) and size 160×80. LeftToRight puts the input at
                // (113,86), continue at (240,86) on the right and branch at (176,120) at the
                // bottom. TopToBottom puts the input at (176,53) at the top, continue at (176,120)
                // at the bottom and branch at (240,87) on the right.
                switch (DiagramFlow)
                {
                    case FlowchartDirection.LeftToRight:
                        int yPosition1 = location.Y + ((Size.Height - 6) / 2) - 1;
                        int xPosition2 = location.X + ((Size.Width - 8) / 2);

                        inputContact.Location = new Point(location.X + 20 - 8 + 1, yPosition1);
                        continueContact.Location = new Point(location.X + Size.Width - 20, yPosition1);
                        branchContact.Location = new Point(xPosition2, location.Y + Size.Height - 10);
                        break;

                    case FlowchartDirection.TopToBottom:
                        int xPosition1 = location.X + ((Size.Width - 8) / 2);
                        int yPosition2 = location.Y + ((Size.Height - 6) / 2);

                        inputContact.Location = new Point(xPosition1, location.Y + 10 - 6 - 1);
                        continueContact.Location = new Point(xPosition1, location.Y + Size.Height - 10);
                        branchContact.Location = new Point(location.X + Size.Width - 20, yPosition2);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the symbols denoting the position of external blocks (if any) to which
        /// this block may connect via Data passed by Reference.
        /// </summary>
        /// <param name="graphics">
        /// The <see cref="Graphics"/> instance used to draw the block.
        /// </param>
        protected void DrawSymbols(Graphics graphics)
        {
            DrawSymbols(graphics, symbols);
        }

        #endregion

        #region DiagramElement Overrides

        /// <inheritdoc />
        protected override Size CalcSize()
        {
            // The extra 60×40 leaves room around the diamond, which DrawOutline insets by 20
            // pixels on each side horizontally and 10 vertically.
            Size size = base.CalcSize();
            size.Width += 60;
            size.Height += 40;
            return size;
        }

        /// <inheritdoc />
        protected override void DrawBlockNumber(Graphics graphics)
        {
            int blockNumber = BlockNumber;
            int fixedBlockNumber = FixedBlockNumber;

            // With no block number and no positive fixed number, the rectangle is emptied, which
            // tells DrawLabel to find its own position.
            if ((blockNumber == -1) && (fixedBlockNumber <= 0))
            {
                BlockNumberRect = Rectangle.Empty;
            }
            else
            {
                string text = BlockNumberText();
                Font font = Font;
                Size size = graphics.MeasureString(text, font).ToSize();
                font.Dispose();
                font = null;

                // By default the number sits a quarter of the way across, with its bottom edge on
                // the quarter-height line, in the upper-left area of the element.
                int xPosition = Location.X + (Size.Width / 4);
                int yPosition = Location.Y + (Size.Height / 4) - size.Height;

                // With a label, the number moves to the left inset at X+20 so the label can follow
                // right after it.
                if (HasLabel)
                {
                    xPosition = Location.X + 20;
                }

                BlockNumberRect = new Rectangle(xPosition, yPosition, size.Width, size.Height);
                DrawBlockNumber(graphics, text);
            }
        }

        /// <inheritdoc />
        protected override void DrawLabel(Graphics graphics)
        {
            if (HasLabel)
            {
                Rectangle labelBounds;
                Rectangle blockNumberRect = BlockNumberRect;

                // Without a block number, the label takes the number's place at X+20 on the same
                // quarter-height line and is one font height tall.
                if (blockNumberRect.IsEmpty)
                {
                    Font font = Font;
                    int height = font.Height;
                    font.Dispose();
                    font = null;

                    int xPosition = Location.X + 20;
                    int yPosition = Location.Y + (Size.Height / 4) - height;

                    // The label width is a third of the element width minus the 20-pixel inset,
                    // for example 33 pixels when the width is 160.
                    labelBounds = new Rectangle(
                        xPosition,
                        yPosition,
                        (Size.Width / 3) - 20,
                        height
                    );
                }
                else
                {
                    // Here the label starts where the block number ends and shares its row, and
                    // its width shrinks by the number's width: a 12-pixel number on a 160-wide
                    // element leaves 21 pixels.
                    labelBounds = new Rectangle(
                        BlockNumberRect.Left + BlockNumberRect.Width,
                        BlockNumberRect.Top,
                        ((Size.Width / 3) - 20) - BlockNumberRect.Width,
                        BlockNumberRect.Height
                    );
                }

                DrawLabel(graphics, labelBounds);
            }
        }

        /// <inheritdoc />
        protected override void DrawSymbols(Graphics graphics, ICollection<Bitmap> symbols)
        {
            // Symbols start three quarters of the way across, resting on the quarter-height line.
            int xPosition = Location.X + ((Size.Width * 3) / 4);
            int yPosition = Location.Y + (Size.Height / 4);
            int width = 0;
            int height = 0;

            // Each symbol adds its width plus a 5-pixel gap, and the row height is that of the
            // tallest symbol.
            foreach (Bitmap symbol in symbols)
            {
                width += symbol.Width + 5;

                if (symbol.Height > height)
                {
                    height = symbol.Height;
                }
            }

            // Rows 25 pixels or wider are right-aligned 5 pixels from the edge. Two 16-pixel
            // symbols give a width of 42, so on a 160-wide element X moves from +120 to +113. An
            // empty collection leaves X at +120 with zero height.
            if (width >= 25)
            {
                xPosition = Location.X + Size.Width - width - 5;
            }

            // Lifts the row by its height so its bottom edge, not its top, sits on the
            // quarter-height line.
            yPosition -= height;
            DrawSymbols(graphics, xPosition, yPosition, symbols);
        }

        /// <inheritdoc />
        protected override bool PointBelongsToInnerArea(Point point)
        {
            // Hit-testing uses the same diamond vertices as DrawOutline, so points in the corners
            // of the bounding rectangle fall outside.
            using (GraphicsPath path = new GraphicsPath())
            {
                Point[] points = new Point[4];
                int x = Location.X + 20;
                int y = Location.Y + 10;
                int outerWidth = Size.Width - 40;
                int outerHeight = Size.Height - 20;

                points[0] = new Point(x + (outerWidth / 2), y);
                points[1] = new Point(x + outerWidth - 1, y + (outerHeight / 2));
                points[2] = new Point(x + (outerWidth / 2), y + outerHeight - 1);
                points[3] = new Point(x, y + (outerHeight / 2));

                path.AddPolygon(points);

                return path.IsVisible(point);
            }
        }

        #endregion

        #region Private Methods

        private void DrawOutline(Graphics g)
        {
            // The vertices are the top, right, bottom and left midpoints of the inset rectangle;
            // the -1 keeps the right and bottom vertices on the last pixel inside it.
            Point[] points = new Point[4];
            int x = Location.X + 20;
            int y = Location.Y + 10;
            int outerWidth = Size.Width - 40;
            int outerHeight = Size.Height - 20;

            points[0] = new Point(x + (outerWidth / 2), y);
            points[1] = new Point(x + outerWidth - 1, y + (outerHeight / 2));
            points[2] = new Point(x + (outerWidth / 2), y + outerHeight - 1);
            points[3] = new Point(x, y + (outerHeight / 2));

            foreach (Point point in points)
            {
                point.Offset(Location.X, Location.Y);
            }

            // The fill colour comes from GetExecutionBackgroundColour, and the fill is painted
            // first so the border goes over it. Round joins soften the diamond's corners.
            using (Brush brush = new SolidBrush(GetExecutionBackgroundColour()))
            using (Pen pen = new Pen(ForeColor, BorderWidth))
            {
                pen.LineJoin = LineJoin.Round;
                pen.MiterLimit = 100.0F;

                g.FillPolygon(brush, points);
                g.DrawPolygon(pen, points);
            }
        }

        private void DrawInnerText(Graphics g)
        {
            // The element's ToString text is centred in the full element bounds; for example,
            // 60×14 text in a 160×80 element starts at offset (50,33).
            string text = ToString();
            Font font = Font;
            Size textSize = g.MeasureString(text, font).ToSize();
            int x = Location.X + ((Size.Width - textSize.Width) / 2);
            int y = Location.Y + ((Size.Height - textSize.Height) / 2);

            textRect = new Rectangle(x, y, textSize.Width, textSize.Height);

            using (Brush brush = new SolidBrush(foreColor))
            {
                FlowchartElement.DrawText(g, font, brush, StringAlignment.Center, textRect, text);
            }

            font.Dispose();
            font = null;
        }

        private void DrawIcon(Graphics g)
        {
            // Draw does not reach here with NoDetail, but the check keeps any direct call from
            // drawing.
            if (DetailLevel == FlowchartDetail.NoDetail)
            {
                return;
            }

            Bitmap image = Icon;

            if (image == null)
            {
                return;
            }

            // The icon is centred within the element bounds.
            int x = (Size.Width - image.Width) / 2;
            int y = (Size.Height - image.Height) / 2;

            Rectangle destRect = new Rectangle(
                Location.X + x,
                Location.Y + y,
                image.Width,
                image.Height
            );

            ImageAttributes attributes = new ImageAttributes();

            // When text is drawn too, the colour of the top-left pixel is treated as background
            // and mapped to fully transparent, and a gamma of 0.5 is applied to the rest of the
            // image.
            if (DetailLevel != FlowchartDetail.IconOnly)
            {
                ColorMap[] maps = new ColorMap[1];
                maps[0] = new ColorMap();
                maps[0].OldColor = image.GetPixel(0, 0);
                maps[0].NewColor = Color.FromArgb(0, 0, 0, 0);
                attributes.SetRemapTable(maps);
                attributes.SetGamma(0.5F);
            }

            g.DrawImage(
                image,
                destRect,
                0,
                0,
                image.Width,
                image.Height,
                GraphicsUnit.Pixel,
                attributes
            );

            // Records the icon area; if DrawInnerText runs next, it replaces this.
            textRect = destRect;
            image.Dispose();
            image = null;
        }

        #endregion
    }
}
