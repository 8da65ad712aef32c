using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Represents an activity to be dealt by a ICADeviceExecutor.
    /// </summary>
    public interface ICATask : ICAProgressMonitor
    {   
        /// <summary>
        /// A progress monitor that also raises events, so a UI can follow a job run by an executor.
        /// </summary>
        event EventHandler TaskStarted;
        event EventHandler TaskFinished;
        event EventHandler< TaskProgressChangedEventArgs > TaskProgressChanged;
        
        string TaskName { get; }

        /// <summary>
        /// CurrentProgress counts up toward TotalProgress.
        /// </summary>
        int TotalProgress { get; }
        
        int CurrentProgress { get; }
    }
}
