/*
 * Reads a big-endian status code from the first two bytes of an EtherCAT reply. It treats zero as
 * success and turns other codes into an OptionBoardException, taking the message from
 * EthercatCommand for codes known to EtcStatusCode.
 */
using System;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.ErrorManaging
{
    public sealed class EthercatErrorManager : BaseErrorManager
    {
        public EthercatErrorManager()
            : base()
        {
        }

        /// <summary>
        /// A response that is not a byte array, null included, returns without any check. A byte
        /// array must hold at least two bytes.
        /// </summary>
        public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            // Check the ETC status code for every ethercat or sdoMessage command
            byte[] byteResponse = response as byte[];

            if (byteResponse == null)
            {
                return;
            }

            // Byte 0 is the high byte, so the bytes 0x12, 0x34 give 0x1234.
            int statusCode = Convert.ToInt32((byteResponse[0] << 8) | byteResponse[1]);

            string etcErrorMessage = string.Empty;

            if (System.Enum.IsDefined(typeof(EtcStatusCode), statusCode))
            {
                // Zero counts as success only here, inside the branch for values defined in
                // EtcStatusCode.
                if (statusCode == 0)
                {
                    // The ETC operation was completed successfully, no need to compose an error.
                    return;
                }

                etcErrorMessage = EthercatCommand.GetEtcStatusError(statusCode);
            }
            else
            {
                etcErrorMessage = "Unknow Ethercat status code " + statusCode.ToString("X4", CultureInfo.InvariantCulture);
            }

            // If GetEtcStatusError returns an empty message for a code, no exception is raised for
            // it.
            if (!string.IsNullOrEmpty(etcErrorMessage))
            {
                throw new OptionBoardException(
                    String.Format(CultureInfo.CurrentCulture, "EtherCAT Error detected: {0}. Status code: {1}",
                        etcErrorMessage,
                        statusCode.ToString("X4", CultureInfo.InvariantCulture)));
            }
        }
    }
}
