namespace Omron.Drives.Core
{
    using System;
    using Omron.Common.DataModel;

    /// <summary>
    /// Device manager for every device: reads the motor, the status and the inputs, and resets or
    /// clears the drive, through the drive commands its communication provider supports.
    /// </summary>
    public class GenericDeviceManager : ICADeviceManager
    {
        #region Private members

        /// <summary>
        /// The device.
        /// </summary>
        private readonly ICoreDevice device;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericDeviceManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public GenericDeviceManager(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            this.device = device;
        }

        #endregion

        #region ICADeviceManager Members

        /// <summary>
        /// Gets the motor name the drive reports; empty offline.
        /// </summary>
        public string MotorName
        {
            get { return this.device.IsOnline ? this.device.CommManager.MotorName : string.Empty; }
        }

        /// <summary>
        /// Gets the motor number the drive reports; empty offline.
        /// </summary>
        public string MotorNumber
        {
            get { return this.device.IsOnline ? this.device.CommManager.MotorNumber : string.Empty; }
        }

        /// <summary>
        /// Gets the status word of the drive; 0 offline or when the drive has no status command.
        /// </summary>
        public long DeviceStatus
        {
            get { return this.ReadWord(CommProviderCommand.DriveStatus); }
        }

        /// <summary>
        /// Gets the input word of the drive; 0 offline or when the drive has no inputs command.
        /// </summary>
        public long DeviceInputs
        {
            get { return this.ReadWord(CommProviderCommand.DriveInputs); }
        }

        /// <summary>
        /// Gets a value indicating whether the drive can be cleared.
        /// </summary>
        public bool IsDeviceClearable
        {
            get { return this.device.CommManager.SupportsCommand(CommProviderCommand.DriveClear); }
        }

        /// <summary>
        /// Gets a value indicating whether the drive can be reset.
        /// </summary>
        public bool IsDeviceResettable
        {
            get { return this.device.CommManager.SupportsCommand(CommProviderCommand.DriveReset); }
        }

        /// <summary>
        /// Clears the drive.
        /// </summary>
        public void Clear()
        {
            this.device.CommManager.SendCommand(CommProviderCommand.DriveClear, null);
        }

        /// <summary>
        /// Resets the drive.
        /// </summary>
        public void Reset()
        {
            this.device.CommManager.SendCommand(CommProviderCommand.DriveReset, null);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sends a read command and takes its reply as a little-endian word.
        /// </summary>
        private long ReadWord(CommProviderCommand command)
        {
            if (!this.device.IsOnline || !this.device.CommManager.SupportsCommand(command))
            {
                return 0;
            }

            byte[] reply = this.device.CommManager.SendCommand(command, null);
            long value = 0;
            for (int i = reply == null ? -1 : Math.Min(reply.Length, 8) - 1; i >= 0; i--)
            {
                value = (value << 8) | reply[i];
            }

            return value;
        }

        #endregion
    }
}
