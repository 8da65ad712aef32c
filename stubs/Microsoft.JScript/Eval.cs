// Stand-in for Microsoft.JScript.Eval of the Microsoft.JScript assembly; the source is evaluated by Jint.
namespace Microsoft.JScript
{
	using Microsoft.JScript.Vsa;

	/// <summary>
	/// Evaluates script source.
	/// </summary>
	public static class Eval
	{
		/// <summary>
		/// Evaluates the source and returns the value of its last statement
		/// (bool, double, string, null for undefined/null, or the object itself).
		/// </summary>
		/// <param name="source">The script.</param>
		/// <param name="engine">The engine to run it in.</param>
		/// <returns>The completion value.</returns>
		public static object JScriptEvaluate(object source, VsaEngine engine)
		{
			return engine.Engine.Evaluate(source.ToString()).ToObject();
		}
	}
}
