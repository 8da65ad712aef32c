using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
    /// <summary>
    /// Error manager interface
    /// </summary>
    public interface IErrorManager
    {
        #region Properties
        /// <summary>
        /// Gets or sets the device details.
        /// </summary>
        string DeviceDetails { get; set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        ICALogger Logger { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Checks for an error in the response.
        /// </summary>
        /// <param name="response">The response to check.</param>
        void CheckError(object response);

        /// <summary>
        /// Checks the error.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="ignoreAlarms">if set to <c>true</c> [ignore alarms].</param>
        /// <param name="ignoreOptionBoardErrors">if set to <c>true</c> [ignore option board errors].</param>
        void CheckError(object response,bool ignoreAlarms,bool ignoreOptionBoardErrors);

        #endregion
    }
}
