namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    /// <summary>
    /// Reads the given parameter from the drive.
    /// </summary>
    public class GetParameterCommand : ParameterCommand, IOnlineSetupCommand
    {
        /// <summary>
        /// Initializes a new instance of the GetParameterCommand class.
        /// </summary>
        /// <param name="device">The device owner of the parameter</param>
        /// <param name="parameterCode">The unique parameter code.</param>
        public GetParameterCommand(Device device, string parameterCode)
            : base(device, parameterCode)
        {
        }

        /// <summary>
        /// Gets the value read; NaN until the command has been executed.
        /// </summary>
        public double Value
        {
            get { return this.PreviousValue; }
        }

        /// <summary>
        /// Reads the parameter.
        /// </summary>
        public void Execute()
        {
            this.ReadParameter();
        }

        /// <summary>
        /// Nothing to undo: the drive was only read.
        /// </summary>
        public void Undo()
        {
        }
    }
}
