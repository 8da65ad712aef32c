using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Names given to StartMonitor, StopMonitor and GetMonitorContext must come from
    /// SupportedMonitorCategories.
    /// </summary>
    public interface ICAStatusManager
    {
        /// <summary>
        /// Status category names for monitoring from drive.
        /// </summary>
        ICollection< String > SupportedMonitorCategories { get; set; }
        
        /// <summary>
        /// Start and stop should be called in pairs for each category name.
        /// </summary>
        void StartMonitor( string statusCategoryName );
        void StopMonitor( string statusCategoryName );

        /// <summary>
        /// Gets a monitor context from the status manager.
        /// </summary>
        /// <remarks>Different manager instances may have overlapping names for monitor categories, so you should use 
        /// only manager-specific names.</remarks>
        ICAMonitorContext GetMonitorContext( string statusCategoryName );
    }
}
