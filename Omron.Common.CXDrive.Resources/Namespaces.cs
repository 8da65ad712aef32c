// A namespace of this assembly that the function blocks part imports (XmlProgramSerializer) but reads nothing from yet.

namespace Omron.Common.CXDrive.Resources.Extensions
{
	/// <summary>
	/// Marks the namespace of the resource extensions.
	/// </summary>
	public static class ResourceExtensions
	{
	}
}
