namespace Omron.Drives.FunctionBlocks
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Program tracer factory
    /// </summary>
    public static class ProgramTracerFactory
    {
        /// <summary>
        /// Creates the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>An IProgramTrace that can be used to request trace information from the device.</returns>
        public static IProgramTracer Create(ICADevice device)
        {
            // Every part of this chain is dereferenced, so a device with no connection or firmware
            // data throws here rather than returning null.
            var series = device.Connection.Firmware.Model.Family.Series;
            // Series names are compared exactly and case-sensitively; both the short and the
            // prefixed spelling of a series must be listed to match.
            switch (series)
            {
                case "MX2":
                case "3G3MX2":
                case "RX":
                case "3G3RX":
                case "3G3LX":
                    return new EzSQProgramTracer();
            }

            // Any other series yields null, so callers must check the result before requesting
            // trace data.
            return default(IProgramTracer);
        }
    }
}
