// Namespaces of this assembly that the drive core imports (Omron.Drives.Core) but reads nothing from yet.

namespace Omron.Common.Resources.Catalog
{
	/// <summary>
	/// Marks the namespace of the catalog resources.
	/// </summary>
	public static class CatalogResources
	{
	}
}

namespace Omron.Common.Resources.I18N
{
	/// <summary>
	/// Marks the namespace of the language resources.
	/// </summary>
	public static class LanguageResources
	{
	}
}
