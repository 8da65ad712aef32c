namespace Omron.Drives.Core
{
    /// <summary>
    /// The AutoTuneManagerG5 for the drives and connections that AutoTuneManagerFactory gives this manager;
    /// they tune the same way.
    /// </summary>
    public class AutoTuneManagerG5Nex : AutoTuneManagerG5
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoTuneManagerG5Nex"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AutoTuneManagerG5Nex(ICoreDevice device)
            : base(device)
        {
        }
    }
}
