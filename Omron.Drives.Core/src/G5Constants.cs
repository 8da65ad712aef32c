/*
 * Supplies the fixed role names, field and byte counts, and status category names that the G5
 * drive code looks up by name. The string constants are role identifiers matched against parameter
 * roles, and the integer constants give sizes for alarm history, life info and incidental info
 * data. The nested enum lists the G5 status categories, and its member names are collected once
 * into a static list exposed through G5StatusRoles.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Omron.Drives.Core
{
    public class G5Constants
    {
        #region Internal Properties
        internal const string AlarmHistoryRole = "ALARMHISTORY";
        internal const string AlarmIncidentalInfoCofigRole = "CONFIG_INCIDENTAL_LIFE_ALARM";
        internal const string ReadAlarmIncidentalDataRole = "READ_INCIDENTAL_INFO_ALARM";
        internal const string ReadOccurrenceTimeRole = "READ_ALARM_OCCURRENCE_TIME";
        internal const string AlarmOccurrencyRole = "ALARMOCCURRENCY";
        internal const string LatestAlarmHistoryRole = "NEWESTMSG_ALARM";
        internal const string ReadAlarmHistoryDataRole = "READ_ALARM_DATA";
        internal const string ReadAlarmLifeDataRole = "READ_LIFE_ALARM";
        internal const string InputPortAllRole = "INPUT_PORT_ALL";
        internal const string OutputPortAllRole = "OUTPUT_PORT_ALL";
        internal const string InputPortRole = "INPUT_PORT";
        internal const string OutputPortRole = "OUTPUT_PORT";
        internal const string WarningFlagAllRole = "WARN_FLAG";
        internal const string WarningFlagRole = "WARNFLAG";
        /// <summary>
        /// These four role strings end in an underscore, unlike the other roles.
        /// </summary>
        internal const string LifeInfoLowByteRole = "LOW_LIFE_INFO_";
        internal const string LifeInfoHighByteRole = "HIGH_LIFE_INFO_";
        internal const string IncidentalInfoLowByteRole = "LOW_INCIDENTAL_ERROR_";
        internal const string IncidentalInfoHighByteRole = "HIGH_INCIDENTAL_ERROR_";
        internal const string DigitalInputOutputStatusRole = "DIGITALIO_MONITOR";
        internal const string PhysicalOutputStatusRole = "PHYSICALOUTPUTSIGNAL_MONITOR";
        internal const string Word1StatusRole =	"STATUSWORD1_MONITOR";
		internal const string WordStatusRole =	"STATUSWORD_MONITOR";
		internal const string RotationStatusRole = "ROTATION_HINDERING_MONITOR";
        internal const string FBPulseStatusRole = "FB_PULSES";
        internal const string CMDPulseStatusRole = "CMD_PULSES";
		internal const string WarningDataStatusRole = "WARNINGDATA_R";
		internal const string DriveDataStatusRole = "DEV_DATA";
		internal const string DriveCSPDStatusRole = "CSPD_DATA";
		internal const string DriveTRQStatusRole = "TRQ_DATA";
		internal const string BitsWordStatusRole = "BIT_COMPOSED";
		internal const string BitsParameterWordStatusRole = "STATUSWORD_BIT";
        internal const string EncoderParameters = "ENCODER_PARAMS";
        internal const string EncoderClearEncoder = "CLEAR_ENCODER";
        internal const string EncoderClearBattery = "CLEAR_BATTERY";
        #endregion

        #region Internal Const
        internal const int AlarmHistoryFieldsNumber = 14;
        internal const int LifeInfoFieldsNumber = 9;
        /// <summary>
        /// LifeInfoTotalBytes and IncidentalInfoTotalBytes both hold 80 but are separate constants,
        /// so changing one leaves the other as it is.
        /// </summary>
        internal const int LifeInfoTotalBytes = 80;
        internal const int IncidentalInfoFieldsNumber = 34;
        internal const int IncidentalInfoTotalBytes = 80;
        #endregion

        #region Internal Attributes
        /// <summary>
        /// The values run 0 to 8 with no gaps, so Enum.GetNames yields the names in the order they
        /// are declared here.
        /// </summary>
        internal enum G5StatusCategories
        {
            DIGITALINPUTS       = 0,
            DIGITALOUTPUTS      = 1,
            DRIVESTATUS2        = 2,
            PHYSICALOUTPUTSIGNAL= 3,
            PULSESTATUS         = 4,
            ROTATION_HINDERING  = 5,
            WARNINGDATA         = 6,
            STATUSWORD          = 7,
            STATUSWORD1         = 8
        }

        /// <summary>
        /// Built once when the type is first used, and it holds the enum member names themselves,
        /// for example "STATUSWORD", not the role strings above such as "STATUSWORD_MONITOR".
        /// </summary>
        private static ICollection<string> statusRolesForG5 = ((string[])Enum.GetNames(
                            typeof(G5StatusCategories))).ToList<string>();
        #endregion

        #region Internal Properties
        internal static ICollection<string> G5StatusRoles
        {
            // Returns the same List instance on every call, so an Add or Remove made through it is
            // seen by every later caller.
            get { return statusRolesForG5; }
        }
        #endregion
    }
}
