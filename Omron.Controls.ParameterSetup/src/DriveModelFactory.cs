using Omron.Common.DataModel;

using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Maps a drive's reported model caption to its IDriveModel. Each pattern starts with
    /// "(?&lt;!.)", so it only matches at the start of the caption; patterns ending in "(?!.)" must
    /// also reach its end.
    /// </summary>
    public static class DriveModelFactory
    {
        #region DriveModel Models REGEX patterns

        /// <summary> KT G5 models. </summary>
        private static string modelR88D_KT_Regex = "(?<!.)R88D-KT";

        /// <summary> KP G5 models. </summary>
        private static string modelR88D_KP_Regex = "(?<!.)R88D-KP";

        /// <summary> KT-L G5 models. </summary>
        private static string modelR88D_KT_L_Regex = "(?<!.)R88D-KT.+-L(?!.)";

        /// <summary> KN-ML2 G5 models. </summary>
        private static string modelR88D_KN_ML2_Regex = "(?<!.)R88D-KN.+-ML2(?!.)";

        /// <summary> KN-ML2-Z G5 models. </summary>
        private static string modelR88D_KN_ML2_Z_Regex = "(?<!.)R88D-KN.+-ML2-Z(?!.)";

        /// <summary> KN-ECT G5 models. </summary>
        private static string modelR88D_KN_ECT_Regex = "(?<!.)R88D-KN.+-ECT(?!.)";

        /// <summary> KN-ECT-L G5 models. </summary>
        private static string modelR88D_KN_ECT_L_Regex = "(?<!.)R88D-KN.+ECT-L(?!.)";

        /// <summary> KN-ECT-SK G5 models. </summary>
        private static string modelR88D_KN_ECT_SK_Regex = "(?<!.)R88D-KN.+ECT-SK(?!.)";

        #endregion DriveModel Models REGEX patterns

        /// <summary>
        /// Creates the appropriate IDriveModel implementation from CADevice.
        /// </summary>
        /// <param name="device">The CADevice object which is associated with this manager object.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <param name="zoneId">The zone identifier.</param>
        /// <returns>The drive model, or null if the device model is not supported.</returns>
        public static IDriveModel CreateDriveModel(ICADevice device, CultureInfo cultureInfo, int zoneId)
        {
            if (device == null)
            {
                return null;
            }

            // This chain is not null-checked: a device without a connection, firmware or model
            // throws here instead of returning null.
            string model = device.Connection.Firmware.Model.Caption;
            if (string.IsNullOrEmpty(model))
            {
                return null;
            }

            // The KT-L test must come before the plain KT test, because "(?<!.)R88D-KT" also
            // matches any KT-L name and would otherwise pick the plain KT model.
            if (Regex.IsMatch(model, modelR88D_KT_L_Regex, RegexOptions.CultureInvariant))
            {
                return new R88D_KT_L_DriveModel(device, cultureInfo, zoneId);
            }
            else if (Regex.IsMatch(model, modelR88D_KT_Regex, RegexOptions.CultureInvariant)
                || Regex.IsMatch(model, modelR88D_KP_Regex, RegexOptions.CultureInvariant))
            {
                return new R88D_KT_DriveModel(device, cultureInfo, zoneId);
            }
            else if (Regex.IsMatch(model, modelR88D_KN_ML2_Regex, RegexOptions.CultureInvariant)
                || Regex.IsMatch(model, modelR88D_KN_ML2_Z_Regex, RegexOptions.CultureInvariant))
            {
                return new R88D_KN_ML2_DriveModel(device, cultureInfo, zoneId);
            }
            else if (Regex.IsMatch(model, modelR88D_KN_ECT_Regex, RegexOptions.CultureInvariant)
                || Regex.IsMatch(model, modelR88D_KN_ECT_SK_Regex, RegexOptions.CultureInvariant))
            {
                // ECT drive models take no zone identifier, unlike the KT and ML2 models.
                return new R88D_KN_ECT_DriveModel(device, cultureInfo);
            }
            else if (Regex.IsMatch(model, modelR88D_KN_ECT_L_Regex, RegexOptions.CultureInvariant))
            {
                return new R88D_KN_ECT_L_DriveModel(device, cultureInfo);
            }

            // Unrecognised captions give null; G5ParameterSetupManager turns that into an
            // InvalidOperationException.
            return null;
        }

    }
}
