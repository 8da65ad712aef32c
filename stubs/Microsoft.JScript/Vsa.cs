// Stand-in for Microsoft.JScript.Vsa (VsaEngine, INeedEngine) of the Microsoft.JScript assembly; the engine wraps a Jint engine.
namespace Microsoft.JScript.Vsa
{
	using System;

	/// <summary>
	/// A script engine; evaluations made with it share one Jint engine (and so their global functions and variables).
	/// </summary>
	public class VsaEngine
	{
		/// <summary>
		/// The Jint engine that evaluates the code.
		/// </summary>
		internal readonly Jint.Engine Engine = new Jint.Engine();

		/// <summary>
		/// Creates an engine for code that runs on behalf of the given type.
		/// </summary>
		/// <param name="callerTypeHandle">Handle of the calling type.</param>
		/// <returns>A new engine.</returns>
		public static VsaEngine CreateEngineWithType(RuntimeTypeHandle callerTypeHandle)
		{
			return new VsaEngine();
		}
	}
}

namespace Microsoft.JScript
{
	using Microsoft.JScript.Vsa;

	/// <summary>
	/// Implemented by objects that hold the engine used for evaluation.
	/// </summary>
	public interface INeedEngine
	{
		/// <summary>Gets the engine.</summary>
		/// <returns>The engine.</returns>
		VsaEngine GetEngine();

		/// <summary>Sets the engine.</summary>
		/// <param name="engine">The engine.</param>
		void SetEngine(VsaEngine engine);
	}
}
