using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks.Flowcharts;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Implementation of the abstract factory for flowchart parsers.
    /// </summary>
    public sealed class FlowchartParserFactory
    {
        private FlowchartParserFactory()
        {
        }

        /// <summary>
        /// Create a new flowchart parser for the device instance.
        /// </summary>
        /// <param name="device">The device to create the flowchart parser instance for.</param>
        /// <returns>A parser instance for the device, null if the series is not supported.</returns>
        public static ICAFlowchartParser Create(ICADevice device)
        {
            // A device without a connection, firmware, model or family makes this throw instead of
            // returning null.
            string series = device.Connection.Firmware.Model.Family.Series;
            switch (series)
            {
                case "R88D-KT":
                    return new G5Parser();
                case "MX2":
                case "3G3MX2":
                case "RX":
                case "3G3RX":
                case "3G3LX":
                    // All of these series names share the EzSQ parser.
                    return new EzSQParser();
                default:
                    return null;
            }
        }
    }
}
