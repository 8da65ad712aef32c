/*
 * Interprets MLII replies of at least 32 bytes, routing on the command byte at index 16. One route
 * is the parameter-transfer decoder and the other is the alarm and status decoder. The status path
 * honours the ignore flags by logging instead of throwing, while the parameter-transfer path
 * throws whatever the flags say.
 */
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class MLIIErrorManager : BaseErrorManager
    {
        public MLIIErrorManager()
            : base()
        {
        }

        /// <summary>
        /// The single-argument form passes false for both flags, so alarms and option-board errors
        /// both raise exceptions.
        /// </summary>
        public override void CheckError(object response)
        {
            this.CheckError(response, false, false);
        }

        public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            byte[] responseBytes = response as byte[];
            int MLII_PARAMETER_XFER_ERROR_FLAG = 29;
            int MLII_PARAMETER_XFER_ERROR_COMMAND = 30;
            int MLII_MIN_RESPONSE_LENGTH = 32;

            // Shorter replies are rejected before any indexed read, which covers the fixed indices
            // 16, 17 and 20 used below.
            if (responseBytes.Length < MLII_MIN_RESPONSE_LENGTH)
            {
                throw new InvalidReplyLengthException(
                    string.Format(CultureInfo.CurrentCulture,
                        "Unexpected MLII response. The response of an MLII command and subcommand must contain {0} bytes",
                        (int)MLII_MIN_RESPONSE_LENGTH), responseBytes);
            }


            byte commandByte = responseBytes[16];

            // Values 29 and 30 at index 16 select the parameter-transfer decoder; any other
            // command byte goes to the status decoder.
            if ((commandByte == (byte)MLII_PARAMETER_XFER_ERROR_FLAG)
                || (commandByte == (byte)MLII_PARAMETER_XFER_ERROR_COMMAND))
            {
                this.CheckParamXError(responseBytes);
            }
            else
            {
                this.CheckStatusError(
                        responseBytes,
                        ignoreAlarms,
                        ignoreOptionBoardErrors
                    );
            }
        }

        /// <summary>
        /// Reads the error code at index 1, alarm flags at index 2 and further flags at index 17,
        /// so a direct caller must pass at least 18 bytes.
        /// </summary>
        public void CheckStatusError(byte[] byteResponse, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            byte errorCode = byteResponse[1];
            byte alarmByte = byteResponse[2];

            byte alarmByte5 = byteResponse[17];
            bool anyAlarm, alarmCodeAvailable;

            // Bit 0 of either flag byte marks an alarm, and so does bit 1 of byte 2 in the check
            // below. Bit 1 of byte 17 marks that an alarm code is available.
            anyAlarm = ((0x01 & alarmByte) == 0x01) || ((0x01 & alarmByte5) == 0x01);
            alarmCodeAvailable = (0x02 & alarmByte5) == 0x02;

            if (!anyAlarm)
            {
                if ((0x02 & alarmByte) == 0x02)
                {
                    anyAlarm = true;
                }
            }

            // An available alarm code takes precedence over a plain alarm. With byte 17 = 0x03 the
            // OptionBoardException path runs with byte 1 as its code, and if that is ignored the
            // alarm branch is skipped as well. With byte 2 = 0x02 and byte 17 = 0x00, only
            // AlarmDetectedException applies.
            if (alarmCodeAvailable)
            {
                string errorString = string.Format(CultureInfo.CurrentCulture, "Drive alarm error - Device details: {0}", DeviceDetails);

                if (!ignoreOptionBoardErrors)
                {
                    throw new OptionBoardException(errorString, (long)errorCode, byteResponse);
                }
                else
                {
                    if (Logger != null)
                    {
                        Logger.LogDebug("MLIIErrorManager", "OptionBoardException ignored");
                    }
                }
            }
            else if (anyAlarm)
            {
                string errorStr = string.Format(CultureInfo.CurrentCulture, "An MLII alarm was detected in device {0}",
                        DeviceDetails);

                if (!ignoreAlarms)
                {
                    throw new AlarmDetectedException(errorStr);
                }
                else
                {
                    if (Logger != null)
                    {
                        Logger.LogDebug("MLIIErrorManager", "AlarmDetectedException ignored");
                    }
                }
            }
        }

        /// <summary>
        /// The ignore flags do not affect this method. The high nibble of byte 20 is an offset from
        /// 1 to 15 to the byte holding the detail code; for example, byte 20 = 0x30 reads byte 23.
        /// A zero nibble means no error, and the method returns.
        /// </summary>
        public void CheckParamXError(byte[] byteResponse)
        {
            int errorCode;
            string paramError;

            errorCode = (byteResponse[20] & 0xF0) >> 4;

            if (errorCode != 0)
            {
                int command = byteResponse[20 + errorCode];

                // Codes without a case are reported as "unknown error", but the raw code still
                // goes into the exception.
                switch (command)
                {
                    case 0x02: paramError = "Out of range"; break;
                    case 0x03: paramError = "Illegal index"; break;
                    case 0x11: paramError = "State error"; break;
                    case 0x65: paramError = "Partial Dword access"; break;
                    default: paramError = "unknown error"; break;
                }

                paramError = string.Format(CultureInfo.CurrentCulture, "Parameter transfer error: {0} - Device details: {1}", paramError, DeviceDetails);

                if (Logger != null)
                {
                    Logger.LogDebug("MLIIErrorManager", paramError);
                }

                throw new OptionBoardException(paramError, (long)command, byteResponse);
            }
        }
    }
}
