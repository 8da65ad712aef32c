using System;

namespace Omron.Drives.Views
{
	/// <summary>
	/// Sent when a menu action runs; ExecutedAction holds one of the ActionConstants strings.
	/// </summary>
	public class ActionExecutedEventArgs : EventArgs
	{
		#region - Privates -
		
		private string executedAction;
		/// <summary>
		/// Callers must cast this value to the type that matches ExecutedAction.
		/// </summary>
		private object arguments; // contains arguments to Action. The type depends on Action executed.
		
		#endregion

		#region - Constructor -
		
		/// <param name="actionConstant"> Constant to check executing action. </param>
		/// <param name="arguments"> Event parameter </param>		
		public ActionExecutedEventArgs(string actionConstant, object arguments)
		{
			this.executedAction = actionConstant;
			this.arguments = arguments;
		}
		
		#endregion
		
		#region - Properties -

		/// <summary>
		/// Event parameter
		/// </summary>
		public object Arguments {
			get { return arguments; }
		}
	
		
		/// <summary>
		/// Constant to check executing action.
		/// </summary>
		public string ExecutedAction {
			get { return executedAction; }
		}
		
		#endregion
	}
}
