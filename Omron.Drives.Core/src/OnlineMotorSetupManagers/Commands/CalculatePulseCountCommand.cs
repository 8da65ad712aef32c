namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    /// <summary>
    /// Calculates the feedback encoder pulse count of one pole pitch of the linear motor from the
    /// encoder resolution (Pn901, in um) and the pole pitch (Pn902, in mm) read before.
    /// </summary>
    public class CalculatePulseCountCommand : IOnlineSetupCommand
    {
        /// <summary>
        /// Micrometres in a millimetre.
        /// </summary>
        private const double MicrometresPerMillimetre = 1000;

        /// <summary>
        /// Command that reads the encoder resolution.
        /// </summary>
        private GetParameterCommand encoderResolutionCommand;

        /// <summary>
        /// Command that reads the pole pitch.
        /// </summary>
        private GetParameterCommand polePitchCommand;

        /// <summary>
        /// Initializes a new instance of the CalculatePulseCountCommand class. The given commands must
        /// be executed before this one.
        /// </summary>
        /// <param name="encoderResolutionCommand">Command that reads the encoder resolution.</param>
        /// <param name="polePitchCommand">Command that reads the pole pitch.</param>
        public CalculatePulseCountCommand(GetParameterCommand encoderResolutionCommand, GetParameterCommand polePitchCommand)
        {
            this.encoderResolutionCommand = encoderResolutionCommand;
            this.polePitchCommand = polePitchCommand;
            this.Value = double.NaN;
        }

        /// <summary>
        /// Gets the pulse count; NaN until calculated or when the resolution is not known.
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Calculates the pulse count.
        /// </summary>
        public void Execute()
        {
            double resolution = this.encoderResolutionCommand.Value;
            this.Value = (double.IsNaN(resolution) || resolution == 0)
                ? double.NaN
                : System.Math.Round(this.polePitchCommand.Value * MicrometresPerMillimetre / resolution);
        }

        /// <summary>
        /// Forgets the pulse count.
        /// </summary>
        public void Undo()
        {
            this.Value = double.NaN;
        }
    }
}
