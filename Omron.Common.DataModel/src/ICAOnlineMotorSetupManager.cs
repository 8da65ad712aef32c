/*
 * Runs online motor setup: Start reports through a progress monitor, ForceStop stops it, and
 * Finished signals the end.
 */
using System;

namespace Omron.Common.DataModel
{
    public interface ICAOnlineMotorSetupManager
    {
        event EventHandler< OnlineMotorSetupFinishedEventArgs > Finished;        
        
        void Start(ICAProgressMonitor monitor);
        void ForceStop();
    }
}
