//------------------------------------------------------------------------------
// Strongly typed access to ImageResources.resx, written in the form of the Visual Studio
// generated resource classes: one property per key that the program reads.
//------------------------------------------------------------------------------

namespace Omron.Common.Resources
{
#region Using Directives

	using System.Globalization;
	using System.Resources;

#endregion Using Directives

	/// <summary>
	/// The program's common images (blank placeholders).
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
					resourceMan = new ResourceManager("Omron.Common.Resources.ImageResources", typeof(ImageResources).Assembly);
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
		/// Gets a new copy of the 16x16 bitmap autoTune.
		/// </summary>
		public static System.Drawing.Bitmap autoTune
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("autoTune", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnCursors.
		/// </summary>
		public static System.Drawing.Bitmap btnCursors
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnCursors", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnCutoff.
		/// </summary>
		public static System.Drawing.Bitmap btnCutoff
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnCutoff", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnCyclic.
		/// </summary>
		public static System.Drawing.Bitmap btnCyclic
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnCyclic", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnExportCSV.
		/// </summary>
		public static System.Drawing.Bitmap btnExportCSV
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnExportCSV", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnHelp.
		/// </summary>
		public static System.Drawing.Bitmap btnHelp
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnHelp", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnHorizontalCursor.
		/// </summary>
		public static System.Drawing.Bitmap btnHorizontalCursor
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnHorizontalCursor", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnJustifyCursor.
		/// </summary>
		public static System.Drawing.Bitmap btnJustifyCursor
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnJustifyCursor", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnLoadSettings.
		/// </summary>
		public static System.Drawing.Bitmap btnLoadSettings
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnLoadSettings", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnOptions.
		/// </summary>
		public static System.Drawing.Bitmap btnOptions
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnOptions", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnPan.
		/// </summary>
		public static System.Drawing.Bitmap btnPan
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnPan", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnParallelCursor.
		/// </summary>
		public static System.Drawing.Bitmap btnParallelCursor
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnParallelCursor", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnProperties.
		/// </summary>
		public static System.Drawing.Bitmap btnProperties
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnProperties", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnRef.
		/// </summary>
		public static System.Drawing.Bitmap btnRef
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnRef", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnSave.
		/// </summary>
		public static System.Drawing.Bitmap btnSave
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnSave", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnSaveSettings.
		/// </summary>
		public static System.Drawing.Bitmap btnSaveSettings
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnSaveSettings", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnStart.
		/// </summary>
		public static System.Drawing.Bitmap btnStart
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnStart", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnStart_Datatrace.
		/// </summary>
		public static System.Drawing.Bitmap btnStart_Datatrace
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnStart_Datatrace", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnStop.
		/// </summary>
		public static System.Drawing.Bitmap btnStop
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnStop", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnToRef.
		/// </summary>
		public static System.Drawing.Bitmap btnToRef
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnToRef", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnVerticalCursor.
		/// </summary>
		public static System.Drawing.Bitmap btnVerticalCursor
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnVerticalCursor", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomBox.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomBox
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomBox", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomInX.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomInX
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomInX", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomInY.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomInY
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomInY", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomJustifyX.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomJustifyX
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomJustifyX", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomJustifyY.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomJustifyY
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomJustifyY", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomOutX.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomOutX
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomOutX", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap btnZoomOutY.
		/// </summary>
		public static System.Drawing.Bitmap btnZoomOutY
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnZoomOutY", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap cart.
		/// </summary>
		public static System.Drawing.Bitmap cart
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cart", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap CompareIcon.
		/// </summary>
		public static System.Drawing.Bitmap CompareIcon
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CompareIcon", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap conveyorBelt.
		/// </summary>
		public static System.Drawing.Bitmap conveyorBelt
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conveyorBelt", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 400x200 bitmap CSExplanation_KNETCL.
		/// </summary>
		public static System.Drawing.Bitmap CSExplanation_KNETCL
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CSExplanation_KNETCL", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 400x200 bitmap CSExplanation_KTL.
		/// </summary>
		public static System.Drawing.Bitmap CSExplanation_KTL
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CSExplanation_KTL", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap dataTrace.
		/// </summary>
		public static System.Drawing.Bitmap dataTrace
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dataTrace", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap deltaF.
		/// </summary>
		public static System.Drawing.Bitmap deltaF
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("deltaF", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap DownloadAllParameter_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap DownloadAllParameter_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DownloadAllParameter_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap DownloadParameter_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap DownloadParameter_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DownloadParameter_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap emergencyStop.
		/// </summary>
		public static System.Drawing.Bitmap emergencyStop
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("emergencyStop", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap Export_Image.
		/// </summary>
		public static System.Drawing.Bitmap Export_Image
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Export_Image", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap ExportParameters_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap ExportParameters_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ExportParameters_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap FFT.
		/// </summary>
		public static System.Drawing.Bitmap FFT
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FFT", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 20x50 bitmap HArrowGray.
		/// </summary>
		public static System.Drawing.Bitmap HArrowGray
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HArrowGray", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 20x50 bitmap HArrowGreen.
		/// </summary>
		public static System.Drawing.Bitmap HArrowGreen
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HArrowGreen", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 320x240 bitmap HighRigidity.
		/// </summary>
		public static System.Drawing.Bitmap HighRigidity
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HighRigidity", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap HLinear.
		/// </summary>
		public static System.Drawing.Bitmap HLinear
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HLinear", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap horizontalBallscrew.
		/// </summary>
		public static System.Drawing.Bitmap horizontalBallscrew
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("horizontalBallscrew", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap ImportParameters_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap ImportParameters_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ImportParameters_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 320x240 bitmap LowRigidity.
		/// </summary>
		public static System.Drawing.Bitmap LowRigidity
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LowRigidity", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap monitor.
		/// </summary>
		public static System.Drawing.Bitmap monitor
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("monitor", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap pinionDrivenCart.
		/// </summary>
		public static System.Drawing.Bitmap pinionDrivenCart
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pinionDrivenCart", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap Print_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap Print_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Print_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap PrintPreview_Image.
		/// </summary>
		public static System.Drawing.Bitmap PrintPreview_Image
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PrintPreview_Image", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap PrintSetup_Image.
		/// </summary>
		public static System.Drawing.Bitmap PrintSetup_Image
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PrintSetup_Image", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap rackAndPinion.
		/// </summary>
		public static System.Drawing.Bitmap rackAndPinion
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rackAndPinion", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap ResetAllParameter_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap ResetAllParameter_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ResetAllParameter_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap ResetParameter_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap ResetParameter_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ResetParameter_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap rollFeeder.
		/// </summary>
		public static System.Drawing.Bitmap rollFeeder
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rollFeeder", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap saveToEEPROM.
		/// </summary>
		public static System.Drawing.Bitmap saveToEEPROM
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("saveToEEPROM", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap settings_16x16.
		/// </summary>
		public static System.Drawing.Bitmap settings_16x16
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("settings_16x16", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap start.
		/// </summary>
		public static System.Drawing.Bitmap start
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("start", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap stop.
		/// </summary>
		public static System.Drawing.Bitmap stop
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap suspension.
		/// </summary>
		public static System.Drawing.Bitmap suspension
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("suspension", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap trun.
		/// </summary>
		public static System.Drawing.Bitmap trun
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("trun", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap turntable.
		/// </summary>
		public static System.Drawing.Bitmap turntable
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("turntable", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap UploadAllParameter_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap UploadAllParameter_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("UploadAllParameter_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 23x23 bitmap UploadParameter_Image_23.
		/// </summary>
		public static System.Drawing.Bitmap UploadParameter_Image_23
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("UploadParameter_Image_23", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap verticalBallscrew.
		/// </summary>
		public static System.Drawing.Bitmap verticalBallscrew
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("verticalBallscrew", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 80x80 bitmap VLinear.
		/// </summary>
		public static System.Drawing.Bitmap VLinear
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("VLinear", resourceCulture); }
		}

		/// <summary>
		/// Gets a new copy of the 16x16 bitmap warning.
		/// </summary>
		public static System.Drawing.Bitmap warning
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("warning", resourceCulture); }
		}
	}
}
