namespace Omron.Controls.DataTrace
{
    partial class GraphDisplay
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.TableLayoutPanel GraphPanel;
        NationalInstruments.UI.WindowsForms.ScatterGraph graphControl;
        NationalInstruments.UI.WindowsForms.Slide YSlideRight;
        NationalInstruments.UI.WindowsForms.Slide YSlideLeft;
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.Label lblYScale2;
        System.Windows.Forms.Label lblYScale1;
        System.Windows.Forms.HScrollBar timeScroll;
        System.Windows.Forms.Label lblWait;
        NationalInstruments.UI.ScatterPlot defaultScatterPlot;
        NationalInstruments.UI.YAxis defaultYAxis;
        NationalInstruments.UI.XAxis defaultXAxis;
        System.Windows.Forms.Panel panel2;

        protected void InitializeComponent()
        {
            this.GraphPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblYScale2 = new System.Windows.Forms.Label();
            this.lblYScale1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblWait = new System.Windows.Forms.Label();
            this.graphControl = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.defaultScatterPlot = new NationalInstruments.UI.ScatterPlot();
            this.defaultXAxis = new NationalInstruments.UI.XAxis();
            this.defaultYAxis = new NationalInstruments.UI.YAxis();
            this.YSlideRight = new NationalInstruments.UI.WindowsForms.Slide();
            this.YSlideLeft = new NationalInstruments.UI.WindowsForms.Slide();
            this.timeScroll = new System.Windows.Forms.HScrollBar();
            this.GraphPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YSlideRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YSlideLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // GraphPanel
            // 
            this.GraphPanel.BackColor = System.Drawing.Color.Black;
            this.GraphPanel.ColumnCount = 3;
            this.GraphPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.GraphPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.GraphPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.GraphPanel.Controls.Add(this.panel1, 1, 0);
            this.GraphPanel.Controls.Add(this.panel2, 1, 1);
            this.GraphPanel.Controls.Add(this.YSlideRight, 2, 1);
            this.GraphPanel.Controls.Add(this.YSlideLeft, 0, 1);
            this.GraphPanel.Controls.Add(this.timeScroll, 1, 3);
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.ForeColor = System.Drawing.Color.Black;
            this.GraphPanel.Location = new System.Drawing.Point(0, 0);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.RowCount = 4;
            this.GraphPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.GraphPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.GraphPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.GraphPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.GraphPanel.Size = new System.Drawing.Size(579, 343);
            this.GraphPanel.TabIndex = 100;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblYScale2);
            this.panel1.Controls.Add(this.lblYScale1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(23, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(533, 20);
            this.panel1.TabIndex = 100;
            // 
            // lblYScale2
            // 
            this.lblYScale2.AutoSize = true;
            this.lblYScale2.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblYScale2.ForeColor = System.Drawing.Color.Red;
            this.lblYScale2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYScale2.Location = new System.Drawing.Point(533, 0);
            this.lblYScale2.Name = "lblYScale2";
            this.lblYScale2.Size = new System.Drawing.Size(0, 13);
            this.lblYScale2.TabIndex = 8;
            this.lblYScale2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYScale1
            // 
            this.lblYScale1.AutoSize = true;
            this.lblYScale1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblYScale1.ForeColor = System.Drawing.Color.Red;
            this.lblYScale1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYScale1.Location = new System.Drawing.Point(0, 0);
            this.lblYScale1.Name = "lblYScale1";
            this.lblYScale1.Size = new System.Drawing.Size(0, 13);
            this.lblYScale1.TabIndex = 7;
            this.lblYScale1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblWait);
            this.panel2.Controls.Add(this.graphControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(26, 23);
            this.panel2.Name = "panel2";
            this.GraphPanel.SetRowSpan(this.panel2, 2);
            this.panel2.Size = new System.Drawing.Size(527, 302);
            this.panel2.TabIndex = 11;
            // 
            // lblWait
            // 
            this.lblWait.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblWait.BackColor = System.Drawing.Color.Transparent;
            this.lblWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWait.ForeColor = System.Drawing.Color.White;
            this.lblWait.Location = new System.Drawing.Point(63, 136);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(400, 30);
            this.lblWait.TabIndex = 100;
            this.lblWait.Text = "Loading Trace Data ...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWait.Visible = false;
            // 
            // graphControl
            // 
            this.graphControl.BackColor = System.Drawing.Color.Black;
            this.graphControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.graphControl.Border = NationalInstruments.UI.Border.None;
            this.graphControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.graphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControl.ForeColor = System.Drawing.Color.White;
            this.graphControl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.graphControl.InteractionMode = NationalInstruments.UI.GraphInteractionModes.DragCursor;
            this.graphControl.Location = new System.Drawing.Point(0, 0);
            this.graphControl.Margin = new System.Windows.Forms.Padding(0);
            this.graphControl.Name = "graphControl";
            this.graphControl.PlotAreaBorder = NationalInstruments.UI.Border.Solid;
            this.graphControl.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.defaultScatterPlot});
            this.graphControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.graphControl.Size = new System.Drawing.Size(527, 302);
            this.graphControl.TabIndex = 0;
            this.graphControl.TabStop = false;
            this.graphControl.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.defaultXAxis});
            this.graphControl.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.defaultYAxis});
            this.graphControl.ZoomAnimation = false;
            this.graphControl.CursorChanged += new System.EventHandler(this.ScatterGraphCursorChanged);
            this.graphControl.Pan += new NationalInstruments.UI.ActionEventHandler(this.OnGraphControlPerformedPan);
            this.graphControl.DoubleClick += new System.EventHandler(this.ScatterGraphDoubleClick);
            this.graphControl.Zoom += new NationalInstruments.UI.ActionEventHandler(this.OnGraphControlPerformedZoom);
            // 
            // defaultScatterPlot
            // 
            this.defaultScatterPlot.XAxis = this.defaultXAxis;
            this.defaultScatterPlot.YAxis = this.defaultYAxis;
            this.defaultScatterPlot.Visible = false;
            // 
            // defaultXAxis
            // 
            this.defaultXAxis.AutoSpacing = false;
            this.defaultXAxis.BaseLineColor = System.Drawing.Color.White;
            this.defaultXAxis.Caption = "XAXIS CAPTION";
            this.defaultXAxis.EditRangeDateTimeFormatMode = NationalInstruments.UI.DateTimeFormatMode.CreateLongTimeMode();
            this.defaultXAxis.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode();
            this.defaultXAxis.EndLabelsAlwaysVisible = false;
            this.defaultXAxis.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.defaultXAxis.MajorDivisions.GridColor = System.Drawing.Color.DarkGreen;
            this.defaultXAxis.MajorDivisions.GridVisible = true;
            this.defaultXAxis.MajorDivisions.Interval = 1D;
            this.defaultXAxis.MajorDivisions.LabelBackColor = System.Drawing.Color.Transparent;
            this.defaultXAxis.MajorDivisions.LabelForeColor = System.Drawing.Color.White;
            this.defaultXAxis.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F3");
            this.defaultXAxis.MajorDivisions.TickColor = System.Drawing.Color.White;
            this.defaultXAxis.MinimumHeight = 10;
            this.defaultXAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.defaultXAxis.OriginLineColor = System.Drawing.Color.Red;
            this.defaultXAxis.OriginLineWidth = 5F;
            // 
            // defaultYAxis
            // 
            this.defaultYAxis.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.defaultYAxis.MajorDivisions.GridColor = System.Drawing.Color.Turquoise;
            this.defaultYAxis.MajorDivisions.GridVisible = true;
            this.defaultYAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // YSlideRight
            // 
            this.YSlideRight.CaptionVisible = false;
            this.YSlideRight.CoercionMode = NationalInstruments.UI.NumericCoercionMode.ToInterval;
            this.YSlideRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YSlideRight.FillBackColor = System.Drawing.Color.Black;
            this.YSlideRight.FillMode = NationalInstruments.UI.NumericFillMode.None;
            this.YSlideRight.FillStyle = NationalInstruments.UI.FillStyle.None;
            this.YSlideRight.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.YSlideRight.Location = new System.Drawing.Point(556, 20);
            this.YSlideRight.MajorDivisions.LabelForeColor = System.Drawing.Color.White;
            this.YSlideRight.MajorDivisions.LabelVisible = false;
            this.YSlideRight.MajorDivisions.TickVisible = false;
            this.YSlideRight.Margin = new System.Windows.Forms.Padding(0);
            this.YSlideRight.Name = "YSlideRight";
            this.YSlideRight.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.YSlideRight.ScaleVisible = false;
            this.YSlideRight.Size = new System.Drawing.Size(23, 273);
            this.YSlideRight.SlideStyle = NationalInstruments.UI.SlideStyle.RaisedWithRoundedGrip;
            this.YSlideRight.TabIndex = 3;
            this.YSlideRight.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.YSlideRight.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.OnYSlideRightAfterValueChange);
            // 
            // YSlideLeft
            // 
            this.YSlideLeft.CaptionVisible = false;
            this.YSlideLeft.CoercionMode = NationalInstruments.UI.NumericCoercionMode.ToInterval;
            this.YSlideLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YSlideLeft.FillBackColor = System.Drawing.Color.Black;
            this.YSlideLeft.FillMode = NationalInstruments.UI.NumericFillMode.None;
            this.YSlideLeft.FillStyle = NationalInstruments.UI.FillStyle.None;
            this.YSlideLeft.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.YSlideLeft.Location = new System.Drawing.Point(0, 20);
            this.YSlideLeft.MajorDivisions.LabelForeColor = System.Drawing.Color.White;
            this.YSlideLeft.MajorDivisions.LabelVisible = false;
            this.YSlideLeft.MajorDivisions.TickVisible = false;
            this.YSlideLeft.Margin = new System.Windows.Forms.Padding(0);
            this.YSlideLeft.Name = "YSlideLeft";
            this.YSlideLeft.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.YSlideLeft.ScaleBaseLineVisible = true;
            this.YSlideLeft.ScalePosition = NationalInstruments.UI.NumericScalePosition.Right;
            this.YSlideLeft.ScaleVisible = false;
            this.YSlideLeft.Size = new System.Drawing.Size(23, 273);
            this.YSlideLeft.SlideStyle = NationalInstruments.UI.SlideStyle.RaisedWithRoundedGrip;
            this.YSlideLeft.TabIndex = 1;
            this.YSlideLeft.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.YSlideLeft.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.OnYSlideLeftAfterValueChange);
            // 
            // timeScroll
            // 
            this.timeScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeScroll.LargeChange = 1;
            this.timeScroll.Location = new System.Drawing.Point(25, 328);
            this.timeScroll.Margin = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.timeScroll.Maximum = 1;
            this.timeScroll.Name = "timeScroll";
            this.timeScroll.Size = new System.Drawing.Size(531, 13);
            this.timeScroll.TabIndex = 2;
            this.timeScroll.TabStop = true;
            this.timeScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnTimeScrollScroll);
            // 
            // GraphDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GraphPanel);
            this.Name = "GraphDisplay";
            this.Size = new System.Drawing.Size(579, 343);
            this.Enter += new System.EventHandler(this.ScatterGraphDisplayEnter);
            this.GraphPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graphControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YSlideRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YSlideLeft)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
