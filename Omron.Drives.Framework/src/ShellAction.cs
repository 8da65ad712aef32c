namespace Omron.Drives.Framework
{
	#region using

	using Omron.Drives.Views;

	#endregion

	/// <summary>
	/// One command of the program, by its ActionConstants id.
	/// </summary>
	public class ShellAction : IAction
	{
		public ShellAction(string id)
		{
			this.Id = id;
			this.Text = id;
			this.Enabled = true;
			this.Visible = true;
		}

		public string Id { get; private set; }

		public string Text { get; private set; }

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public bool Checked { get; set; }
	}
}
