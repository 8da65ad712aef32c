namespace Omron.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// <para>Title : Omron.Controls.LEDControl</para>
    /// <para>Description : A round LED drawn in OnColor or OffColor by State, in the Disabled colours
    /// when the control is disabled, and cycling through FlashColors while Flash is set.</para>
    /// </summary>
    public class LEDControl : Control
    {
        /// <summary>Steps the flash sequence.</summary>
        private readonly Timer flashTimer = new Timer();

        private Color onColor = Color.Red;
        private Color offColor = SystemColors.ControlDark;
        private Color disabledOnColor = SystemColors.ControlLight;
        private Color disabledOffColor = SystemColors.ControlDark;
        private bool state;
        private bool flash;
        private string flashIntervals = "250";
        private string flashColors = string.Empty;

        /// <summary>Position in the flash sequence.</summary>
        private int flashStep;

        /// <summary>
        /// Title: Omron.Controls.LEDControl
        /// Description :<c> Omron.Controls.LEDControl</c> Default Constructor
        /// </summary>
        public LEDControl()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                          | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.flashTimer.Tick += new EventHandler(this.FlashTimer_Tick);
        }

        /// <summary>Gets or sets the colour of the LED when State is true.</summary>
        [Category("Appearance")]
        public Color OnColor
        {
            get { return this.onColor; }
            set { this.onColor = value; this.Invalidate(); }
        }

        /// <summary>Gets or sets the colour of the LED when State is false.</summary>
        [Category("Appearance")]
        public Color OffColor
        {
            get { return this.offColor; }
            set { this.offColor = value; this.Invalidate(); }
        }

        /// <summary>Gets or sets the colour of the LED when disabled and State is true.</summary>
        [Category("Appearance")]
        public Color DisabledOnColor
        {
            get { return this.disabledOnColor; }
            set { this.disabledOnColor = value; this.Invalidate(); }
        }

        /// <summary>Gets or sets the colour of the LED when disabled and State is false.</summary>
        [Category("Appearance")]
        public Color DisabledOffColor
        {
            get { return this.disabledOffColor; }
            set { this.disabledOffColor = value; this.Invalidate(); }
        }

        /// <summary>Gets or sets a value indicating whether the LED is on.</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool State
        {
            get { return this.state; }
            set { this.state = value; this.Invalidate(); }
        }

        /// <summary>Gets or sets a value indicating whether the LED flashes through FlashColors.</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Flash
        {
            get
            {
                return this.flash;
            }

            set
            {
                this.flash = value;
                this.flashStep = 0;
                this.flashTimer.Interval = this.GetInterval(0);
                this.flashTimer.Enabled = value;
                this.Invalidate();
            }
        }

        /// <summary>Gets or sets the comma separated times (ms) each flash colour is shown; the last one repeats.</summary>
        [DefaultValue("250")]
        [Category("Appearance")]
        public string FlashIntervals
        {
            get { return this.flashIntervals; }
            set { this.flashIntervals = value ?? string.Empty; }
        }

        /// <summary>Gets or sets the comma separated colour names to flash through; empty flashes OnColor and OffColor.</summary>
        [DefaultValue("")]
        [Category("Appearance")]
        public string FlashColors
        {
            get { return this.flashColors; }
            set { this.flashColors = value ?? string.Empty; }
        }

        /// <summary>Stops the flash timer.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.flashTimer.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>Repaints in the disabled colours.</summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        /// <summary>Draws the LED as a filled circle with a dark rim.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bounds = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (SolidBrush brush = new SolidBrush(this.CurrentColor()))
            {
                e.Graphics.FillEllipse(brush, bounds);
            }

            e.Graphics.DrawEllipse(SystemPens.ControlDarkDark, bounds);
        }

        /// <summary>The colour shown now, from Enabled, Flash and State.</summary>
        private Color CurrentColor()
        {
            if (!this.Enabled)
            {
                return this.state ? this.disabledOnColor : this.disabledOffColor;
            }

            if (this.flash)
            {
                Color[] colors = this.GetFlashColors();
                return colors[this.flashStep % colors.Length];
            }

            return this.state ? this.onColor : this.offColor;
        }

        /// <summary>The flash colours from FlashColors, or OnColor and OffColor.</summary>
        private Color[] GetFlashColors()
        {
            string[] names = this.flashColors.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
            {
                return new Color[] { this.onColor, this.offColor };
            }

            Color[] colors = new Color[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                colors[i] = ColorTranslator.FromHtml(names[i].Trim());
            }

            return colors;
        }

        /// <summary>The interval of a flash step; the last given interval repeats.</summary>
        private int GetInterval(int step)
        {
            string[] parts = this.flashIntervals.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            int interval;
            if (parts.Length == 0 || !int.TryParse(parts[Math.Min(step, parts.Length - 1)].Trim(), out interval) || interval <= 0)
            {
                interval = 250;
            }

            return interval;
        }

        /// <summary>Moves to the next flash colour.</summary>
        private void FlashTimer_Tick(object sender, EventArgs e)
        {
            this.flashStep = (this.flashStep + 1) % this.GetFlashColors().Length;
            this.flashTimer.Interval = this.GetInterval(this.flashStep);
            this.Invalidate();
        }
    }
}
