/*
 * Specializes the base encoder monitor strategy only by fixing its encoder array data start index
 * at zero.
 */
namespace Omron.Drives.Core
{
    class G5EtcNexMonitorEncoderStrategy : G5EtcMonitorEncoderStrategy
    {
        private const int EncoderArrayDataStartIndexValue = 0;

        /// <summary>
        /// Adds no state; both arguments pass straight to the base constructor.
        /// </summary>
        public G5EtcNexMonitorEncoderStrategy(ICoreDevice device, Common.DataModel.ICAMonitorContext context)
            : base(device, context) { }

        protected override int EncoderArrayDataStartIndex
        {
            get { return EncoderArrayDataStartIndexValue; }
        }
    }
}
