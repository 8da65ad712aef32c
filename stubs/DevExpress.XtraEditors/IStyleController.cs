// Stand-in for DevExpress.XtraEditors.IStyleController: the shared look an editor takes from its owner (a LayoutControl).
namespace DevExpress.XtraEditors
{
	using DevExpress.Utils;

	/// <summary>Supplies a common appearance to the editors that name it.</summary>
	public interface IStyleController
	{
		AppearanceObject Appearance { get; }
	}

	/// <summary>Shows the tooltips of the editors.</summary>
	internal static class ToolTips
	{
		private static System.Windows.Forms.ToolTip toolTip;

		/// <summary>Sets the tooltip shown over the control.</summary>
		public static void Set(System.Windows.Forms.Control control, string title, string text)
		{
			if (toolTip == null)
			{
				toolTip = new System.Windows.Forms.ToolTip();
			}

			toolTip.ToolTipTitle = title ?? string.Empty;
			toolTip.SetToolTip(control, text);
		}
	}
}
