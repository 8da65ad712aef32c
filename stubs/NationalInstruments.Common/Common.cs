// Stand-in for the NationalInstruments.Common namespace of the Measurement Studio common assembly. The program
// only imports the namespace (041); it uses none of its types, so this holds just the namespace's description.
namespace NationalInstruments.Common
{
	/// <summary>
	/// Common Measurement Studio types; the numeric ones the program uses live in the NationalInstruments namespace.
	/// </summary>
	public static class NamespaceDoc
	{
	}
}
