// Stand-in for the NationalInstruments.Analysis.Math and NationalInstruments.Analysis.Signals namespaces of the
// Measurement Studio analysis assembly. The program only imports them (041); it uses none of their types, so each
// holds just the namespace's description.
namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Mathematics routines; the program uses none of them.
	/// </summary>
	public static class NamespaceDoc
	{
	}
}

namespace NationalInstruments.Analysis.Signals
{
	/// <summary>
	/// Signal generation routines; the program uses none of them.
	/// </summary>
	public static class NamespaceDoc
	{
	}
}
