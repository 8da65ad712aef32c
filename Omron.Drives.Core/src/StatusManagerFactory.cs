/*
 * Process-wide factory that picks the monitor categories for a device's family and wraps them in a
 * plain StatusManager. It returns null when the family or connection has none.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    public class StatusManagerFactory
    {
        #region Member Variables

        private static StatusManagerFactory instance;

        #endregion

        #region Properties
        public static StatusManagerFactory Instance
        {
            get { return instance; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The static constructor creates the single instance before Instance is first read.
        /// </summary>
        static StatusManagerFactory()
        {
            instance = new StatusManagerFactory();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Creates the status manager matching the family of the device, or null if none is supported.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The status manager.</returns>
        public ICAStatusManager Create(Device device)
        {
            if (device == null)
            {
                throw new System.ArgumentNullException("device", "device cannot be null.");
            }

            ICAStatusManager statusManager = null;
            switch (device.Connection.Firmware.Model.Family.Code)
            {
                case "R88D-KN":
                case "R88D-KN-L":
                case "R88D-KN-SK":
                    // The G5 servo families get a status manager only over a G5Nex or CCLinkIE
                    // connection; any other connection type leaves it null.
                    if (device.Connection.Type == ProtocolType.G5Nex || device.Connection.Type == ProtocolType.CCLinkIE)
                    {
                        // G5 with DIO board encoder monitor                        
                        statusManager = new StatusManager(device, G5Constants.G5StatusRoles);
                    }
                    break;
                case "3G3MX2":
                    statusManager = new StatusManager(device, XSeriesConstants.MX2StatusRoles);
                    break;
                case "FQ-M":
                case "GX":
                case "GRT1":
                    // These IO families share IOStatusRoles, which holds the ERRORREGISTER_IO
                    // category.
                    statusManager = new StatusManager(device, IOConstants.IOStatusRoles);
                    break;
            }

            // Null for any family code not listed, so callers must check before use.
            return statusManager;
        }
        #endregion
    }
}
