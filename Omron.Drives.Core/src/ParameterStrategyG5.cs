using System;
using System.Collections.Generic;
using Omron.Drives.BaseClasses;
using Omron.Common.DataModel;
using System.ComponentModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Strategy that exposes generic methods for parameter management
    /// specific to G5 device series
    /// </summary>
    public class ParameterStrategyG5 : IParameterStrategy
    {
        #region Fields
        /// <summary>
        /// The device is stored but no method in this class uses it.
        /// </summary>
        private readonly ICoreDevice device;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the ParameterStrategyG5 class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <exception cref="System.ArgumentNullException">device cannot be null</exception>
        public ParameterStrategyG5(ICoreDevice device)
        {
            // The string passed here becomes the exception's ParamName, not its message.
            if (device == null)
            {
                throw new ArgumentNullException("device cannot be null");
            }

            this.device = device;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the parameter manager.
        /// </summary>
        public IParameterManager ParameterManager { get; set; }
        #endregion

        #region Method

        /// <summary>
        /// Method for Handling device Online Change
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Argument</param>
        public void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Processes the download.
        /// </summary>
        /// <param name="parameterList">The parameter list.</param>
        public void ProcessDownload(ref List<IParameter> parameterList)
        {
        }

        /// <summary>
        /// Processes the upload.
        /// </summary>
        /// <param name="parameterList">The parameter list.</param>
        public void ProcessUpload(ref List<IParameter> parameterList)
        {
        }

        /// <summary>
        /// Method for Startegy specific pre Upload processing
        /// </summary>
        /// <param name="parametersList">The parameters list.</param>
        public void PreProcessUpload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for Startegy specific post Upload processing
        /// </summary>
        /// <param name="parametersList">The parameters list.</param>
        public void PostProcessUpload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for Startegy specific pre Download processing
        /// </summary>
        /// <param name="parametersList">The parameters list.</param>
        public void PreProcessDownload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for Startegy specific post Download processing
        /// </summary>
        /// <param name="parametersList">The parameters list.</param>
        public void PostProcessDownload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for reseting Paramters to default
        /// </summary>
        /// <param name="parametersList">List of paramters</param>
        public void ResetToDefault(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for Startegy specific pre Import processing
        /// </summary>
        /// <param name="parametersList">Machine control parameters</param>
        public void PreProcessImport(ICollection<ICAParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for Startegy specific pre Compare processing
        /// </summary>
        /// <param name="parametersList">The parameters list.</param>
        public void PreProcessCompare(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Method for Startegy specific post Compare processing
        /// </summary>
        /// <param name="parametersList">The parameters list.</param>
        public void PostProcessCompare(ref List<IParameter> parametersList)
        {
        }

        #endregion
    }
}
