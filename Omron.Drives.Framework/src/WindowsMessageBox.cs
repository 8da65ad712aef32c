namespace Omron.Drives.Framework
{
	#region using

	using System;
	using System.Windows.Forms;
	using Omron.Common.DataModel;

	#endregion

	/// <summary>
	/// The drives' questions and notices as Windows Forms message boxes over the main window. The CA buttons, icons
	/// and answers are numbered as Windows Forms numbers its own, so each maps by its number.
	/// </summary>
	public class WindowsMessageBox : ICAMessageBox
	{
		private readonly Form owner;

		public WindowsMessageBox(Form owner)
		{
			this.owner = owner;
		}

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
		{
			return this.Show(title, text, buttons, icon, null);
		}

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
		{
			if (this.owner.InvokeRequired)
			{
				return (CADialogResult)this.owner.Invoke(new Func<CADialogResult>(() => this.Show(title, text, buttons, icon, defaultResult)));
			}

			// No is the second button of YesNo and YesNoCancel, Cancel the second of OKCancel and the third of YesNoCancel.
			MessageBoxDefaultButton button = MessageBoxDefaultButton.Button1;
			if (defaultResult == CADialogResult.No || (defaultResult == CADialogResult.Cancel && buttons == CAMessageBoxButtons.OKCancel))
			{
				button = MessageBoxDefaultButton.Button2;
			}
			else if (defaultResult == CADialogResult.Cancel && buttons == CAMessageBoxButtons.YesNoCancel)
			{
				button = MessageBoxDefaultButton.Button3;
			}

			return (CADialogResult)MessageBox.Show(this.owner, text, title, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, button);
		}
	}
}
