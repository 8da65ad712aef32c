namespace Omron.Drives.Dialogs
{
    using System;

    /// <summary>
    /// Passes parameters when the help button is clicked.
    /// </summary>
    public class DialogHelpEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the context sensitive help topic.
        /// </summary>
        /// <value>The help code.</value>
        public int HelpCode { get; set; }
    }
}
