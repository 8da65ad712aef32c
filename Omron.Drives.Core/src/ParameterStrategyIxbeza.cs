using System.Collections.Generic;
using System.ComponentModel;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Ixbeza parameter strategy. Every hook does nothing except reset to default.
    /// </summary>
    public class ParameterStrategyIxbeza : IParameterStrategy
    {
        #region Constructor

        public ParameterStrategyIxbeza()
        {
            // No mapping is required for Ixbeza drive family
        }

        #endregion

        #region IParameterStrategy Members

        public IParameterManager ParameterManager { get; set; }

        public void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e)
        {
            // No specific implementation
        }

        public void ProcessDownload(ref List<IParameter> parameterList)
        {
            // No specific implementation
        }

        public void ProcessUpload(ref List<IParameter> parameterList)
        {
            // No specific implementation
        }

        public void PreProcessUpload(ref List<IParameter> parametersList)
        {
            // No specific implementation
        }

        public void PostProcessUpload(ref List<IParameter> parametersList)
        {
            // No specific implementation
        }

        public void PreProcessDownload(ref List<IParameter> parametersList)
        {
            // No specific implementation
        }

        public void PostProcessDownload(ref List<IParameter> parametersList)
        {
            // No specific implementation
        }

        public void ResetToDefault(ref List<IParameter> parametersList)
        {
            // Special handling of Units parameter
            // Note that there could be multiple parameters with same role of Units (like 500W 1FL182-KwU ENCSIZ)
            List<Parameter> unitsParams = ParameterHelper.FindParametersByRole("UNITS", parametersList);
            foreach (Parameter unitsParam in unitsParams)
            {
                // Parameters marked NotReset keep their current value.
                if (unitsParam.ParameterDataManager.NotReset == false && unitsParam.CurrentValue != unitsParam.DefaultValue)
                {
                    unitsParam.CurrentValue = unitsParam.DefaultValue;
                }
            }
        }

        public void PreProcessImport(ICollection<ICAParameter> parametersList)
        {
            // No specific implementation
        }

        public void PreProcessCompare(ref List<IParameter> parametersList)
        {
            // No specific implementation
        }

        public void PostProcessCompare(ref List<IParameter> parametersList)
        {
            // No specific implementation
        }
        #endregion
    }
}
