/*
 * Decodes an MLII status byte into a pass or fail result, and turns a slave number into a value by
 * subtracting a base chosen by protocol family.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.TJ1
{
    public static class TJ1Helper
    {
        private const int FIRST_SERVO_NUMBER = 65;
        private const int FIRST_INVERTER_NUMBER = 33;
        private const int FIRST_ECATH_SERVO_NUMBER = 0;

        /// <summary>
        /// Returns true only when neither nibble equals 1; the high nibble is read as the alarm
        /// flag and the low nibble as the reset flag. For example, 0x00 gives true, 0x10 and 0x01
        /// give false, and 0x20 gives true because only the value 1 counts.
        /// </summary>
        internal static bool CheckMLIIStatus(byte statusByte)
        {
            bool alarmOccurred = ((statusByte & 0xF0) >> 4) == 1;
            bool resetRequired = (statusByte & 0x0F) == 1;

            return alarmOccurred == false && resetRequired == false;
        }

        /// <summary>
        /// Servo families subtract 65 and inverter families subtract 33, so slave 66 on SGD7_EC
        /// gives 1 and slave 34 on VARISPEEDF7_MLII gives 1. JUSP families return the slave number
        /// unchanged, and any other protocol type returns 0.
        /// </summary>
        internal static int GetRotatoryNumber(int slaveNumber, ProtocolType protocolType)
        {
            int rotatoryNumber = 0;

            switch (protocolType)
            {
                case ProtocolType.SGD7_CAN: case ProtocolType.SGD7_COE: case ProtocolType.SGD7_CCIE: case ProtocolType.SGD7_EIP: case ProtocolType.SGD7_EC: case ProtocolType.SGD7_MLII:
                case ProtocolType.SJDE_CAN: case ProtocolType.SJDE_COE: case ProtocolType.SJDE_CCIE: case ProtocolType.SJDE_EIP: case ProtocolType.SJDE_EC:
                case ProtocolType.R7D_CAN:
                    {
                        rotatoryNumber = (slaveNumber - FIRST_SERVO_NUMBER);
                        break;
                    }
                case ProtocolType.VARISPEEDF7_MLII: case ProtocolType.VARISPEEDG7_EC:
                    {
                        rotatoryNumber = (slaveNumber - FIRST_INVERTER_NUMBER);
                        break;
                    }
                case ProtocolType.JUSP_NS500_MLII: case ProtocolType.JUSP_NS500_COE: case ProtocolType.JUSP_NS500_EIP: case ProtocolType.JUSP_NS500_EC: case ProtocolType.JUSP_NS500_CCIE: case ProtocolType.JUSP_NS500_CAN:
                case ProtocolType.JUSP_NS100_MLII: case ProtocolType.JUSP_NS100_COE: case ProtocolType.JUSP_NS100_EIP: case ProtocolType.JUSP_NS100_EC: case ProtocolType.JUSP_NS100_CCIE: case ProtocolType.JUSP_NS100_CAN:
                    {
                        rotatoryNumber = slaveNumber;
                        break;
                    }
                default:
                    { break; }
            }

            return rotatoryNumber;
        }
    }
}
