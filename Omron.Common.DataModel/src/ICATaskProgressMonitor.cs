/*
 * A progress monitor that also exposes its task name and total and current progress, and raises
 * events when the task or its progress changes.
 */
using System;

namespace Omron.Common.DataModel
{
    public interface ICATaskProgressMonitor : ICAProgressMonitor
    {
        event EventHandler TaskChanged;
        event EventHandler TaskProgressChanged;
        
        string TaskName { get; }

        int TotalProgress { get; }

        int CurrentProgress { get; }
    }
}
