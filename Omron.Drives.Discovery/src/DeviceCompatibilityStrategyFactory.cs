/*
 * Picks the firmware-compatibility strategy for a device. It reduces the given string to a family
 * name, then maps that name to one strategy class constructed with the requested compatibility
 * level. Names that match no case get CompatibilityDefault.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Discovery
{
    internal static class DeviceCompatibilityStrategyFactory
    {
        internal static IDeviceCompatibilityStrategy Create(string factoryString, CompatibilityDetail compatibilityDesired, bool isFamilyName)
        {
            string familyName;
			// Callers that pass a raw device model string have the series name extracted first.
			// Callers that already hold a family code pass it through unchanged.
			if (!isFamilyName)
			{
                familyName = SeriesNameHelper.SearchSeriesNameFromDeviceString(factoryString);
            }
			else
			{
				familyName = factoryString;
            }
            // Matching is exact and case-sensitive, so a family spelled any other way falls to the
            // default strategy.
            switch (familyName)
            {
                case "CIMR-V7":
                case "CIMR-V7A":
                case "CIMR-V7Z":
                case "A1000":
                case "CIMR-A":
                    return new CompatibilityMVA1000(compatibilityDesired);
                case "R88D-KN":
                    // Plain R88D-KN gets the rotary EtherCAT rules, which include the shared KN
                    // scoring.
                    return new CompatibilityKNRotaryECT (compatibilityDesired);
                case "R88D-KN-L":
                    return new CompatibilityKNL(compatibilityDesired);
                case "V1000":
                case "CIMR-V":
                    return new CompatibilityV1000(compatibilityDesired);
                case "3G3MX2":
                case "CIMR-3G3MX2":
				case "CIMR-MX2":
				case "MX2":
                    return new CompatibilityMX2(compatibilityDesired);
                case "GX":
                    return new CompatibilityGX(compatibilityDesired);
                case "GRT1":
                    return new CompatibilityIO(compatibilityDesired);
                case "CIMR-G":
                case "CIMR-F7":
                    return new CompatibilityIxbeza(compatibilityDesired);
                case "SIO-64-00-00-00":
                case "JEPMC":
                    return new CompatibilityIOJEPMC(compatibilityDesired);
                default:
                    // The fallback means Create never returns null.
                    return new CompatibilityDefault(compatibilityDesired);
            }
        }
    }
}
