/*
 * Chooses a code parser from the device's series string: R88D-KT gets the G5 parser and the MX2,
 * RX and LX series names get the EzSQ parser. Any other series returns null, so callers must check
 * the result.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    public static class CodeParserFactory
    {
        public static ICodeParser Create(ICADevice device)
        {
            String mask = device.Connection.Firmware.Model.Family.Series;
            switch (mask)
            {
                case "R88D-KT":
                    return new G5CodeParser(device);
                case "MX2":
                case "3G3MX2":
                case "RX":
                case "3G3RX":
                case "3G3LX":
                    return new EzSQCodeParser(device);
                default:
                    return null;
            }
        }
    }
}
