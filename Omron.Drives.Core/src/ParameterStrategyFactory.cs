using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Factory class for obtaining the Parameter Writer for Inverter And Servo models based on the Family Code.
    /// </summary>
    internal class ParameterStrategyFactory
    {
        /// <summary>
        /// To specify the instance.
        /// </summary>
        private static ParameterStrategyFactory instance = new ParameterStrategyFactory();

        /// <summary>
        /// Prevents a default instance of the ParameterStrategyFactory class from being created.
        /// </summary>
        private ParameterStrategyFactory()
        {
        }

        /// <summary>
        /// Gets an instance of the ParameterStrategyFactory.
        /// </summary>
        /// <value>Returns <see cref="ParameterStrategyFactory" />.</value>
        public static ParameterStrategyFactory Instance
        {
            get
            {
                return ParameterStrategyFactory.instance;
            }
        }

        /// <summary>
        /// Method to get a specific instance of Parameter Writer by Family Code.
        /// </summary>
        /// <param name="device">Instance of <see cref="ICoreDevice" />.</param>
        /// <returns>IParameterStrategy based on the device family code..</returns>
        public IParameterStrategy Create(ICoreDevice device)
        {
            IParameterStrategy strategy = null;

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Family codes are matched exactly and are case-sensitive; both the long and short
            // code of a family map to the same strategy.
            switch (device.Connection.Firmware.Model.Family.Code)
            {
                case "3G3RX":
                case "RX":
                    strategy = new ParameterStrategyH(device);
                    break;

                case "3G3MX2":
                case "MX2":
                    strategy = new ParameterStrategyMX2(device);
                    break;

                case "GRT1":

                    // this is wrong: GRT1 should be independent of CIP, and we shouldn't care if it's connected attached to a CX-One or not.
                    if (device.Connection.Type == ProtocolType.CIP)
                    {
                        strategy = new ParameterStrategyGRT1(device);
                    }

                    break;

                case "GX":
                    strategy = new ParameterStrategyGX(device);
                    break;

                case "CIMR-E7":
                case "CIMR-G7":
                case "A1000":
                case "V1000":
                case "CIMR-V7":
                case "CIMR-F7":
                    // The Ixbeza strategy is the only one built without the device.
                    strategy = new ParameterStrategyIxbeza();
                    break;

                case "R88D-KN-L":
                case "R88D-KT-L":
                    strategy = new ParameterStrategyG5(device);
                    break;

                // Unknown family codes return null, so callers must check the result.
                default:
                    break;
            }

            return strategy;
        }
    }
}
