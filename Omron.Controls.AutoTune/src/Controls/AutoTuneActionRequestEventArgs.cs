/*
 * Event data carrying one action identifier string, set by the constructor and readable or
 * replaceable through Action.
 */
using System;

namespace Omron.Controls.AutoTune.Controls
{
	public class AutoTuneActionRequestEventArgs : EventArgs
	{
		string action;
		public string Action
		{
			get { return this.action; }
			set { this.action = value; }
		}

		public AutoTuneActionRequestEventArgs( string actionId )
		{
			this.action = actionId;
		}
	}
}
