using System.Windows.Forms;

namespace Omron.Controls {
	/// <remarks>
	/// A slight modification to the normal <see cref="RadioButton"/>
	/// which prevents it from accepting focus, as <see cref="UnfocussableCheckBox"/> does.
	/// </remarks>
	public class UnfocussableRadioButton : RadioButton {

		/// <summary>
		/// Windows message sent when a window gains keyboard focus.
		/// </summary>
		private const int WM_SETFOCUS = 0x0007;

	#region WndProc

		/// <summary>
		/// Swallowing the focus message keeps the base control from ever handling focus.
		/// </summary>
		protected override void WndProc(ref Message m) {
			if (m.Msg != WM_SETFOCUS)
			{
				base.WndProc(ref m);
			}
		}

	#endregion
	}

}
