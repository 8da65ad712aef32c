using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Parameter strategy for GX family. 
    /// </summary>
    public class ParameterStrategyGX : IParameterStrategy
    {
        private const string DeviceResetParameterRole = "DEVICE_RESET";

        private ICoreDevice device;

        /// <summary>
        /// Initializes a new instance of the ParameterStrategyGX class.
        /// </summary>
        /// <param name="device">Device that this strategy will operate with</param>
        public ParameterStrategyGX(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("Parameter 'device' can not be null");
            }

            this.device = device;
            // The handler is subscribed to the comm manager's PropertyChanged and is never
            // unsubscribed here.
            this.device.CommManager.PropertyChanged += this.OnDeviceOnlineChange;
        }
        
        /// <summary>
        /// Gets or sets parameter manager for this strategy
        /// </summary>
        public IParameterManager ParameterManager
        {
            get; set;
        }

        /// <summary>
        /// Method to call when the drive has gone online or offline
        /// </summary>
        /// <param name="sender">Device object</param>
        /// <param name="e">Event arguments</param>
        public void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Process the download
        /// </summary>
        /// <param name="parameterList">List of parameters to perform the Download</param>
        public void ProcessDownload(ref List<IParameter> parameterList)
        {
        }

        /// <summary>
        /// Process the upload
        /// </summary>
        /// <param name="parameterList">List of parameters to perform the upload</param>
        public void ProcessUpload(ref List<IParameter> parameterList)
        {
        }

        /// <summary>
        /// Pre process the upload
        /// </summary>
        /// <param name="parametersList">List of parameters about to be uploaded</param>
        public void PreProcessUpload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Post process the upload
        /// </summary>
        /// <param name="parametersList">List of parameters already uploaded</param>
        public void PostProcessUpload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Pre process the Compare
        /// </summary>
        /// <param name="parametersList">List of parameters about to be Compared</param>
        public void PreProcessCompare(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Post process the Compare
        /// </summary>
        /// <param name="parametersList">List of parameters already Compared</param>
        public void PostProcessCompare(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Pre process the Download
        /// </summary>
        /// <param name="parametersList">List of parameters about to be Downloaded</param>
        public void PreProcessDownload(ref List<IParameter> parametersList)
        {
            IParameter deviceResetParameter = ParameterHelper.FindParameterByRole<ICAParameter>(DeviceResetParameterRole, this.device.Parameters.Values);
            // A device reset parameter changed from its default is removed from the download, so
            // the download does not send it to the drive.
            if (deviceResetParameter != null && deviceResetParameter.CurrentValue != deviceResetParameter.DefaultValue)
            {
                parametersList.Remove(deviceResetParameter);
            }
        }

        /// <summary>
        /// Post process the Download
        /// </summary>
        /// <param name="parametersList">List of parameters already Downloaded</param>
        public void PostProcessDownload(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Pre process the reset to default.
        /// </summary>
        /// <param name="parametersList">List of parameters about to be reset to default</param>
        public void ResetToDefault(ref List<IParameter> parametersList)
        {
        }

        /// <summary>
        /// Pre process the import.
        /// </summary>
        /// <param name="parametersList">List of parameters about to be imported</param>
        public void PreProcessImport(ICollection<ICAParameter> parametersList)
        {
        }

        private double GetDeviceParameterValue(string parameterRole)
        {
            Parameter parameter = ParameterHelper.FindParameterByRole<ICAParameter>(parameterRole, this.device.Parameters.Values);
            try
            {
                if (parameter != null)
                {
                    this.device.CommManager.ReadParameter(parameter);
                    // The value is read from the drive first, and the drive value is returned.
                    return parameter.DriveValue;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("Error reading parameter {0}. Error: {1}", parameter.Index, e.Message));
            }

            // Returns 0 when the role is missing or the read fails, which cannot be told apart
            // from a real 0.
            return 0;
        }
    }
}
