namespace Omron.Drives.Framework
{
	#region using

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using Omron.Drives.Views;

	#endregion

	/// <summary>
	/// The actions of the program: one for each id of ActionConstants. Execute runs the host's own commands; a view's
	/// commands reach the view through its OnActionPerformed, never from here, since views call Execute from there.
	/// </summary>
	public class ShellActionManager : IActionManager
	{
		private readonly MainForm host;

		public ShellActionManager(MainForm host)
		{
			this.host = host;
			this.Actions = typeof(ActionConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
				.Where(f => f.IsLiteral)
				.Select(f => (string)f.GetRawConstantValue())
				.ToDictionary(id => id, id => (IAction)new ShellAction(id));
		}

		public IDictionary<string, IAction> Actions { get; private set; }

		public void Execute(IAction action, params object[] args)
		{
			string id = action.Id;
			if (id.StartsWith("CloseFunction.", StringComparison.Ordinal) || id.StartsWith("CancelFunction.", StringComparison.Ordinal))
			{
				this.host.CloseActiveView(action);
			}
			else if (id == "Update.CxDriveOptions")
			{
				this.host.BroadcastSettings();
			}
			else if (!this.host.OpenFunction(id))
			{
				// Edit.Undo, Options.Show, Function.TestRun, Parameter.OpenGraph and the rest have no host command.
				this.host.Logger.LogInfo("Framework", string.Format("{0}: no command of the program answers it", id));
			}
		}
	}
}
