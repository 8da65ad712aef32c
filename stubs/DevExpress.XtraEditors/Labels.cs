// Stand-in for DevExpress.XtraEditors.LabelControl, SimpleButton, GroupControl and PanelControl, built on the Windows
// Forms Label, Button, GroupBox and Panel.
namespace DevExpress.XtraEditors
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraEditors.Controls;

	/// <summary>A text label that can size itself in width or in height.</summary>
	public class LabelControl : Label, ISupportInitialize
	{
		private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
		private BorderStyles borderStyle;
		private ImageAlignToText imageAlignToText;
		private string toolTip;

		public LabelControl()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += (s, e) => ApplyAppearance();
			AutoSize = true;
		}

		public AppearanceObject Appearance { get; private set; }

		/// <summary>
		/// StyleController is only stored, and its Appearance is never applied, unlike DevExpress,
		/// where the label takes its look from the controller.
		/// </summary>
		public IStyleController StyleController { get; set; }

		public LabelAutoSizeMode AutoSizeMode
		{
			get { return autoSizeMode; }
			set
			{
				autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				FitHeight();
			}
		}

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public ImageAlignToText ImageAlignToText
		{
			get { return imageAlignToText; }
			set { imageAlignToText = value; ApplyAppearance(); }
		}

		public string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value; ToolTips.Set(this, null, value); }
		}

		/// <summary>A rich tooltip, shown instead of ToolTip; its items are read when the pointer enters.</summary>
		public SuperToolTip SuperTip { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			FitHeight();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (SuperTip != null)
			{
				ToolTips.Set(this, SuperTip.GetTitle(), SuperTip.GetText());
			}

			base.OnMouseEnter(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitHeight();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			FitHeight();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			FitHeight();
		}

		private void ApplyAppearance()
		{
			Appearance.ApplyTo(this);
			TextAlign = Appearance.GetTextAlign(ContentAlignment.TopLeft);
			Image = Appearance.Image;
			ImageAlign = imageAlignToText == ImageAlignToText.LeftCenter ? ContentAlignment.MiddleLeft : Appearance.ImageAlign;
			int imageWidth = Image != null && imageAlignToText == ImageAlignToText.LeftCenter ? Image.Width + 2 : 0;
			Padding = new Padding(imageWidth, Padding.Top, Padding.Right, Padding.Bottom);
			FitHeight();
		}

		/// <summary>In vertical mode the width stays and the height follows the wrapped text.</summary>
		private void FitHeight()
		{
			if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
			{
				return;
			}

			Size text = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
			int height = Math.Max(text.Height, Image != null ? Image.Height : 0) + Padding.Vertical;
			if (height != Height)
			{
				Height = height;
			}
		}
	}

	/// <summary>A push button with an optional rich tooltip.</summary>
	public class SimpleButton : Button, ISupportInitialize
	{
		private SuperToolTip superTip;

		public SimpleButton()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += (s, e) =>
			{
				Appearance.ApplyTo(this);
				TextAlign = Appearance.GetTextAlign(ContentAlignment.MiddleCenter);
			};
		}

		public AppearanceObject Appearance { get; private set; }

		public IStyleController StyleController { get; set; }

		/// <summary>The tooltip; its items are read each time the pointer enters the button.</summary>
		public SuperToolTip SuperTip
		{
			get { return superTip; }
			set { superTip = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (superTip != null)
			{
				ToolTips.Set(this, superTip.GetTitle(), superTip.GetText());
			}

			base.OnMouseEnter(e);
		}
	}

	/// <summary>A panel with a caption.</summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A panel with a DevExpress border setting.</summary>
	public class PanelControl : Panel, ISupportInitialize
	{
		private BorderStyles borderStyle;

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				// Default gives no border here, while a DevExpress PanelControl left at Default
				// draws its border.
				base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
