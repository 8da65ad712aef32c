namespace Omron.Controls.DataTrace
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The look of the graph: grid lines, plot area colours, font, border and padding. The type
    /// converter lets the designer show this class as a group of expandable sub-properties.
    /// </summary>
    [TypeConverter(typeof(GraphPropertyConverter))]
    public class GraphProperty
    {
        #region Constructor

        /// <summary>
        /// Each argument goes straight into the property of the same name.
        /// </summary>
        public GraphProperty(
            bool horizontalGridLines,
            Color horizontalGridColor,
            bool verticalGridLines,
            Color verticalGridColor,
            Color plotAreaBackgroundColor,
            Color plotAreaForegroundColor,
            Font font,
            BorderStyle style,
            Padding padding)
        {
            HorizontalGridLines = horizontalGridLines;
            HorizontalGridColor = horizontalGridColor;
            VerticalGridLines = verticalGridLines;
            VerticalGridColor = verticalGridColor;
            PlotAreaBackgroundColor = plotAreaBackgroundColor;
            PlotAreaForegroundColor = plotAreaForegroundColor;
            Font = font;
            BorderStyle = style;
            Padding = padding;
        }

        #endregion Constructor

        #region Public Properties

        [NotifyParentProperty(true)]
        public bool HorizontalGridLines { get; set; }

        [NotifyParentProperty(true)]
        public Color HorizontalGridColor { get; set; }

        [NotifyParentProperty(true)]
        public bool VerticalGridLines { get; set; }

        [NotifyParentProperty(true)]
        public Color VerticalGridColor { get; set; }

        [NotifyParentProperty(true)]
        public Color PlotAreaBackgroundColor { get; set; }

        [NotifyParentProperty(true)]
        public Color PlotAreaForegroundColor { get; set; }

        [NotifyParentProperty(true)]
        public Font Font { get; set; }

        [NotifyParentProperty(true)]
        public BorderStyle BorderStyle { get; set; }

        [NotifyParentProperty(true)]
        public Padding Padding { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Copies every setting onto the graph; graph must not be null.
        /// </summary>
        public void ApplySettingsToGraph(GraphDisplay graph)
        {
            graph.HorizontalGridlines = HorizontalGridLines;
            graph.HorizontalGridColor = HorizontalGridColor;
            graph.VerticalGridlines = VerticalGridLines;
            graph.VerticalGridColor = VerticalGridColor;
            graph.PlotAreaBackgroundColor = PlotAreaBackgroundColor;
            graph.PlotAreaForegroundColor = PlotAreaForegroundColor;
            graph.Font = Font;
            graph.BorderStyle = BorderStyle;
            graph.Padding = Padding;
        }

        #endregion Public Methods
    }
}
