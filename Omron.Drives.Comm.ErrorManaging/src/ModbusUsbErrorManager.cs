/*
 * Validates a Modbus-over-USB reply by recomputing its CRC. It then tests byte 4 against 130,
 * throwing DirectException on either failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Drives.Comm.Protocols;
using System.Collections.ObjectModel;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class ModbusUsbErrorManager : BaseErrorManager
    {
        public ModbusUsbErrorManager() : base()
        {

        }

        public override void CheckError(object response)
        {
            this.CheckError(response, false, false);
        }

        /// <summary>
        /// Anything other than a byte array, null included, raises InvalidOperationException.
        /// </summary>
        public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            if (response != null && response is byte[])
            {
                byte[] data = response as byte[];

                List<byte> dataList = new List<byte>(data);

                // The CRC covers the bytes after the first three and before the last two. For a
                // 10-byte reply it covers indices 3 to 7 and is compared with indices 8 and 9.
                // Replies under five bytes make GetRange throw.
                byte[] crcCheck = Protocols.ModbusCrc.CalculateCrc(new ReadOnlyCollection<byte>(dataList.GetRange(3, data.Length - 5)));

                List<byte> crcReceived = dataList.GetRange(data.Length - 2, 2);

                // Both sides are read with the same BitConverter byte order, so this amounts to
                // comparing the two CRC bytes as a pair.
                if (BitConverter.ToInt16(crcCheck, 0) != BitConverter.ToInt16(crcReceived.ToArray(), 0))
                {
                    throw new DirectException("Command error in ModbusUsb Command. CRC fails.");
                }

                // Bytes 4 and 5 are printed through the ModbusErrorCode and ModbusExceptionCode
                // enums; values outside those enums print as plain numbers.
                if (data[4] >= 130)
                {
                    throw new DirectException(string.Format(CultureInfo.InvariantCulture, "Modbus error code {0} received. Exception: {1}",
                              (ModbusErrorCode)data[4],
                              (ModbusExceptionCode)data[5]));
                }
            }
            else
            {
                throw new InvalidOperationException("ModbusErrorManager receives response different fom byte array type.");
            }
        }
    }
}
