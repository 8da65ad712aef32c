/*
 * Chooses how the settings of a device are read from its model string. The series name taken from
 * that string selects a provider, and callers branch on the provider's Strategy to use either the
 * whole device string or separately parsed parameters.
 */
using System;

namespace Omron.Drives.Discovery
{
    /// <summary>
    /// Helper to pick up the correct device provider object.
    /// </summary>
    public static class DeviceSettingsProviderStrategyFactory
    {
        internal static DeviceSettingsProviderStrategy Create(string modelNameString)
        {
            // The series name is always extracted here, unlike the compatibility factory, which
            // can take a family name directly.
            string seriesName = SeriesNameHelper.SearchSeriesNameFromDeviceString(modelNameString);
            DeviceSettingsProviderStrategy provider = null;
            // Only the exact name 3G3MX2 selects the MX2 provider, while the compatibility factory
            // also accepts other MX2 spellings.
            if (seriesName == "3G3MX2")
            {
                provider = new SettingsProviderMX2();
            }
            else if (seriesName == "R88D-KN"
                  || seriesName == "R88D-KN-L"
                  || seriesName == "R88D-KN".Replace("-", string.Empty)
                  || seriesName == "R88D-KN-SK"
                  || seriesName == "R88D-KN-SG"
                  || seriesName == "R88D-KT")
            {
                provider = new SettingsProviderG5();
            }
            else if (seriesName == "CIMR-V7Z" || seriesName == "CIMR-F7")
            {
                provider = new SettingsProvider7Gen();
            }
            else if (seriesName == "CIMR-G")
            {
                provider = new SettingsProviderG7();
            }
            else if (seriesName == "GX" ||
                     seriesName == "FZM1" ||
                     seriesName == "FQ-M" ||
                     seriesName == "GRT1")
            {
                provider = new SettingsInputOutput();
            }
            else if (seriesName == "Generic" || seriesName == "JEPMC" || seriesName == "AN")
            {
                provider = new SettingsInputOutputML();
            }
            else
            {
                // Any series not named above gets the generic device-string provider, so the
                // result is never null.
                provider = new SettingsProviderByDeviceString();
            }

            return provider;
        }
    }
}
