using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Omron.Controls.ToolBox;

namespace Omron.Controls.DiagramEditor
{
	public class DiagramSettings
	{
		private bool showGrid;
		private bool snapToGrid;
		private Size gridSize = new Size(20,20);
		private int spacing = 5;
		private Color backColor = SystemColors.Window;
		private System.Drawing.Font font = new Font("Microsoft Sans Serif", 6.75f);

		public DiagramSettings()
		{
		}
		
		/// <summary>
		/// Copies each setting through its property. The copy gets its own clone of the Font, as
		/// each settings object disposes its Font when it is finalized.
		/// </summary>
		public DiagramSettings(DiagramSettings that)
		{
			this.BackColor = that.BackColor;
			this.Font = that.Font == null ? null : (Font)that.Font.Clone();
			this.GridSize = that.GridSize;
			this.ShowGrid = that.ShowGrid;
			this.SnapToGrid = that.SnapToGrid;
			this.Spacing = that.Spacing;
		}
		
		/// <summary>
		/// Disposes whatever Font is assigned, if any, when the settings object is finalized.
		/// </summary>
		~DiagramSettings()
		{
			if (font != null)
			{
				font.Dispose() ;
			}
			font	=	null ;
		}

		[	Description("Display the Grid"),
		Category("Grid")]
		public bool ShowGrid
		{
			get { return showGrid;}
			set { showGrid = value; }
		}

		[	Description("Align elements automatically with the grid"),
		Category("Grid")]
		public bool SnapToGrid
		{
			get { return snapToGrid;}
			set { snapToGrid = value; }
		}

		[	Description("The height and width of each cell in the Grid"),
		Category("Grid")]
		public Size GridSize
		{
			get { return gridSize;}
			set { 
				// Zero, negative or unchanged sizes are silently ignored, so the grid cell size
				// always stays positive. For example, setting (0,20) keeps the previous size.
				if (gridSize != value && value.Height > 0 && value.Width > 0)
				{
					gridSize = value;
				} 
			}
		}

		[	Description("The default value in pixels used to space elements when aligning"),
		Category("Drawing")]
		public int Spacing
		{
			get { return spacing;}
			set { spacing = value; }
		}

        [Description("The background color of the page."),
        Category("Appearance")]
		public Color BackColor
		{
			get { return backColor;}
			set { backColor = value;}
		}

        [Category("Appearance"),
		Description("The default font used for text.")]
		public System.Drawing.Font Font
		{
			get { return font;}
			set { font = value;}
		}
	}
}
