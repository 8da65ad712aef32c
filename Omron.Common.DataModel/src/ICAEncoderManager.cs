/*
 * Adds encoder and battery clear commands to everything the status manager interface already
 * offers.
 */
namespace Omron.Common.DataModel
{
    public interface ICAEncoderManager : ICAStatusManager
    {
        #region Properties
        #endregion

        #region Methods

        /// <summary>
        /// Clears the encoder.
        /// </summary>
        void ClearEncoder();
        void ClearBattery();

        #endregion
    }
}
