/*
 * Parameter strategy for the GRT1 family that narrows multi-parameter uploads and compares to the
 * slice product codes present. Whenever the comm manager reports an IsOnline change and the device
 * is online, the slice count is read from the device into numberSlices. PreProcessUpload and
 * PreProcessCompare then use that count, and all other hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.Core;

namespace Omron.Drives.Core
{
    public class ParameterStrategyGRT1 : IParameterStrategy
    {

        #region Member Variables
        private const string SlicesCodeParameterRole = "SLICE_PRODUCT_CODE";
        private const string SlicesCountParameterRole = "SLICE_NUM";
        private ICoreDevice device;
        private Parameter paramNumSlices;
        /// <summary>
        /// Slice count from the last online read; 0 until a read has happened, and also 0 when the
        /// parameter is missing or the read fails.
        /// </summary>
        private int numberSlices;
        #endregion

        #region Constructor

        public ParameterStrategyGRT1(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("Parameter 'device' can not be null");
            }
            this.device = device;
            paramNumSlices = ParameterHelper.FindParameterByRole(SlicesCountParameterRole, this.device.Parameters.Values);
            // Every property change of the comm manager reaches the handler; only changes named
            // IsOnline are acted on.
            this.device.CommManager.PropertyChanged += new PropertyChangedEventHandler(OnDeviceOnlineChange);
        }
        #endregion


        #region IParameterStrategy Members

        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Reads the SLICE_NUM on device online.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        public void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsOnline")
            {
                return;
            }

            if (device.IsOnline)
            {
                // Convert.ToInt32 rounds the double drive value to the nearest integer, with ties
                // going to even.
                numberSlices = Convert.ToInt32(GetDeviceParameterValue(SlicesCountParameterRole), CultureInfo.InvariantCulture);
            }
        }

        public void ProcessDownload(ref List<IParameter> parameterList)
        {
        }

        public void ProcessUpload(ref List<IParameter> parameterList)
        {
        }

        public void PreProcessUpload(ref List<IParameter> parametersList)
        {
            // A single-parameter upload is left unchanged; only larger lists are replaced.
            if (parametersList.Count == 1)
            {
                return;
            }

            List<Parameter> productCodeParams = ParameterHelper.FindParametersByRole(SlicesCodeParameterRole, device.Parameters.Values);
            // Example: with numberSlices 3 and 8 product code parameters, the caller's list
            // becomes the first 3 in the order FindParametersByRole returns them. With fewer
            // product codes than slices, the list is kept.
            if (productCodeParams.Count > 0 && productCodeParams.Count >= numberSlices)
            {
                parametersList = productCodeParams.GetRange(0, numberSlices).Cast<IParameter>().ToList();
            }
        }

        public void PostProcessUpload(ref List<IParameter> parametersList)
        {
        }

        public void PreProcessCompare(ref List<IParameter> parametersList)
        {
            // Compare uses the same narrowing as upload.
            PreProcessUpload(ref parametersList);
        }

        public void PostProcessCompare(ref List<IParameter> parametersList)
        {
        }

        public void PreProcessDownload(ref List<IParameter> parametersList)
        {
        }

        public void PostProcessDownload(ref List<IParameter> parametersList)
        {
        }

        public void ResetToDefault(ref List<IParameter> parametersList)
        {
        }

        public void PreProcessImport(ICollection<ICAParameter> parametersList)
        {
        }
        #endregion


        #region Private methods
        /// <summary>
        /// Reads the parameter for the role from the device and returns its DriveValue. Returns 0
        /// when no parameter has the role or the read throws; the failure goes only to Trace
        /// output.
        /// </summary>
        private double GetDeviceParameterValue(string parameterRole)
        {
            Parameter SlicesParamByRole = ParameterHelper.FindParameterByRole(parameterRole, device.Parameters.Values);
            try
            {
                if (SlicesParamByRole != null)
                {
                    device.CommManager.ReadParameter(SlicesParamByRole);
                    return SlicesParamByRole.DriveValue;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("Error reading parameter {0}. Error: {1}", SlicesParamByRole.Index, e.Message));
            }

            return 0;
        }
        #endregion
    }
}
