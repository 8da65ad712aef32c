/*
 * Runs the MLII configuration first, because it replaces ConfigString. It then reads that result
 * back, adds NET FRAME 2000, and stores it again.
 */
namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;

    class MLIINetConfigurator : MLIIConfigurator
    {
        #region "Constructor"
        internal MLIINetConfigurator()
        {}
        #endregion

        #region "Public Member Functions"
        public override void Configure(ICADeviceConnection dev)
        {
            base.Configure(dev);

            string data = dev.ConfigString;
            ConfigStringHelper.SetValue(ref data, "NET", "FRAME", "2000");
            dev.ConfigString = data;
        }
        #endregion
    }
}
