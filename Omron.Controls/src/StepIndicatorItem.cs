/*
 * Models one step of a step indicator, whose state picks its colors, border and clickability. The
 * caller sets Location, Size and Font, then calls Draw to paint the item and HitTest to map a
 * point to it. A new item starts as Unconfigured, because that is the first enum member.
 * Unconfigured items draw but never report a hit.
 */
using System;
using System.Drawing;

namespace Omron.Controls
{
    public enum StepIndicatorState
    {
        Unconfigured,
        Configured,
        Configuring,
        Changeable
    }

    public class StepIndicatorItem
    {
        private String text;
        private StepIndicatorState state;
        private int id;
        private Size size;
        private Font font;
        /// <summary>
        /// A public field placed by the owner. Draw and HitTest both measure from it.
        /// </summary>
        public Point Location;

        public StepIndicatorItem(int id, String text)
        {
            this.Text = text;
            this.Id = id;
        }

        public StepIndicatorItem()
        {
        }
        
        public Font Font
        {
            get { return font; }
            set { this.font = value; }
        }

        public Size Size
        {
            get { return size; }
            set { this.size = value; }
        }

        public int Id
        {
            get { return id; }
            set { this.id = value; }
        }

        public String Text
        {
            get { return text; }
            set { this.text = value; }
        }

        public StepIndicatorState State
        {
            get { return state; }
            set { this.state = value; }
        }

        public void Draw(Graphics g)
        {
            // The rectangle is one pixel taller than Size, so the drawn area reaches one row past
            // the hit area.
            Brush bgBrush = new SolidBrush(CalcuateBackColor());
            Rectangle rect = new Rectangle(Location, new Size(Size.Width, Size.Height + 1));
            g.FillRectangle(bgBrush, rect);

            var format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            Rectangle r = new Rectangle(rect.Location, rect.Size);
            // Font must be set before Draw, since Font.Size is read here. The subtraction is
            // truncated before the integer halving, so with height 21 and a 9-point font the
            // offset is 12/2 = 6.
            r.Y += (int)(r.Height - Font.Size) / 2; //Adjust the padding
            g.DrawString(Text, Font, new SolidBrush(CalcuateTextColor()), r, format);

            // Only the Configuring step gets a black outline, which marks it as the current step.
            if (state == StepIndicatorState.Configuring)
            {
                g.DrawRectangle(new Pen(Color.Black, 1), rect);
            }
            bgBrush.Dispose();
        }

        public bool HitTest(Point pt)
        {
            bool retvalue = false;
            if (state != StepIndicatorState.Unconfigured)
            {
                // Uses Size without the extra row, and Contains excludes the right and bottom
                // edges.
                Rectangle rect = new Rectangle(Location, Size);
                retvalue = rect.Contains(pt);
            }
            return retvalue;
        }
     
        private Color CalcuateBackColor()
        {
            // Gray is the fallback for a state value with no case.
            var result = Color.Gray;
            switch (state)
            {
                // Colors are Changeable gray on white text, Configured and Configuring white, and
                // Unconfigured dark gray.
                case StepIndicatorState.Changeable:
                    result = Color.Gray;
                    break;
                case StepIndicatorState.Configured:
                    result = Color.White;
                    break;
                case StepIndicatorState.Unconfigured:
                    result = Color.DarkGray;
                    break;
                case StepIndicatorState.Configuring:
                    result = Color.White;
                    break;
            }
            return result;
        }

        private Color CalcuateTextColor()
        {
            var result = Color.Gray;
            switch (state)
            {
                case StepIndicatorState.Changeable:
                    result = Color.White;
                    break;
                case StepIndicatorState.Configured:
                    result = Color.Black;
                    break;
                case StepIndicatorState.Unconfigured:
                    result = Color.White;
                    break;
                case StepIndicatorState.Configuring:
                    // The Configuring step is the only one with blue text.
                    result = Color.Blue;
                    break;
            }
            return result;
        }
    }
}
