namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    using System;

    using Omron.Common.DataModel;

    /// <summary>
    /// Runs the FFT on the drive and reads its data: 64 blocks of 128 bytes, that is 4096 16-bit
    /// samples (little-endian), which the gain calculation takes. Runs after the gain operation that
    /// fills the drive's FFT memory.
    /// </summary>
    public class ExecuteFFTCommand : IOnlineSetupCommand
    {
        /// <summary>
        /// Number of samples the drive returns.
        /// </summary>
        private const int SampleCount = 4096;

        /// <summary>
        /// The device.
        /// </summary>
        private Device device;

        /// <summary>
        /// The gain operation that fills the FFT memory of the drive.
        /// </summary>
        private GainOperationCommand fillMemoryCommand;

        /// <summary>
        /// Initializes a new instance of the ExecuteFFTCommand class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="fillMemoryCommand">The gain operation that fills the FFT memory.</param>
        public ExecuteFFTCommand(Device device, GainOperationCommand fillMemoryCommand)
        {
            this.device = device;
            this.fillMemoryCommand = fillMemoryCommand;
        }

        /// <summary>
        /// Gets the samples read; null until the command has been executed.
        /// </summary>
        public short[] Value { get; private set; }

        /// <summary>
        /// Runs the FFT and reads its samples.
        /// </summary>
        public void Execute()
        {
            byte[] data = this.device.CommManager.SendCommand(CommProviderCommand.ExecuteFFT, new byte[0]);
            if (data == null || data.Length < SampleCount * 2)
            {
                throw new OnlineMotorSetupException("The FFT data read from the drive is incomplete.");
            }

            short[] samples = new short[SampleCount];
            for (int i = 0; i < SampleCount; i++)
            {
                samples[i] = BitConverter.ToInt16(data, i * 2);
            }

            this.Value = samples;
        }

        /// <summary>
        /// Nothing to undo: the FFT only reads the drive.
        /// </summary>
        public void Undo()
        {
        }
    }
}
