/*
 * Assembly-level attribute that holds a version string, set when the attribute is applied and
 * readable or replaceable through VersionDB.
 */
using System;

namespace Omron.Drives.Catalog
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class DBVersionAttribute : Attribute
    {
        private string versionNumber;

        internal DBVersionAttribute(string version)
        {
            versionNumber = version;
        }

        internal string VersionDB { get { return versionNumber; } set { versionNumber = value; } }
    }
}
