/*
 * One trace entry of a program: a task number, its internal line and its TasksStatusInfo status,
 * all settable.
 */
namespace Omron.Common.DataModel
{
    public interface ICAProgramTraceInfo
    {
        int Task { get; set; }
        int ProgramInternalLine { get; set; }
        TasksStatusInfo Status { get; set; }
    }
}
