namespace Omron.Controls.AutoTune.Controls
{
    public class BarChart : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
            this.SuspendLayout();
            // 
            // scatterGraph1
            // 
            this.scatterGraph1.Border = NationalInstruments.UI.Border.None;
            this.scatterGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scatterGraph1.InteractionMode = NationalInstruments.UI.GraphInteractionModes.None;
            this.scatterGraph1.Location = new System.Drawing.Point(0, 0);
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.PlotAreaColor = System.Drawing.Color.Transparent;
            this.scatterGraph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.scatterGraph1.Size = new System.Drawing.Size(300, 195);
            this.scatterGraph1.TabIndex = 0;
            this.scatterGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.scatterGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.FillMode = NationalInstruments.UI.PlotFillMode.ToBase;
            this.scatterPlot1.FillToBaseColor = System.Drawing.Color.DarkGray;
            this.scatterPlot1.Visible = false;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.CaptionVisible = false;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis1.Visible = false;
            // 
            // yAxis1
            // 
            this.yAxis1.CaptionVisible = false;
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis1.Visible = false;
            // 
            // BarChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scatterGraph1);
            this.Name = "BarChart";
            this.Size = new System.Drawing.Size(300, 195);
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Fields
        private const int BarWidth = 8;
        private const int HorizontalSpace = 5;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Drawing.Color[] colors;
        private int currentValue;
        #endregion

        public BarChart()
        {
            InitializeComponent();
        }

        #region Public Methods and Properties
        /// <summary>
        /// Gets or sets the current value to show in the chart
        /// </summary>
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int CurrentValue
        {
            get
            {
                return this.currentValue;
            }

            set
            {
                if (value != this.currentValue && value <= this.NumberOfBars)
                {
                    this.currentValue = value;
                }

                this.ReapplyColors();
            }
        }

        /// <summary>
        /// Gets the number of bars in the graphic
        /// </summary>
        public int NumberOfBars { get; private set; }

        /// <summary>
        /// Initializes the state of the BarChart object
        /// </summary>
        /// <param name="numberBars">number of bars in the graphic</param>
        public void Initialize(int numberBars)
        {
            this.NumberOfBars = numberBars;
            this.colors = Utilities.CalculateGradient(System.Drawing.Color.Lime, System.Drawing.Color.Red, this.NumberOfBars);
            this.InitializePoints();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Initializes the points to use to show the values in the graphic component
        /// </summary>
        private void InitializePoints()
        {
            int x1 = 1;
            int x2 = x1 + BarWidth;
            System.Collections.Generic.List<int> ys = new System.Collections.Generic.List<int>();

            this.scatterGraph1.Plots.Clear();

            ys.Add(0);
            for (int i = 0; i < this.NumberOfBars - 1; i++)
            {
                ys.Add(ys[i] + 1);
            }

            for (int i = 0; i < this.NumberOfBars; i++)
            {       
                NationalInstruments.UI.ScatterPlot newPlot = new NationalInstruments.UI.ScatterPlot(xAxis1, yAxis1);
                newPlot.FillMode = NationalInstruments.UI.PlotFillMode.ToBase;
                this.scatterGraph1.Plots.Add(newPlot);

                newPlot.PlotXYAppend(x1, 0);
                newPlot.PlotXYAppend(x1, ys[i]);
                newPlot.PlotXYAppend(x2, ys[i]);
                newPlot.PlotXYAppend(x2, 0);
               
                newPlot.LineColor = System.Drawing.Color.Gray;
                newPlot.FillToBaseColor = System.Drawing.Color.Gray;
                newPlot.LineStyle = NationalInstruments.UI.LineStyle.None;

                x1 = x2 + HorizontalSpace;
                x2 = x1 + BarWidth;

            }
        }

        /// <summary>
        /// Change the color of the point according to its value
        /// </summary>
        private void ReapplyColors()
        {
            for (int i = 0; i < this.currentValue; i++)
            {
                this.scatterGraph1.Plots[i].FillToBaseColor = this.colors[i];
                this.scatterGraph1.Plots[i].LineColor = this.colors[i];
                this.scatterGraph1.Plots[i].LineStyle = NationalInstruments.UI.LineStyle.Solid;
            }

            for (int i = this.currentValue; i < this.scatterGraph1.Plots.Count; i++)
            {
                this.scatterGraph1.Plots[i].FillToBaseColor = System.Drawing.Color.Gray;
                this.scatterGraph1.Plots[i].LineColor = System.Drawing.Color.Black;
                this.scatterGraph1.Plots[i].LineStyle = NationalInstruments.UI.LineStyle.Dot;
            }
        }
        #endregion
    }
}
