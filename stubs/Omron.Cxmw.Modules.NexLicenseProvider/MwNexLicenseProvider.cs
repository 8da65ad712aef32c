// Stand-in for Omron.Cxmw.Modules.NexLicenseProvider.MwNexLicenseProvider, the licence provider named by
// HttpConnection's [LicenseProvider]. There is no licence server here, so every request is refused.
namespace Omron.Cxmw.Modules.NexLicenseProvider
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Licence provider that always refuses: it hands out a <see cref="CommonNexLicense"/> whose
	/// <see cref="CommonNexLicense.IsLicensed"/> is false.
	/// </summary>
	public class MwNexLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Gets the (refused) licence for an instance of the given type.
		/// </summary>
		/// <param name="context">The licence context.</param>
		/// <param name="type">The licensed type.</param>
		/// <param name="instance">The instance asking for the licence.</param>
		/// <param name="allowExceptions">Unused: a refused licence is returned, not thrown.</param>
		/// <returns>A licence that is not valid.</returns>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new CommonNexLicense(type, false);
		}
	}
}
