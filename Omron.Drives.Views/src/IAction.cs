namespace Omron.Drives.Views
{
    /// <summary>
    /// Action interface
    /// </summary>
	public interface IAction
	{
		/// <summary>
		/// Unique identifier of this action.
		/// </summary>
		string Id {get;}

        /// <summary>
        /// Action text.
        /// </summary>
		string Text {get;}

        /// <summary>
        /// Tells if the action is enabled or disabled.
        /// </summary>
		bool Enabled {get; set;}

        /// <summary>
        /// Tells if the action is visible or not.
        /// </summary>
		bool Visible {get; set;}

        /// <summary>
        /// Tells if checked or not.
        /// </summary>
		bool Checked {get; set;}
	}
}
