using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Default implementation for a parameter data manager
    /// </summary>
    [Serializable]
    public class ParameterDataManagerDefault : BaseParameterDataManager
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the ParameterDataManagerDefault class.
        /// </summary>
        /// <param name="device">The device.</param>
        public ParameterDataManagerDefault(ICADevice device)
            : base(device)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current Visibility setting for the Parameter
        /// </summary>
        public override bool IsVisible
        {
            // A parameter is hidden when it is a control parameter, even if CheckIsVisible allows
            // it.
            get
            {
                return CheckIsVisible() && !IsControl();
            }
        }

      

        /// <summary>
        /// The default is read and written for the current control method, so the value seen
        /// depends on which control method is active.
        /// </summary>
        public override double Default
        {
            get
            {
                // The stored default goes through ConvertValue before it is returned.
                return ConvertValue(GetDefaultValue(GetControlMethod()));
            }

            set
            {
                SetDefaultValue(value, GetControlMethod());
            }
        }

        #endregion
    }
}
