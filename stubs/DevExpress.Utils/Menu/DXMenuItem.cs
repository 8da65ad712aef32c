// Stand-in for DevExpress.Utils.Menu.DXMenuItem: a popup menu entry.
namespace DevExpress.Utils.Menu
{
	using System.Drawing;

	/// <summary>A menu entry with caption, image and state.</summary>
	public class DXMenuItem
	{
		public DXMenuItem()
		{
			Enabled = true;
			Visible = true;
		}

		public string Caption { get; set; }

		public bool Enabled { get; set; }

		public Image Image { get; set; }

		public object Tag { get; set; }

		public bool Visible { get; set; }
	}
}
