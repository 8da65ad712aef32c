using Omron.Common.DataModel;

namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    /// <summary>
    /// Gain operation helper.
    /// </summary>
    public class GainOperationHelper
    {
        /// <summary>
        /// To specify the pooling waiting time
        /// </summary>
        public const short PoolingWaitingTime = 1000;

        /// <summary>
        /// Maximum gain pooling requests.
        /// </summary>
        private const int MaxPoolingRequests = 30;

        /// <summary>
        /// Gain modes.
        /// </summary>
        /// <remarks>Used to avoid "Magic numbers"</remarks>
        public enum GainSettingMode
        {
            /// <summary>
            /// Initialize gain mode.
            /// </summary>
            Initialize = 0,

            /// <summary>
            /// Set gain mode.
            /// </summary>
            SetGain = 1,

            /// <summary>
            /// Set feedback and S-curve mode.
            /// </summary>
            SetFBAndCS = 2,

            /// <summary>
            /// Lock mode.
            /// </summary>
            Lock = 4
        }

        /// <summary>
        /// Gets a value indicating whether the Gain operation has been completed.
        /// True if needs to be called again; false if gain operation finished successfully.
        /// </summary>
        /// <param name="result">To specify the result.</param>
        /// <param name="mode">Driver mode type.</param>
        /// <param name="executedTimes">To specify the executed times.</param>
        /// <returns>A value indicating whether the Gain operation has been completed.
        /// true if needs to be called again; false if gain operation finished successfully.</returns>
        public static bool GainOperationPooling(byte[] result, byte mode, int executedTimes)
        {
            // The status byte is at offset 2 of the reply; a reply shorter than 3 bytes throws
            // IndexOutOfRangeException.
            bool res = true;

            byte CMDStatus = result[2];
            // A mode not in GainSettingMode leaves res true, so the caller keeps polling.
            switch ((GainSettingMode)mode)
            {
                case GainSettingMode.Initialize:
                    // Initialize uses its own status codes: 0 is success here, while for the other
                    // modes 0 means not running.
                    switch ((InitializationGainCondition)CMDStatus)
                    {
                        case InitializationGainCondition.FinishedSuccessfully:
                            res = false;
                            break;

                        case InitializationGainCondition.Initializing:
                        case InitializationGainCondition.UpdatingMode:
                            res = true;
                            break;

                        case InitializationGainCondition.FinishedAbnormally:
                            throw new OnlineMotorSetupException("Operation finished abnormally");

                        default:
                            throw new MiddlewareProviderException("Unexpected gain setting command condition returned");
                    }

                    break;

                case GainSettingMode.SetGain:
                case GainSettingMode.SetFBAndCS:
                case GainSettingMode.Lock:
                    switch ((GainCondition)CMDStatus)
                    {
                        case GainCondition.NotRunning:
                            // "Not running" is allowed only for the first 30 polls; with a 1000 ms
                            // wait that is about 30 s before start-up is treated as failure.
                            if (executedTimes > MaxPoolingRequests)
                            {
                                throw new OnlineMotorSetupException("Gain operation command doesn't start.");
                            }

                            res = true;
                            break;

                        // While running there is no poll limit here; any timeout must come from
                        // the caller.
                        case GainCondition.Running:
                            res = true;
                            break;

                        case GainCondition.FinishedSuccessfully:
                            res = false;
                            break;

                        case GainCondition.FinishedAbnormally:
                            throw new OnlineMotorSetupException("Operation finished abnormally");

                        default:
                            throw new MiddlewareProviderException("Unexpected gain setting command condition returned");
                    }

                    break;
            }

            return res;
        }

        /// <summary>
        /// Gain operation command execution conditions.
        /// </summary>
        private enum GainCondition
        {
            /// <summary>
            /// Gain setting command not running.
            /// Try again.
            /// </summary>
            NotRunning = 0,

            /// <summary>
            /// Gain setting command finished ABNORMALLY.
            /// </summary>
            FinishedAbnormally = 3,

            /// <summary>
            /// Gain setting command running.
            /// Try again in 1s.
            /// </summary>
            Running = 1,

            /// <summary>
            /// Gain setting command finished SUCCESSFULLY.
            /// Gain operation finished.
            /// </summary>
            FinishedSuccessfully = 2
        }

        /// <summary>
        /// Gain operation initialization command execution conditions.
        /// </summary>
        private enum InitializationGainCondition
        {
            /// <summary>
            /// Gain setting command initialize SUCCESSFULLY.
            /// </summary>
            FinishedSuccessfully = 0,

            /// <summary>
            /// Gain initializing.
            /// </summary>
            Initializing = 1,

            /// <summary>
            /// Gain initialize running finished and did not mode update.
            /// </summary>
            UpdatingMode = 2,

            /// <summary>
            /// Gain setting command initialize ABNORMALLY.
            /// </summary>
            FinishedAbnormally = 3
        }
    }
}
