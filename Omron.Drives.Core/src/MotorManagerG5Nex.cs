using Omron.Common.DataModel;
using Omron.Drives.Comm;


namespace Omron.Drives.Core
{
    /// <summary>
    /// G5NEX Software Motor
    /// </summary>
    public class MotorManagerG5Nex : MotorManagerG5
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MotorManagerG5Nex"/> class
        /// </summary>
        /// <param name="device">Omron device</param>
        public MotorManagerG5Nex(ICoreDevice device)
            : base(device)
        { }

        /// <summary>
        /// Get the start index to process in the response read
        /// </summary>
        /// <param name="bytes">Bytes read</param>
        /// <returns>Start index to process in the response read</returns>
        protected override int GetStartIndexResponseRead(byte[] bytes)
        {
            // Here the data always starts at index 2, whatever the first byte holds. The
            // length-based offset in the base class is not used.
            int startIndex = 2;
            return startIndex;
        }
    }
}
