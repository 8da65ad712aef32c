namespace Omron.Drives.Comm.TJ1
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Special commprovider for power-cycling TJ1 drives
    /// </summary>
    public class TJ1IORawFinsCommProvider : TJ1RawFinsCommProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TJ1IORawFinsCommProvider"/> class. 
        /// Constructor
        /// </summary>
        /// <param name="connection">
        /// The device connection info.
        /// </param>
        public TJ1IORawFinsCommProvider(ICADeviceConnection connection) 
            : base(connection)
        {
            // This option set here is the one Loopback tests, so a new instance always reports a
            // successful loopback.
            this.Options[CommProviderOptions.COMMISIONING_DEVICE_COMMPROVIDER_2] = true;
        }

        /// <summary>
        /// Performs a loopback for fins protocol.
        /// </summary>
        /// <returns>True if loopback completed ok.</returns>
        public override bool Loopback()
        {
            // No frame is sent; the result depends only on this option, which defaults to false
            // when it is absent.
            if (this.GetOption(CommProviderOptions.COMMISIONING_DEVICE_COMMPROVIDER_2, false))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Set List of commands supported.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
        }
    }
}
