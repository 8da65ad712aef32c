using System.Collections.Generic;
using System.ComponentModel;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Copies parameter sets on one device. Call Initialize before copying. DoCopyParameters
    /// reports progress through both the monitor and the BackgroundWorker and returns false on
    /// failure.
    /// </summary>
    public interface ICACopySetsManager
    {
        #region Properties

        /// <summary>
        /// Gets the associated device.
        /// </summary>
        /// <value>The device.</value>
        ICADevice Device { get; }

        /// <summary>
        /// Gets the copy options.
        /// </summary>
        /// <value>The copy options.</value>
        ICollection<string> CopyOptions { get; }

        /// <summary>
        /// Gets or Sets the value if the application is online.
        /// </summary>
        /// <value><c>true</c> if this instance is online; otherwise, <c>false</c>.</value>
        bool IsOnline { get; }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes this manager.
        /// </summary>
        void Initialize();
       /// <summary>
       /// Copies parameters
       /// </summary>
       /// <param name="copyValue">Value of copy action</param>
       /// <param name="monitor">Associated progress monitor</param>
       /// <param name="worker">Associated background worker</param>
       /// <returns>success</returns>
        bool DoCopyParameters(int copyValue, ICAProgressMonitor monitor,BackgroundWorker worker);

        /// <summary>
        /// Re-reads the parameter set selected by copyValue after it has changed.
        /// </summary>
        void ReadParametersSetChanged(int copyValue);
        #endregion
    }
}
