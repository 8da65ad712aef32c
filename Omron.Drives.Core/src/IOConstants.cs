using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Drives.Core;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Status role names for I/O devices, taken from the enum member names.
    /// </summary>
    public class IOConstants
    {
        internal enum IOStatusCategories
        {
            /// <summary>
            /// Error Register.
            /// </summary>
            ERRORREGISTER_IO
        }

        internal static ICollection<string> IOStatusRoles
        {
            get { return statusRolesForIO; }
        }

        /// <summary>
        /// Gets list of the IO status role names
        /// </summary>
        private static ICollection<string> statusRolesForIO = Enum.GetNames(typeof(IOStatusCategories)).ToList();
    }
}
