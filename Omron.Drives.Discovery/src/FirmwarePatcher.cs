namespace Omron.Drives.Discovery
{    
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Omron.Common.DataModel;
    
    /// <summary>
    /// Class to take into account the device firmware format
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Not a problem.")]
    [SuppressMessage("Microsoft.Naming", "CA1720:AvoidUsageOfTypeNameInIdentifiers", Justification = "Not a problem.")]
    public class FirmwarePatcher
    {
        #region Methods

        /// <summary>
        /// Checks if the firmware given as parameter refers to the same device firmware in string type (to match the special one for MX2).
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="firmware">The firmware.</param>
        /// <param name="fw">The fw.</param>
        /// <returns></returns>
        public bool CheckFirmware(ProtocolType protocol, ICADeviceFirmware firmware, string fw)
        {
            // Captions containing '-' use the firmware-case-version form. For these, only an exact
            // whole-string match counts, and no other rule is tried.
            if (firmware.Caption.Contains("-"))
            {
                /*Compares the whole strings for mxii.*/
                if (firmware.Caption != fw)
                {
                    return false;
                }

                return true;
            }
            
            // Maps a short reported MX2 firmware to the caption stored for that model. Keys exist
            // both zero-padded to 8 digits and as 4 digits, so either reported form hits.
            if (firmwareDictionaryMX2.ContainsKey(fw))
            {
                if (firmwareDictionaryMX2[fw] == firmware.Caption)
                {
                    return true;
                }
            }
            
            // Accepts the caption as is, with a 'v' or 'V' prefix, or the numeric Version written
            // as text.
            if (firmware.Caption == fw || "v" + firmware.Caption == fw || "V" + firmware.Caption == fw || firmware.Version.ToString() == fw)
            {
                return true;
            }

            // One fixed reported value is tied to caption "2.00". The reported side is compared
            // case-insensitively.
            if (fw.ToUpper() == "V9.68" && firmware.Caption == "2.00")
            {
                return true;
            }

            // The G7 offset rule applies only to these protocols.
            if (protocol == ProtocolType.EIP || protocol == ProtocolType.CAN || protocol == ProtocolType.CANDRVType || protocol == ProtocolType.CANDRVTypeBg || protocol == ProtocolType.MPCBg)
            {
                if (firmware.Model.Family.Code.StartsWith("CIMR-G7", StringComparison.InvariantCulture))
                {
                    //For this G7 series the caption in the models is 20nnn (opening the box of the device 10nnn). But the discovery doesn't add the 20
                    long fwNumber;
                    if (!long.TryParse(fw, out fwNumber))
                    {
                        return false;
                    }

                    string plus20FirmwareNumber = (20000 + fwNumber).ToString();
                    // A non-numeric fw never matches. Example: "1020" is
                    // compared against caption "21020".
                    return plus20FirmwareNumber == firmware.Caption;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Checks if the firmware given as parameter refers to the same device firmware in integer type (to match the special one for MX2).
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="firmware">The firmware.</param>
        /// <param name="fw">The fw.</param>
        /// <returns></returns>
        public bool CheckFirmware(ProtocolType protocol, ICADeviceFirmware firmware, int fw)
        {
            // The integer form compares Version directly, then tries the MX2 table and the G7
            // offset.
            if (firmware.Version == fw)
            {
                return true;
            }
            
            if (firmwareDictionaryMX2.ContainsKey(fw.ToString()))
            {
                if (firmwareDictionaryMX2[fw.ToString()] == firmware.Version.ToString())
                {
                    return true;
                }
            }

            if (protocol == ProtocolType.EIP || protocol == ProtocolType.CAN || protocol == ProtocolType.CANDRVType || protocol == ProtocolType.CANDRVTypeBg || protocol == ProtocolType.MPCBg)
            {
                if (firmware.Model.Family.Code.StartsWith("CIMR-G7"))
                {
                    //For this G7 series the caption in the models is 20nnn (opening the box of the device 10nnn). But the discovery doesn't add the 20
                    int plus20FirmwareNumber = fw + 20000;
                    // Example: 1020 + 20000 = 21020 is compared with Version.
                    return plus20FirmwareNumber == firmware.Version;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the case firmwares.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "In the case we just have it in memory until garbage collector is called.")]
        public CompleteFirmware CheckCaseFirmwares(string firmware)
        {
            var completeFirmware = new CompleteFirmware();

            /*If the firmware from comms has the structure of mxii like, extract the value from that.*/
            if (firmware.Contains("-"))
            {
                // Expects exactly "firmware-case-version", e.g. "4222-12-3". With fewer than three
                // parts, the index access throws. A part that fails to parse leaves its field at
                // 0.
                string[] fwSplit = firmware.Split(new char[] { '-' });
                int.TryParse(fwSplit[0], out completeFirmware.FirmwareNumber);
                int.TryParse(fwSplit[1], out completeFirmware.CaseNumber);
                int.TryParse(fwSplit[2], out completeFirmware.CaseVersion);
            }
            else
            {
                // A non-numeric string leaves FirmwareNumber at 0.
                int.TryParse(firmware, out completeFirmware.FirmwareNumber);
            }

            return completeFirmware;
        }

        /// <summary>
        /// Each value appears under both its 8-digit and its 4-digit key, so either reported length
        /// finds the same caption.
        /// </summary>
        private IDictionary<string, string> firmwareDictionaryMX2 = new Dictionary<string, string>()
        {
            { "00004222", "42294222" },{ "00004228", "42304228" },{ "00004308", "43244308" },{ "00004309", "42294309" },{ "00004413", "43234413" },{ "4222", "42294222" },{ "4228", "42304228" },{ "4308", "43244308" },{ "4309", "42294309" },{ "4413", "43234413" }
        };

        #endregion
    }
}
