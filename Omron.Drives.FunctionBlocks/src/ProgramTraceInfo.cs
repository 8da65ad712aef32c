using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Stores the task, the program internal line and the run status used for tracing; by default
    /// these are task 0, line 0 and Stop.
    /// </summary>
    public class ProgramTraceInfo : ICAProgramTraceInfo
    {
        public ProgramTraceInfo()
        {
            Task = 0;
            ProgramInternalLine = 0;
            Status = TasksStatusInfo.Stop;
         }

        public ProgramTraceInfo(int task, int line, TasksStatusInfo status)
        {
            Task = task;
            ProgramInternalLine = line;
            Status = status;
        }

        #region ICAProgramTraceInfo Members

        public int Task { get; set; }

        public int ProgramInternalLine { get; set; }

        public TasksStatusInfo Status { get; set; }

        #endregion
    }
}
