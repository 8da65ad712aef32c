/*
 * Keeps the base encoder monitoring behavior and changes only the array index where encoder data
 * begins; the constructor passes device and context to the base unchanged.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// TJ2: G5ETC monitoring strategy for encoder channel
    /// </summary>
    internal class G5EtcTJ2MonitorEncoderStrategy : G5EtcMonitorEncoderStrategy
    {
        private const int EncoderArrayDataStartIndexValue = 4;

        public G5EtcTJ2MonitorEncoderStrategy(ICoreDevice device, ICAMonitorContext context) : base(device, context)
        {
        }

        /// <summary>
        /// The base class reads this index to find the encoder values, which here start at element
        /// 4.
        /// </summary>
        protected override int EncoderArrayDataStartIndex
        {
            get { return EncoderArrayDataStartIndexValue; }
        }
    }
}
