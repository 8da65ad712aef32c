/*
 * Transfers and watches a device's parameters. Upload, download and reset each have an
 * all-parameters form and a form taking index names, all reporting through an ICAProgressMonitor;
 * download can also be told whether to notify that a power restart is needed. Settable flags steer
 * transfers and what is shown, and four events report changes, monitor updates, command errors and
 * bulk actions.
 */
using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{    
    public interface ICAParameterManager
    {
        event EventHandler< ParameterChangedEventArgs > ParameterChanged;        
        event EventHandler<ParameterChangedEventArgs> ParameterMonitorChanged;   
        event EventHandler<ParameterChangedEventArgs> ParameterCommandError;
        event EventHandler<BulkActionEventArgs> ParameterBulkActionExecuted;

        bool EnableTransferWarning { get; set; }
        bool AutoDownload { get; set; }  
        bool AllowOutOfRange { get; set; }       
        bool AllowDownloadInvalid { get; set; }        
		bool IgnoreParameterError { get; set; }
        bool ShowReservedParameters { get; set; }
        bool ShowHiddenParameters { get; set; }
		bool ResetSelectionMode { get; set; }
		bool ShowRestartMessage { get; set; }
        
        void UploadParameter( ICAProgressMonitor monitor );
        void UploadParameter( string[] indexNames, ICAProgressMonitor monitor );

        void DownloadParameter(ICAProgressMonitor monitor);
        void DownloadParameter(ICAProgressMonitor monitor, bool notifyRestartPower);
        void DownloadParameter(string[] indexNames, ICAProgressMonitor monitor);
        void DownloadParameter(string[] indexNames, ICAProgressMonitor monitor, bool notifyRestartPower);

        void ResetParameter( ICAProgressMonitor monitor );
        void ResetParameter( string[] indexNames, ICAProgressMonitor monitor );
        void ResetParameter(string[] indexNames, ICAProgressMonitor monitor, bool checkReset);

        /// <summary>
        /// Takes a role string, such as a ParameterRoleConstants value, and returns the matching
        /// parameters as an IList.
        /// </summary>
        IList< ICAParameter > FindParametersByRole( string role );

        /// <summary>
        /// Starting returns a bool and stopping returns nothing, so only the start reports success.
        /// </summary>
        bool StartMonitoringParameter( ICAParameter parameter );
        void StopMonitoringParameter( ICAParameter parameter );
		void UploadParameterDriveValue(ICAProgressMonitor monitor);
    }
}
