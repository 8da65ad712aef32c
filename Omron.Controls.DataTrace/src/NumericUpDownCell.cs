namespace Omron.Controls.DataTrace
{
    using System.Windows.Forms;

    /// <summary>
    /// A grid cell holding a number with a step and a range, as a spin box holds it. The grids
    /// check an edited value against the step and range themselves.
    /// </summary>
    public class NumericUpDownCell : DataGridViewTextBoxCell
    {
        public NumericUpDownCell()
        {
            this.Increment = 1m;
            this.Minimum = 0m;
            this.Maximum = 100m;
        }

        /// <summary>
        /// Gets or sets the step of the spin.
        /// </summary>
        public decimal Increment { get; set; }

        /// <summary>
        /// Gets or sets the lowest value.
        /// </summary>
        public decimal Minimum { get; set; }

        /// <summary>
        /// Gets or sets the highest value.
        /// </summary>
        public decimal Maximum { get; set; }

        /// <summary>
        /// Gets or sets the number of decimals shown.
        /// </summary>
        public int DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set
            {
                this.decimalPlaces = value;
                this.Style.Format = "F" + value;
            }
        }

        private int decimalPlaces;

        public override object Clone()
        {
            var cell = (NumericUpDownCell)base.Clone();
            cell.Increment = this.Increment;
            cell.Minimum = this.Minimum;
            cell.Maximum = this.Maximum;
            cell.DecimalPlaces = this.DecimalPlaces;
            return cell;
        }
    }
}
