namespace Omron.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// <para>Title : Omron.Controls.LedLabel</para>
    /// <para>Description : <c>Omron.Controls.LedLabel</c> is a label with a LED attached to it. The LED
    /// and the Label have properties relating to them.</para>
    /// </summary>
    public class LedLabel : UserControl
    {        
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>This controls the Label.</summary>
        private System.Windows.Forms.Label label1;

        /// <summary>Holds the LED Control</summary>
        private Panel panel2;
        /// <summary>Holds the Label</summary>
        private Panel panel1;

        /// <summary>The LED shown beside the Label</summary>
        private LEDControl ledControl1;

        /// <summary>Offset for the LED Height and the panel the LED is contained in</summary>
        private const int ledHeightOffset = 6;

        /// <summary>The Width Offset for the LED</summary>
        private const int ledWidthOffset = 4;
        /// <summary>
        /// Title: Omron.Controls.LedLabel
        /// Description :<c> Omron.Controls.LedLabel</c> Default Constructor
        /// </summary>
        public LedLabel()
        {
            this.InitializeComponent();
            // The designer sets the text to "label1", so a new control shows "Ledlabel1" until
            // Label is set.
            this.label1.Text = "Led" + this.label1.Text;
            // Without this handler, the LED and label would not follow the control's Enabled
            // state.
            this.EnabledChanged += new EventHandler(this.LedLabel_EnabledChanged);
        }

        /// <summary>Gets or sets the colour that the LED will be set to when State is set to true.</summary>
        [Description("The colour of the LED when the State property is set to True.")]
        [Category("Appearance")]
        public Color OnColor
        {
            get
            {
                // All LED colours, State and flash settings are held only by the LED control; this
                // control keeps no copy of them.
                return this.ledControl1.OnColor;
            }

            set
            {
                this.ledControl1.OnColor = value;
            }
        }

        /// <summary>Gets or sets the colour that the LED will be set to when State is set to false.</summary>
        [Category("Appearance")]
        [Description("The colour of the LED when the State property is set to False.")]
        public Color OffColor
        {
            get
            {
                return this.ledControl1.OffColor;
            }

            set
            {
                this.ledControl1.OffColor = value;
            }
        }

        /// <summary>Gets or sets the colour that the LED will be set to when the control is Disabled, and State is on.</summary>
        [Description("The colour of the LED when the control is disabled, and the State = true.")]
        [Category("Appearance")]
        public Color DisabledOnColor
        {
            get
            {
                return this.ledControl1.DisabledOnColor;
            }

            set
            {
                this.ledControl1.DisabledOnColor = value;
            }
        }

        /// <summary>Gets or sets the colour that the LED will be set to when the control is Disabled, and State is off.</summary>
        [Category("Appearance")]
        [Description("The colour of the LED when the control is disabled, and the State = false.")]
        public Color DisabledOffColor
        {
            get
            {
                return this.ledControl1.DisabledOffColor;
            }

            set
            {
                this.ledControl1.DisabledOffColor = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether FixedLedSize</summary>
        [Description("If True, the Led does not resize with the control, but the label does.")]
        [DefaultValue(true)]
        [Category("Appearance")]
        public bool FixedLedSize
        {
            get
            {
                return this.fixedLedSize;
            }

            set
            {
                // Setting this does not resize anything now; it takes effect at the next load or
                // resize.
                this.fixedLedSize = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether State</summary>
        [Description("When State = True, the LED Colour is set to the OnColor. "
                     + "When State = False, the LED colour is set to the OffColor.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool State
        {
            get
            {
                return this.ledControl1.State;
            }

            set
            {
                this.ledControl1.State = value;
                // Only State repaints this control; the other LED settings rely on the LED control
                // to redraw itself.
                this.Invalidate();
            }
        }

        /// <summary>Gets or sets a value indicating whether the LED flashes between two colors.</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Flash
        {
            get
            {
                return this.ledControl1.Flash;
            }

            set
            {
                this.ledControl1.Flash = value;
            }
        }

        /// <summary>Gets or sets a description indicating when the LED should flash between the two colors</summary>
        [DefaultValue("250")]
        [Category("Appearance")]
        public string FlashIntervals
        {
            get
            {
                return this.ledControl1.FlashIntervals;
            }

            set
            {
                this.ledControl1.FlashIntervals = value;
            }
        }

        /// <summary>Gets or sets the colors to flash between</summary>
        [Category("Appearance")]
        [DefaultValue("")]
        public string FlashColors
        {
            get
            {
                return this.ledControl1.FlashColors;
            }

            set
            {
                this.ledControl1.FlashColors = value;
            }
        }

        /// <summary>Gets or sets Label</summary>
        [Category("Appearance")]
        public string Label
        {
            get
            {
                return this.label1.Text;
            }

            set
            {
                this.label1.Text = value;
            }
        }

        /// <summary>
        /// Title       : OnLoad
        /// <para>Description : Called when the control Loads. Calls the SizeControls Function</para>
        /// <para>Argument :  e.g. <code>Value Name | Type | I/O | Description
        /// e               | EventArgs | I | EventArgs</code></para>
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sizing at load applies FixedLedSize and the square rule even if the control is never
            // resized.
            this.SizeControls();
        }

        /// <summary>
        /// Title       : OnResize
        /// <para>Description : Called when the control Resizes. Calls the SizeControls Function</para>
        /// <para>Argument :  e.g. <code>Value Name | Type | I/O | Description
        /// e               | EventArgs | I | EventArgs</code></para>
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Sizing runs after base.OnResize has laid out the docked panels, so the LED takes
            // the new panel height.
            base.OnResize(e);
            this.SizeControls();
        }

        /// <summary>
        /// Title       : SizeControls
        /// <para>Description : Sizes the Controls contained within the LedLabel</para>
        /// </summary>
        private void SizeControls()
        {
            if (!this.fixedLedSize)
            {
                // Not fixed: the LED height follows the panel, less 6. A 19-pixel-high panel gives
                // a 13-pixel LED. With FixedLedSize on, the LED keeps its current height, which is
                // 13 from the designer unless changed.
                this.ledControl1.Height = this.panel2.Height - LedLabel.ledHeightOffset;
            }

            // The LED is always kept square, so its width follows its height in both modes.
            this.ledControl1.Width = this.ledControl1.Height;
            // The LED panel is the LED width plus 4, so a 13-pixel LED gives a 17-pixel panel.
            // This matches the designer sizes, and the label panel fills the rest.
            this.panel2.Width = this.ledControl1.Width + LedLabel.ledWidthOffset;
        }

        /// <summary>
        /// LedLabel_EnabledChanged
        /// <para>Description - Decides how to display the Control when the Enabled Property is Changed</para>
        /// <para>Arguments - e.g. <code>Value Name | Type | I/O | Description
        /// sender | Object | I | </code></para>
        /// </summary>
        private void LedLabel_EnabledChanged(object sender, EventArgs e)
        {
            // The LED is disabled along with the control so it can switch to its disabled colours.
            this.ledControl1.Enabled = this.Enabled;
            // Disabling the label dims its text together with the LED.
            this.label1.Enabled = this.Enabled;
            this.Invalidate();
        }

        /// <summary>
        /// Dispose
        /// <para>Title: Dispose the components contained within the control</para>
        /// <para>Description : Overrides Dispose()</para>
        /// <para>Argument :  e.g. <code>Value Name | Type | I/O | Description
        /// disposing | bool | I | true to dispose the control, false to leave it alone</code></para>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The contained components are released only on an explicit dispose, not when called
            // from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ledControl1 = new Omron.Controls.LEDControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(17, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(56, 19);
            this.panel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.label1.Size = new System.Drawing.Size(56, 19);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ledControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(17, 19);
            this.panel2.TabIndex = 6;
            // 
            // ledControl1
            // 
            this.ledControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledControl1.DisabledOffColor = System.Drawing.SystemColors.ControlDark;
            this.ledControl1.DisabledOnColor = System.Drawing.SystemColors.ControlLight;
            this.ledControl1.Location = new System.Drawing.Point(3, 3);
            this.ledControl1.Name = "ledControl1";
            this.ledControl1.OffColor = System.Drawing.SystemColors.ControlDark;
            this.ledControl1.OnColor = System.Drawing.Color.Red;
            this.ledControl1.Size = new System.Drawing.Size(13, 13);
            this.ledControl1.TabIndex = 6;
            this.ledControl1.Text = "ledControl1";
            // 
            // LedLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "LedLabel";
            this.Size = new System.Drawing.Size(73, 19);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>Is the Led Fixed in size</summary>
        private bool fixedLedSize = true;
    }
}
