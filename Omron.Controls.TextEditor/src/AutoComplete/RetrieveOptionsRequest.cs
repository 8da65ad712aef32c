namespace Omron.Controls.TextEditor.AutoComplete
{
    /// <summary>
    /// class needed to pass request
    /// </summary>
    public class RetrieveOptionsRequest
    {
        /// <summary>
        /// Gets or sets Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets Position
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets HasParameters
        /// </summary>
        public bool HasParameters { get; set; }

        /// <summary>
        /// Gets or sets Typed
        /// </summary>
        public string Typed { get; set; }
    }
}
