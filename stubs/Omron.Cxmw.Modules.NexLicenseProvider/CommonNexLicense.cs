// Stand-in for Omron.Cxmw.Modules.NexLicenseProvider.CommonNexLicense, the licence handed out by the licence
// provider of the HTTP messaging module, with its warning dialog and log entries.
namespace Omron.Cxmw.Modules.NexLicenseProvider
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;

	/// <summary>
	/// Licence of a type, with the notices shown when it is not licensed.
	/// </summary>
	public class CommonNexLicense : License
	{
		/// <summary>
		/// The licensed type.
		/// </summary>
		private readonly Type licensedType;

		/// <summary>
		/// The warning dialog, made when first asked for.
		/// </summary>
		private NexLicenseWarningForm warningMsgBox;

		/// <summary>
		/// Initializes a new instance of the <see cref="CommonNexLicense"/> class.
		/// </summary>
		/// <param name="licensedType">The licensed type.</param>
		/// <param name="isLicensed">Whether the licence server granted the licence.</param>
		public CommonNexLicense(Type licensedType, bool isLicensed)
		{
			this.licensedType = licensedType;
			this.IsLicensed = isLicensed;
		}

		/// <summary>
		/// Gets a value indicating whether the licence was granted.
		/// </summary>
		public bool IsLicensed { get; private set; }

		/// <summary>
		/// Gets the licence state as text.
		/// </summary>
		public string License
		{
			get { return LicenseText(this.licensedType, this.IsLicensed); }
		}

		/// <summary>
		/// Gets the licence key (the licence state as text; there is no key).
		/// </summary>
		public override string LicenseKey
		{
			get { return this.License; }
		}

		/// <summary>
		/// Gets the dialog that warns that the licence was refused.
		/// </summary>
		public NexLicenseWarningForm WarningMsgBox
		{
			get { return this.warningMsgBox ?? (this.warningMsgBox = new NexLicenseWarningForm(this.License)); }
		}

		/// <summary>
		/// Writes a log entry telling there is no licence at all for the type.
		/// </summary>
		/// <param name="type">The type asking for the licence.</param>
		public static void WriteNoLicenseEvenLog(Type type)
		{
			Trace.TraceWarning(LicenseText(type, false));
		}

		/// <summary>
		/// Warns that there is no licence at all for the type.
		/// </summary>
		/// <param name="type">The type asking for the licence.</param>
		public static void ShowNoLicenseWarning(Type type)
		{
			Trace.TraceWarning(LicenseText(type, false));
		}

		/// <summary>
		/// Writes a log entry with the licence state.
		/// </summary>
		public void WriteEvenLog()
		{
			Trace.TraceWarning(this.License);
		}

		/// <summary>
		/// Releases the warning dialog.
		/// </summary>
		public override void Dispose()
		{
			if (this.warningMsgBox != null)
			{
				this.warningMsgBox.Dispose();
				this.warningMsgBox = null;
			}
		}

		/// <summary>
		/// Gets the licence state of a type as text.
		/// </summary>
		/// <param name="type">The licensed type.</param>
		/// <param name="isLicensed">Whether the licence was granted.</param>
		/// <returns>The text.</returns>
		private static string LicenseText(Type type, bool isLicensed)
		{
			return (type == null ? "NEX messaging" : type.FullName) + (isLicensed ? ": licensed." : ": no licence (refused by the licence server).");
		}
	}
}
