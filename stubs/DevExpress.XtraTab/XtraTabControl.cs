// Stand-in for DevExpress.XtraTab.XtraTabControl, XtraTabPage and the tab header enumerations, built on the Windows
// Forms TabControl and TabPage.
namespace DevExpress.XtraTab
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;

	/// <summary>Buttons shown in the tab header.</summary>
	[Flags]
	public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

	/// <summary>When the header buttons show.</summary>
	public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

	/// <summary>Where the tab headers stand.</summary>
	public enum TabHeaderLocation { Top, Bottom, Left, Right }

	/// <summary>A page of an XtraTabControl.</summary>
	public class XtraTabPage : TabPage
	{
	}

	/// <summary>Pages with headers; the headers can be hidden.</summary>
	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private DefaultBoolean showTabHeader = DefaultBoolean.Default;
		private TabHeaderLocation headerLocation;

		public DefaultBoolean HeaderAutoFill { get; set; }

		public TabButtons HeaderButtons { get; set; }

		public TabButtonShowMode HeaderButtonsShowMode { get; set; }

		public DefaultBoolean ShowHeaderFocus { get; set; }

		public TabHeaderLocation HeaderLocation
		{
			get { return headerLocation; }
			set
			{
				headerLocation = value;
				Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
			}
		}

		/// <summary>False hides the headers (the pages are then switched from code).</summary>
		public DefaultBoolean ShowTabHeader
		{
			get { return showTabHeader; }
			set
			{
				showTabHeader = value;
				if (value == DefaultBoolean.False)
				{
					Appearance = TabAppearance.FlatButtons;
					ItemSize = new Size(0, 1);
					SizeMode = TabSizeMode.Fixed;
				}
			}
		}

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set { SelectedTab = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
