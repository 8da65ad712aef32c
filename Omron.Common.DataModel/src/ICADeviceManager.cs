namespace Omron.Common.DataModel
{
    /// <summary>
    /// Device-level status and commands.
    /// </summary>
    public interface ICADeviceManager
    {
        #region Properties

        /// <summary>
        /// Gets the motor name.
        /// </summary>
        /// <value>The motor name.</value>
        string MotorName { get; }

        /// <summary>
        /// Gets the motor number.
        /// </summary>
        /// <value>The motor number.</value>
        string MotorNumber { get; }
        /// <summary>
        /// Raw status and input words; how their bits are read is decided by the device.
        /// </summary>
        long DeviceStatus { get; }
        long DeviceInputs { get; }
        /// <summary>
        /// Check IsDeviceClearable before calling Clear, and IsDeviceResettable before calling
        /// Reset.
        /// </summary>
        bool IsDeviceClearable { get; }
        bool IsDeviceResettable { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the current Status .
        /// </summary>
        void Clear();
        /// <summary>
        /// Resets the system.
        /// </summary>
        void Reset();

        #endregion
    }
}
