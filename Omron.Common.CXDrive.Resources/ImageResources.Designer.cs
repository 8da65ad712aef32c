//------------------------------------------------------------------------------
// Strongly typed access to ImageResources.resx, written in the form of the Visual Studio
// generated resource classes: one property per key that the program reads.
//------------------------------------------------------------------------------

namespace Omron.Common.CXDrive.Resources
{
#region Using Directives

	using System.Globalization;
	using System.Resources;

#endregion Using Directives

	/// <summary>
	/// The images of the diagram, flowchart and logger parts (blank placeholders).
	/// </summary>
	public class ImageResources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ImageResources()
		{
		}

		/// <summary>
		/// Gets the cached ResourceManager instance used by this class.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Omron.Common.CXDrive.Resources.ImageResources", typeof(ImageResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Gets or sets the culture used for all lookups through this class.
		/// </summary>
		public static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap BlackArrow.
		/// </summary>
		public static System.Drawing.Bitmap BlackArrow
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BlackArrow", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap CallSymbol.
		/// </summary>
		public static System.Drawing.Bitmap CallSymbol
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CallSymbol", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Error.
		/// </summary>
		public static System.Drawing.Bitmap Error
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Error", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Error_Image.
		/// </summary>
		public static System.Drawing.Bitmap Error_Image
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Error_Image", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap GrayArrow.
		/// </summary>
		public static System.Drawing.Bitmap GrayArrow
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GrayArrow", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap GreenArrow.
		/// </summary>
		public static System.Drawing.Bitmap GreenArrow
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GreenArrow", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Info_Image.
		/// </summary>
		public static System.Drawing.Bitmap Info_Image
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Info_Image", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap InvProtect.
		/// </summary>
		public static System.Drawing.Bitmap InvProtect
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("InvProtect", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap InvPushpin.
		/// </summary>
		public static System.Drawing.Bitmap InvPushpin
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("InvPushpin", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 32x32 bitmap LargeGroupIcon.
		/// </summary>
		public static System.Drawing.Bitmap LargeGroupIcon
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LargeGroupIcon", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Protect.
		/// </summary>
		public static System.Drawing.Bitmap Protect
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Protect", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Pushpin.
		/// </summary>
		public static System.Drawing.Bitmap Pushpin
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pushpin", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap RedArrow.
		/// </summary>
		public static System.Drawing.Bitmap RedArrow
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RedArrow", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Rename.
		/// </summary>
		public static System.Drawing.Bitmap Rename
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Rename", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap SetSubroutine.
		/// </summary>
		public static System.Drawing.Bitmap SetSubroutine
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SetSubroutine", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap SmallExclamation.
		/// </summary>
		public static System.Drawing.Bitmap SmallExclamation
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SmallExclamation", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap SmallGroupIcon.
		/// </summary>
		public static System.Drawing.Bitmap SmallGroupIcon
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SmallGroupIcon", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Warning_Image.
		/// </summary>
		public static System.Drawing.Bitmap Warning_Image
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Warning_Image", resourceCulture); }
		}
	}
}
