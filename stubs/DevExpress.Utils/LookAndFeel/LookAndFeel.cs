// Stand-in for DevExpress.LookAndFeel (UserLookAndFeel, DefaultLookAndFeel, LookAndFeelStyle): keeps the chosen
// style and skin name and tells listeners when they change; drawing stays Windows Forms' own.
namespace DevExpress.LookAndFeel
{
	using System;
	using System.ComponentModel;

	/// <summary>How controls are painted.</summary>
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

	/// <summary>A look-and-feel setting: style, skin name and whether the Windows theme is used.</summary>
	public class UserLookAndFeel
	{
		private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
		private LookAndFeelStyle style = LookAndFeelStyle.Skin;
		private string skinName = Skins.SkinManager.DefaultSkinName;
		private bool useWindowsXPTheme;

		/// <summary>The application-wide setting.</summary>
		public static UserLookAndFeel Default
		{
			get { return defaultLookAndFeel; }
		}

		/// <summary>Raised when style, skin or theme use changes.</summary>
		public event EventHandler StyleChanged;

		public LookAndFeelStyle Style
		{
			get { return style; }
			set { if (style != value) { style = value; OnStyleChanged(); } }
		}

		public string SkinName
		{
			get { return skinName; }
			set { if (skinName != value) { skinName = value; OnStyleChanged(); } }
		}

		public bool UseWindowsXPTheme
		{
			get { return useWindowsXPTheme; }
			set { if (useWindowsXPTheme != value) { useWindowsXPTheme = value; OnStyleChanged(); } }
		}

		/// <summary>The skin in use: the chosen one when it is registered, else the default skin.</summary>
		public string ActiveSkinName
		{
			get { return Skins.SkinManager.Default.Skins[skinName] != null ? skinName : Skins.SkinManager.DefaultSkinName; }
		}

		/// <summary>Switches to skin painting with the named skin.</summary>
		public void SetSkinStyle(string skinName)
		{
			this.style = LookAndFeelStyle.Skin;
			this.useWindowsXPTheme = false;
			this.skinName = skinName;
			OnStyleChanged();
		}

		protected virtual void OnStyleChanged()
		{
			StyleChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Component giving access to the application-wide look and feel.</summary>
	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel()
		{
		}

		public DefaultLookAndFeel(IContainer container)
		{
			container?.Add(this);
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return UserLookAndFeel.Default; }
		}
	}
}
