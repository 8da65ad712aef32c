namespace Omron.Drives.FunctionBlocks
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using Omron.Common.DataModel;
  using Omron.Common.DataModel.Extensions;

  /// <summary>
  /// <para>Represents an EZ-SQ program tracer.</para>
  /// <para>Class: EzSQProgramTracer.</para>
  /// </summary>
  public class EzSQProgramTracer : ProgramTracer
  {
    /// <summary>
    /// The number of tasks to look for.
    /// </summary>
    private int tasks;

    /// <summary>
    /// Initializes a new instance of the EzSQProgramTracer class.
    /// </summary>
    public EzSQProgramTracer()
    {
      // The task count is fixed at construction, either 5 or 1. Later changes to program support
      // are not picked up by an existing tracer.
      EzSQProgram program = new EzSQProgram();
      this.tasks = program.Is5TasksSupported ? 5 : 1;
    }

    /// <summary>
    /// <para>Returns the current program status.</para>
    /// <para>Method: GetProgramStatus.</para>
    /// </summary>
    /// <param name="parameters">A list of parameters to be parsed in order to get the program status.</param>
    /// <returns>One trace info per task.</returns>
    public override ICollection<ICAProgramTraceInfo> GetProgramStatus(ICollection<ICAParameter> parameters)
    {
      List<ICAProgramTraceInfo> ret = new List<ICAProgramTraceInfo>(this.tasks);
      string[] codeRoles = new string[this.tasks];
      string[] statusRoles = new string[this.tasks];

      for (int i = 1; i <= this.tasks; i++)
      {
        // Each task starts as line 0 and NotDefined, so a task with no matching parameter is still
        // reported. The role names are 1-based, for example FB_H_MONTASKLINE1 for task index 0.
        ret.Add(new ProgramTraceInfo(i, 0, TasksStatusInfo.NotDefined));
        codeRoles[i - 1] = string.Format(CultureInfo.InvariantCulture, "FB_H_MONTASKLINE{0}", i);
        statusRoles[i - 1] = string.Format(CultureInfo.InvariantCulture, "FB_H_MONTASKSTATUS{0}", i);
      }

      foreach (var p in parameters)
      {
        if (p.Roles.Contains("FBMON"))
        {
          // Using LINQ in this particular case was overkill (and most possibly worse).
          for (int i = 0; i < this.tasks; i++)
          {
            // Reading a line value marks the task Running. A status parameter processed afterwards
            // overwrites that, so the final status depends on the order of the parameters.
            if (p.Roles.Contains(codeRoles[i])) // Code Role
            {
              ret[i].ProgramInternalLine = GetInternalLine(p);
              ret[i].Status = TasksStatusInfo.Running;
              // Only the first matching role per parameter is used, so a parameter carrying
              // several task roles updates only the lowest task.
              break;
            }
            else if (p.Roles.Contains(statusRoles[i])) // Status Role
            {
              ret[i].Status = GetStatus(p);
              break;
            }
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// <para>Gets the internal (EzSQ) line.</para>
    /// <para>Method: GetInternalLine.</para>
    /// </summary>
    /// <param name="param">The parameter to parse.</param>
    /// <returns>The parsed line.</returns>
    private static int GetInternalLine(ICAParameter param)
    {
      // The drive value is truncated toward zero by the cast. This assumes DriveValue is numeric
      // and within the range of int.
      return (int)param.DriveValue;
    }

    /// <summary>
    /// <para>Gets the internal (EzSQ) status.</para>
    /// <para>Method: GetStatus.</para>
    /// </summary>
    /// <param name="param">The parameter to parse.</param>
    /// <returns>The parsed status.</returns>
    private static TasksStatusInfo GetStatus(ICAParameter param)
    {
      int i = (int)param.DriveValue;

      // Stop (0) and error stop (3) are both reported as Nothing. Any code not listed here, such
      // as 2, maps to NotDefined.
      switch (i)
      {
        case 0: // Easy SequENCER Stop
        case 3: // Easy SequnENCER Error Stop
          return TasksStatusInfo.Nothing;
        case 1: // Easy SequENCER Run
          return TasksStatusInfo.Running;
        case 4: // Easy SequENCER Watch
          return TasksStatusInfo.Breakpoint;
        default:
          return TasksStatusInfo.NotDefined;
      }
    }
  }
}
