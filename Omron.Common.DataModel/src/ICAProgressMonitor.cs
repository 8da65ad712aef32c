/*
 * Reports progress: BeginTask with a total, Subtask names, Worked with units done, EndTask to
 * close, and Canceled for the worker to check.
 */
namespace Omron.Common.DataModel
{
    public interface ICAProgressMonitor
    {
        bool Canceled { get; }

        void BeginTask( string taskName, int total );
        void Subtask( string taskName );
        void Worked( int unitsWorked );
        void EndTask();
    }
}
