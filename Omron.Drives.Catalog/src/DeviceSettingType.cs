/*
 * Enumeration naming the two device setting kinds: voltage and capacity.
 */
namespace Omron.Drives.Catalog
{
    public enum DeviceSettingType
    {
        Voltage,
        Capacity
    }
}
