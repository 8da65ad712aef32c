namespace Omron.Drives.FunctionBlocks
{
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Omron.Common.DataModel;

  /// <summary>
  /// <para>Represents a generic program tracer.</para>
  /// <para>Class: ProgramTracer.</para>
  /// </summary>
  public class ProgramTracer : IProgramTracer
  {
    #region IProgramTracer Methods
    /// <summary>
    /// <para>Returns the current program status.</para>
    /// <para>Method: GetProgramStatus.</para>
    /// </summary>
    /// <param name="parameters">A list of parameters to be parsed in order to get the program status.</param>
    /// <returns>An empty collection.</returns>
    public virtual ICollection<ICAProgramTraceInfo> GetProgramStatus(ICollection<ICAParameter> parameters)
    {
      // The base tracer reports no tasks. Derived tracers supply the per-drive decoding.
      List<ICAProgramTraceInfo> ret = new List<ICAProgramTraceInfo>();
      return ret;
    }
    #endregion IProgramTracer Methods
  }
}
