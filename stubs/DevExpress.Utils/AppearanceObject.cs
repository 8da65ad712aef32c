// Stand-in for DevExpress.Utils.AppearanceObject, AppearanceOptions and TextOptions: the colours, font, image and
// text alignment that designer code sets on controls; owners apply them to their Windows Forms properties.
namespace DevExpress.Utils
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Appearance settings of a control or item; raises Changed when any setting changes.
	/// </summary>
	public class AppearanceObject
	{
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color foreColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private Font font;
		private Image image;
		private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;

		public AppearanceObject()
		{
			Options = new AppearanceOptions(this);
			TextOptions = new TextOptions(this);
		}

		/// <summary>Raised when a setting changes.</summary>
		public event EventHandler Changed;

		public AppearanceOptions Options { get; private set; }

		public TextOptions TextOptions { get; private set; }

		public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; } }

		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }

		public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; } }

		public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = true; } }

		public Font Font { get { return font; } set { font = value; Options.UseFont = true; } }

		public Image Image { get { return image; } set { image = value; OnChanged(); } }

		public ContentAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; OnChanged(); } }

		/// <summary>The Windows Forms alignment matching TextOptions.</summary>
		public ContentAlignment GetTextAlign(ContentAlignment fallback)
		{
			if (!Options.UseTextOptions)
			{
				return fallback;
			}

			int col = TextOptions.HAlignment == HorzAlignment.Center ? 1 : TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
			int row = TextOptions.VAlignment == VertAlignment.Center ? 1 : TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 0;
			if (TextOptions.VAlignment == VertAlignment.Default)
			{
				row = fallback >= ContentAlignment.BottomLeft ? 2 : fallback >= ContentAlignment.MiddleLeft ? 1 : 0;
			}

			return (ContentAlignment)((1 << col) << (4 * row));
		}

		/// <summary>Copies the settings in use onto a control.</summary>
		public void ApplyTo(Control control)
		{
			if (Options.UseFont && font != null)
			{
				control.Font = font;
			}

			if (Options.UseForeColor && !foreColor.IsEmpty)
			{
				control.ForeColor = foreColor;
			}

			if (Options.UseBackColor && !backColor.IsEmpty)
			{
				control.BackColor = backColor;
			}
		}

		internal void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Which appearance settings are in force.</summary>
	public class AppearanceOptions
	{
		private readonly AppearanceObject owner;
		private bool useBackColor, useForeColor, useFont, useBorderColor, useTextOptions;

		internal AppearanceOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; owner.OnChanged(); } }

		public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; owner.OnChanged(); } }

		public bool UseFont { get { return useFont; } set { useFont = value; owner.OnChanged(); } }

		public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; owner.OnChanged(); } }

		public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; owner.OnChanged(); } }
	}

	/// <summary>Text alignment and wrapping.</summary>
	public class TextOptions
	{
		private readonly AppearanceObject owner;
		private HorzAlignment hAlignment;
		private VertAlignment vAlignment;
		private WordWrap wordWrap;

		internal TextOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.OnChanged(); } }

		public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; owner.OnChanged(); } }

		public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; owner.OnChanged(); } }
	}
}
