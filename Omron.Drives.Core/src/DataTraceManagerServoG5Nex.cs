/*
 * Fixes the byte offsets used to parse read trace data: waveform samples start at byte 2, and
 * control-mode status sits at byte 0.
 */
namespace Omron.Drives.Core
{
    public class DataTraceManagerServoG5Nex : DataTraceManagerServoG5
    {
        private const int Index = 2;

        public DataTraceManagerServoG5Nex(ICoreDevice device)
            : base(device)
        { 
        }

        protected override int GetWaveformStartIndexReadData(byte[] bytes)
        {
            return Index;
        }

        protected override int GetControlModeStatusIndexReadData(byte[] bytes)
        {
            return 0;
        }
    }
}
