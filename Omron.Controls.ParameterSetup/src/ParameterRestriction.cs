namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Fixes a wizard parameter to one value while a choice (a control mode or a motion controller)
    /// is selected, and tells the user why.
    /// </summary>
    public class ParameterRestriction
    {
        /// <summary>
        /// Initializes a new instance of the ParameterRestriction class.
        /// </summary>
        /// <param name="index">The index of the restricted parameter, for example "Pn628".</param>
        /// <param name="value">The value the parameter is fixed to.</param>
        /// <param name="description">The text shown to the user.</param>
        public ParameterRestriction(string index, int value, string description)
        {
            this.Index = index;
            this.Value = value;
            this.Description = description;
        }

        /// <summary>
        /// Gets the index of the restricted parameter.
        /// </summary>
        public string Index { get; private set; }

        /// <summary>
        /// Gets the value the parameter is fixed to.
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Gets the text shown to the user.
        /// </summary>
        public string Description { get; private set; }
    }
}
