using System;
using System.Collections.Generic;
using System.Linq;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Status role names for the X series inverters (MX2), taken from the enum member names.
    /// </summary>
    public class XSeriesConstants
    {
        internal enum MX2StatusCategories
        {
            /// <summary>
            /// Input terminal monitor.
            /// </summary>
            INPUTTERMINALS,

            /// <summary>
            /// Output terminal monitor.
            /// </summary>
            OUTPUTTERMINALS
        }

        internal static ICollection<string> MX2StatusRoles
        {
            get { return statusRolesForMX2; }
        }

        /// <summary>
        /// Gets list of the MX2 status role names
        /// </summary>
        private static ICollection<string> statusRolesForMX2 = Enum.GetNames(typeof(MX2StatusCategories)).ToList();
    }
}
