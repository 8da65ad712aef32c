/*
 * Model variant whose constructor replaces the base caption with a composite built from the family
 * caption, type option, voltage, motor capacity and optional specification codes.
 */
using Omron.Drives.Db;
using System.Data.Common;

namespace Omron.Drives.Catalog
{
    public class DeviceModelMX2 : DeviceModel
    {
        public DeviceModelMX2(DbDataReader reader, DeviceFamily family)
            : base(reader, family)
        {
            // With family caption F, type option T, voltage caption V and capacity caption C this
            // gives "F-TVC"; each non-empty specification then adds "-" plus its value.
            Caption = string.Format("{0}-{1}{2}{3}",
                    family.Caption,
                    TypeOption,
                    Voltage.Caption,
                    MotorCapacity.Caption);
            if (!string.IsNullOrEmpty(Specifications))
            {
                Caption += string.Format("-{0}", Specifications);
            }
            if (!string.IsNullOrEmpty(SpecialSpecifications))
            {
                Caption += string.Format("-{0}", SpecialSpecifications);
            }
        }
    }
}
