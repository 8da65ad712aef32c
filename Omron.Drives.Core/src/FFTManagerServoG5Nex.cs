/*
 * Runs the base FFT procedure unchanged, except that sample data always starts at offset 1 in each
 * response.
 */
namespace Omron.Drives.Core
{
    public class FFTManagerServoG5Nex :
    FFTManagerServoG
    {
        private const int Index = 1;

        public FFTManagerServoG5Nex(ICoreDevice device)
            : base(device)
        {
        }

        protected override int GetStartIndexReadData(byte[] bytes)
        {
            return Index;
        }
    }
}
