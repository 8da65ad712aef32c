using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Creates the parameter manager that fits the device: the I/O manager for the I/O families, the
    /// EtherCAT manager for EtherCAT connections, the block-reading manager for G command
    /// connections, and the plain manager for the rest.
    /// </summary>
    public class ParameterManagerFactory
    {
        #region Member Variables

        private static ParameterManagerFactory instance;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static ParameterManagerFactory Instance
        {
            get { return instance; }
        }

        #endregion

        #region Constructor

        static ParameterManagerFactory()
        {
            instance = new ParameterManagerFactory();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the parameter manager of a device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The parameter manager.</returns>
        public ICAParameterManager Create(ICoreDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            switch (device.Connection.Firmware.Model.Family.Code)
            {
                case "FQ-M":
                case "GX":
                case "GRT1":
                    return new ParameterManagerEctIO(device);
            }

            ProtocolType type = device.Connection.Type;
            if (type.ToString().StartsWith("EtherCat", StringComparison.OrdinalIgnoreCase))
            {
                return new ParameterManagerEct(device);
            }

            if (type == ProtocolType.GCommands || type == ProtocolType.GCommandsUsb || type == ProtocolType.GDirect)
            {
                return new ParameterManagerG(device);
            }

            return new ParameterManager(device);
        }

        #endregion
    }
}
