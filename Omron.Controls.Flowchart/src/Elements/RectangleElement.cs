using System.Diagnostics;
using System.Drawing;
using DB = System.Drawing.Drawing2D;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Controls.Flowchart.Elements
{
    #region class RectangleElement
    /// <summary>
    /// An element that has a rectangular outline.
    /// </summary>
    /// <remarks>
    /// A rectangular element will usually have an associated icon that specifically identifies
    /// the function of the element.
    /// </remarks>
    public class RectangleElement : FlowchartElement
    {
        #region data

        /// <summary>
        /// The offset to use when drawing an argument string.
        /// </summary>
        private const int ArgOffsetX = 5;

        /// <summary>
        /// A rectangle defining the bounds of the icon.
        /// </summary>
        private Rectangle iconRect;

        #endregion

        #region ctors

        /// <summary>
        /// Constructs a RectangleElement.
        /// </summary>
        /// <remarks>
        /// Creates a diagram element that has a rectangular outline. The type of block is set to the
        /// type of this derived object.
        /// </remarks>
        protected RectangleElement()
        {
        }

        /// <summary>
        /// Constructs a RectangleElement as a copy of another.
        /// </summary>
        /// <param name="other">The RectangleElement to copy from.</param>
        protected RectangleElement(RectangleElement other)
            : base((FlowchartElement)other)
        {
        }
        #endregion

        #region methods

        #region Drawing

        /// <summary>
        /// Draws the component parts of RectangleElement on the graphics context
        /// specified. 
        /// </summary>
        /// <param name="g">
        /// The Graphics object to use for drawing.
        /// </param>
        public override void Draw(Graphics g)
        {
            // Draw the component parts of a rectangular block.
            DrawOutline(g);
            // The order sets the z-order: the outline is filled first so every later part draws on
            // top of it.
            DrawBlockNumber(g);
            DrawSymbols(g, Symbols);
            DrawLabel(g);
            // DrawIcon must come before DrawInnerText, because the text's y position is taken from
            // iconRect, which DrawIcon sets.
            DrawIcon(g);
            DrawInnerText(g);
            DrawArguments(g);
        }

        #endregion

        #region helpers

        /// <summary>
        /// Sizes the element appropriately to the content, based on the current
        /// detail level.
        /// </summary>
        /// <returns>
        /// The new size of the element in a Size structure.
        /// </returns>
        protected override Size CalcSize()
        {
            // Only the width from the base is kept; the height is rebuilt below from the detail
            // level.
            Size newSize = base.CalcSize();

            // Making the rectangle a little flat, in the sense we normally make the width
            // bigger.
            newSize.Width += 60;

            // New height is based on the detail we want to show.
            int height = 30;
            int fontHeight = GetFontHeight();
            int iconHeight = GetIconHeight();
            switch (DetailLevel)
            {
                case FlowchartDetail.TextOnly:
                    // We show the inner text.
                    height += fontHeight;
                    break;
                case FlowchartDetail.IconOnly:
                    // We show the icon.
                    height += iconHeight;
                    break;
                case FlowchartDetail.IconAndText:
                    // We show the icon and inner text.
                    height += fontHeight + iconHeight + 5;
                    break;
                case FlowchartDetail.All:
                    // We show the icon, inner text and arguments.
                    int showCount = 0;
                    foreach (ICABlockArgument arg in Block.Arguments)
                    {
                        // An argument with no descriptor is counted here, but DrawArguments skips
                        // it, so it still gets a line of height.
                        if (arg.Descriptor == null || arg.Descriptor.Visible)
                        {
                            showCount++;
                        }
                    }
                    // With a 13-pixel font, a 32-pixel icon and 2 visible arguments: 30 + 32 + 13
                    // + 5 + (5 + 26) = 111.
                    height += iconHeight + fontHeight + 5;
                    if (showCount > 0)
                    {
                        // if we show any arguments. Then add some padding and the line heights.
                        height += (5 + (showCount * fontHeight));
                    }
                    break;
                default:
                    // Flags an unknown detail level in debug builds; release builds fall back to
                    // an icon-only height.
                    Debug.Assert(false);
                    height += iconHeight;
                    break;
            }
            newSize.Height = height;

            return newSize;
        }

        /// <summary>
        /// Gets the height of the element's icon.
        /// </summary>
        /// <returns>
        /// The height of the element's icon.
        /// </returns>
        private int GetIconHeight()
        {
            int iconHeight;
            // Icon is disposed after reading its height, so each call takes a new bitmap from the
            // property.
            using (Bitmap icon = Icon)
            {
                iconHeight = icon == null ? 0 : icon.Height;
            }

            return iconHeight;
        }

        /// <summary>
        /// Gets the height of the font used in this element.
        /// </summary>
        /// <returns>
        /// The height of the element's font.
        /// </returns>
        private int GetFontHeight()
        {
            int fontHeight;
            using (Font eFont = Font)
            {
                // Uses a fallback height of 0x20 when there is no font, so the size still includes
                // room for text.
                fontHeight = eFont == null ? 0x20 : eFont.Height;
            }

            return fontHeight;
        }

        /// <summary>
        /// Draws the rectangle, which is the element's boundary.
        /// </summary>
        /// <param name="g">
        /// The graphics context to use for drawing.
        /// </param>
        private void DrawOutline(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Size.Width, Size.Height);
            {
                r.Offset(Location.X, Location.Y);
                // Shrinks the box by 20 on each side and 10 on top and bottom, which leaves a
                // margin inside the element's size.
                r.Inflate(-20, -10);

                // Need a graphics context for the drawing.
                using (Brush b = new SolidBrush(GetExecutionBackgroundColour()))
                using (Pen p = new Pen(ForeColor, BorderWidth))
                {
                    p.LineJoin = DB.LineJoin.Round;
                    p.MiterLimit = 100f;

                    g.FillRectangle(b, r);
                    g.DrawRectangle(p, r);
                }
            }
        }

        /// <summary>
        /// Draws the element's icon.
        /// </summary>
        /// <param name="g">
        /// The graphics context to use for drawing.
        /// </param>
        private void DrawIcon(Graphics g)
        {
            // Don't draw the icon if we have nothing to draw it on, or the config is not 
            // expecting to draw an icon.
            if (DetailLevel == FlowchartDetail.TextOnly)
            {
                return;
            }

            Bitmap icon = Icon;

            if (icon == null)
            {
                return;
            }

            // Want the icon horizontally centred.
            int deltaX = (Size.Width - icon.Width) / 2;
            iconRect = new Rectangle(
                x: Location.X + deltaX,
                y: ContentStartY,
                width: icon.Width,
                height: icon.Height);
            g.DrawImage(icon, iconRect);

            // The bitmap is disposed after drawing, as in GetIconHeight, so Icon is taken to
            // return a new instance on each get.
            icon.Dispose();
        }

        /// <summary>
        /// Draws the element's inner text.
        /// </summary>
        /// <param name="g">
        /// The graphics context to use for drawing.
        /// </param>
        private void DrawInnerText(Graphics g)
        {
            FlowchartDetail flowchartDetail = DetailLevel;
            string innerText = InnerText;

            // If we don't have anything non-trivial to draw, just leave.
            if (innerText == null || innerText.Length == 0
                || flowchartDetail == FlowchartDetail.IconOnly)
            {
                return;
            }

            // Calculate the size of the string.
            Font font = Font;
            Size textSize = g.MeasureString(innerText, font).ToSize();
            font.Dispose();

            // Horizontally align the text in the block.
            int x = Location.X + ((Size.Width - textSize.Width) / 2);

            int y;
            if (flowchartDetail == FlowchartDetail.IconAndText || flowchartDetail == FlowchartDetail.All)
            {
                // When DrawIcon returned early, iconRect keeps its value from an earlier draw, or
                // stays empty.
                y = iconRect.Y + iconRect.Height + 5;
            }
            else
            {
                y = ContentStartY;
            }

            Rectangle textRect = new Rectangle(
                x: x,
                y: y,
                width: textSize.Width,
                height: textSize.Height);
            DrawText(g, textRect, innerText);
        }

        /// <summary>
        /// Draws the element's arguments (if any).
        /// </summary>
        /// <param name="g">
        /// The graphics context to use for drawing.
        /// </param>
        private void DrawArguments(Graphics g)
        {
            if (DetailLevel != FlowchartDetail.All)
            {
                return;
            }

            // Start at the left.
            int x = ContentStartX + 5;

            int y = ContentStartY;
            int fontHeight = GetFontHeight();
            int iconHeight = GetIconHeight();

            // The width we can use.
            int labelWidth = Size.Width - 50;

            // Go down to where we want to start the args.
            y += iconHeight + fontHeight + 10;

            // Get the font to use.
            Font font = Font;

            // Draw each visible argument.
            foreach (ICABlockArgument arg in Block.Arguments)
            {
                ICABlockArgumentDescriptor descriptor = arg.Descriptor;
                if (descriptor != null && descriptor.Visible)
                {
                    // Determine the string arg + value.
                    string argumentString = descriptor.ShortDescription
                        + " : "
                        + GetArgumentText(arg);

                    // Determine its length in the current context.
                    Size size = g.MeasureString(argumentString, font).ToSize();

                    // If we're too long.
                    if (size.Width > labelWidth && argumentString.Length >= 4)
                    {
                        // The string is cut by at least 4 characters, and one more on each pass,
                        // with an ellipsis added until it fits or ADJUST reaches the string
                        // length.
                        int ADJUST = 3;
                        string tmpString;
                        do
                        {
                            ADJUST++;
                            // Only strings of 4 or more characters get here, and the loop stops
                            // once ADJUST reaches the length, so the substring length never goes
                            // below 0.
                            tmpString = argumentString.Substring(0, argumentString.Length - ADJUST);
                            tmpString += StringResources.FlowChartEditor_DotDotDot;
                            size = g.MeasureString(tmpString, font).ToSize();
                        } while (size.Width > labelWidth && ADJUST < argumentString.Length);
                        argumentString = tmpString;
                    }

                    // Work out where to place it.
                    Rectangle textBounds = new Rectangle(
                        x: x,
                        y: y,
                        width: size.Width,
                        height: size.Height);
                    DrawText(g, textBounds, argumentString);

                    // Adjust y for the next pass.
                    y += fontHeight;
                }
            }

            font.Dispose();
        }

        #endregion

        #endregion
    }
    #endregion
}
