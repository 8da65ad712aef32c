/*
 * Reads a drive's 14-entry circular alarm history for an AlarmManagerServoEtc and appends one
 * formatted Alarm per entry to that manager's AlarmHistory collection. LinearAnd3dReadAlarmHistory
 * reads the newest-entry index and then walks backwards through the queue. For each slot it builds
 * a read address from the READ_ALARM_DATA address, sends a read command built by
 * GetReadAddressArguments, and turns the reply into an alarm number with
 * GetAlarmHistoryValueFromArray and the static code table. Occurrence times come from the
 * manager's ReadOccurrecyTimeData and are consumed two bytes at a time, only for non-zero entries.
 * AddAlarmInfoParameter3dRelease builds the caption that is shown for each entry.
 */
namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using Omron.Common.DataModel;

    /// <summary>
    /// Contains utility functions for servo kn etc and linear alarm behaviour.
    /// </summary>
    public static class ServoKn3dOrLinearHelper
    {
        /// <summary>
        /// Code of another alarm returned by the device.
        /// </summary>
        private const uint OtherServoKn3dCodeAlarms = 0x04B20000;

        /// <summary>
        /// Contains the relation between CodeAlarms returned by the device and alarms that should be read into de system for monitoring.
        /// </summary>
        private static readonly IDictionary<UInt32, int> ServoKn3dCodeAlarms = new Dictionary<UInt32, int>()
        {
            { 0x383C0000, 0xA0}, 
            { 0x383D0000, 0xA1}, 
            { 0x08010000, 0xA2}, 
            { 0x08020000, 0xA3}, 
            { 0x08030000, 0xA4}, 
            { 0x08040000, 0xA5}, 
            { 0x383E0000, 0xA6}, 
            { 0x08050000, 0xA7}, 
            { 0x08060000, 0xA8}, 
            { 0x08070000, 0xA9}, 
            { 0x34E00000, 0xB0}, 
            { 0x74800000, 0xB1}, 
            { 0x84B00000, 0xB2}, 
            { 0x04A80000, 0x6E}, 
            { 0x04A90000, 0x78}, 
            { 0x04AA0000, 0x82}, 
            { 0x04AB0000, 0x83}, 
            { 0x04AC0000, 0x8C}, 
            { 0x04AD0000, 0x8D}, 
            { 0x34E10000, 0x96}, 
            { 0x34E20000, 0xA0}, 
            { 0x34E30000, 0xB4}, 
            { 0x04AE0000, 0xB5}, 
            { 0x08080000, 0xD2}, 
            { 0x08090000, 0xD3}, 
            { 0x080A0000, 0xE6}, 
            { 0x34E40000, 0xF0}, 
            { 0x34E50000, 0xF1}, 
            { 0x383F0000, 0xFA}, 
            { 0x34E60000, 0x104}, 
            { 0x38400000, 0x105}, 
            { 0x98010000, 0x10F}, 
            { 0x38410000, 0x112}, 
            { 0x38420000, 0x113}, 
            { 0x78010000, 0x114}, 
            { 0x98020000, 0x115}, 
            { 0x38430000, 0x123}, 
            { 0x38440000, 0x124}, 
            { 0x080B0000, 0x12C}, 
            { 0x38450000, 0x14A}, 
            { 0x38460000, 0x14B}, 
            { 0x38470000, 0x14C}, 
            { 0x38480000, 0x14D}, 
            { 0x38490000, 0x14E}, 
            { 0x384A0000, 0x14F}, 
            { 0x384B0000, 0x152}, 
            { 0x384C0000, 0x154}, 
            { 0x14A80000, 0x168}, 
            { 0x14A90000, 0x169}, 
            { 0x14AA0000, 0x16A}, 
            { 0x14AB0000, 0x172}, 
            { 0x14AC0000, 0x173}, 
            { 0x14AD0000, 0x174}, 
            { 0x64E00000, 0x17C}, 
            { 0x64E10000, 0x17D}, 
            { 0x384D0000, 0x190}, 
            { 0x384E0000, 0x19A}, 
            { 0x18200000, 0x1A4}, 
            { 0x18210000, 0x1AE}, 
            { 0x18220000, 0x1B8}, 
            { 0x18230000, 0x1C2}, 
            { 0x78020000, 0x1D6}, 
            { 0x04AF0000, 0x1E0}, 
            { 0x04B00000, 0x1EA}, 
            { 0x080C0000, 0x1F4}, 
            { 0x080D0000, 0x1F5}, 
            { 0x080E0000, 0x1FE}, 
            { 0x080F0000, 0x1FF}, 
            { 0x08100000, 0x200}, 
            { 0x08110000, 0x201}, 
            { 0x08120000, 0x202}, 
            { 0x08130000, 0x203}, 
            { 0x08140000, 0x226}, 
            { 0x08150000, 0x227}, 
            { 0x08160000, 0x228}, 
            { 0x08190000, 0x229}, 
            { 0x081A0000, 0x22A}, 
            { 0x28010000, 0x258}, 
            { 0x28020000, 0x259}, 
            { 0x28030000, 0x25A}, 
            { 0x38560000, 0x25B}, 
            { 0x38530000, 0x262}, 
            { 0x38540000, 0x263}, 
            { 0x38550000, 0x264}, 
            { 0x84B10000, 0x33F}, 
            { 0x84B20000, 0x340}, 
            { 0x84B30000, 0x341}, 
            { 0x84B40000, 0x342}, 
            { 0x84B50000, 0x343}, 
            { 0x64E20000, 0x366}, 
            { 0x04B10000, 0x370}, 
            { 0x84B60000, 0x371}, 
            { 0x84B90000, 0x372}, 
            { 0x84B70000, 0x373}, 
            { 0x84B80000, 0x384}, 
            { 0x74810000, 0x38F}, 
            { 0x08170000, 0x398}, 
            { 0x08180000, 0x399}, 
            { 0x384F0000, 0x3A2}, 
            { 0x38500000, 0x3A4}, 
            { 0x38510000, 0x3A5}, 
            { 0x38520000, 0x3A6}, 
            { 0x24680000, 0x3B6}, 
            { 0x24690000, 0x3B7}, 
            { 0x246A0000, 0x3B8}, 
            { 0x246B0000, 0x3B9}, 
            { 0x246C0000, 0x3BA}, 
            { 0x04B20000, 0x3DE}
        };

        /// <summary>
        /// Reads the alarm history.
        /// </summary>
        /// <param name="alarmManager">The alarm manager.</param>
        internal static void LinearAnd3dReadAlarmHistory(AlarmManagerServoEtc alarmManager)
        {
            int max;
            int min;

            // The current AlarmHistory index pointing to the last value written in the circular queue 
            try
            {
                // The NEWESTMSG_ALARM parameter holds the slot of the most recently written entry;
                // without it the starting point of the walk is unknown, so the method logs and
                // returns before anything is added.
                Omron.Common.DataModel.ICAParameter readLastAlarmIndex = alarmManager.FindParameterByRole("NEWESTMSG_ALARM");
                if (readLastAlarmIndex == null)
                {
                    alarmManager.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc3rdOrLinear", "Cannot read the Last Alarm History Index");
                    return;
                }

                // The index is taken from DriveValue, so this read has to come before the next
                // line.
                alarmManager.CoreDevice.CommManager.ReadParameter((Parameter)readLastAlarmIndex);
                int currentIndex = (int)readLastAlarmIndex.DriveValue;

                // The parameter index to read alarm history by index
                string addressString = alarmManager.GetAddressFromParameter("READ_ALARM_DATA").ToString("X4", CultureInfo.InvariantCulture);

                // The READ_ALARM_DATA parameter's Minimum and Maximum bound the valid slot numbers
                // used for the range check and for wrapping below.
                readLastAlarmIndex = alarmManager.FindParameterByRole("READ_ALARM_DATA");
                min = (int)readLastAlarmIndex.Minimum;
                max = (int)readLastAlarmIndex.Maximum;

                // Alarm history index is out of range
                if (currentIndex > max || currentIndex < min)
                {
                    alarmManager.CoreDevice.Logger.LogWarning("AlarmManagerServoKNEtc3rdOrLinear", "The AlarmHistory circular queue current index is out of range");
                    // An out-of-range index is not fatal; the walk starts from the highest slot
                    // instead.
                    currentIndex = max;
                }

                // A null result, for example after a failed read, is allowed and makes every
                // occurrence time 0.
                byte[] occurrenceTimeData = alarmManager.ReadOccurrecyTimeData();
                int occurrenceDataArrayIndex = 0;
                addressString = addressString.Replace(".", "00");

                // Read all possible alarms history history (the circular queue of 14 alarm stored in the drive)
                for (int i = 0; i < 14; i++)
                {
                    // Because << binds tighter than |, the slot number is shifted first; with a
                    // base of 0x0042 and slot 3, the result is 0x0042 | 0x0300 = 0x0342, written
                    // as "0342".
                    Address readAlarmAddress = new Address();
                    // the new address combines the base address with the current index shifted by one byte
                    readAlarmAddress.HexAddress = (int.Parse(addressString, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture) | currentIndex << 8).ToString("X4");

                    // The argument array is the 4-byte address followed by the size that
                    // ByteConversionHelper reports for int.
                    var readAlarmArguments = GetReadAddressArguments(readAlarmAddress.HexAddress, ByteConversionHelper.GetTypeSize(typeof(int)));

                    // The reply is not checked here; GetAlarmHistoryValueFromArray turns a null
                    // reply or one of the wrong length into 0.
                    byte[] alarmData = alarmManager.CoreDevice.CommManager.SendCommand(CommProviderCommand.ReadParameterData, readAlarmArguments);

                    // The roles run from ALARMHISTORY1 to ALARMHISTORY14 in walk order, so
                    // ALARMHISTORY1 receives the newest entry.
                    Omron.Common.DataModel.ICAParameter readAlarmHistory = alarmManager.FindParameterByRole(string.Format("{0}{1}", "ALARMHISTORY", (i + 1)));
                    if (readAlarmHistory == null)
                    {
                        alarmManager.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc3rdOrLinear", "Cannot find the Alarm History parameter number " + (i + 1).ToString());
                        // Returning here leaves the entries already added in AlarmHistory, and the
                        // remaining slots are not read.
                        return;
                    }

                    int alarmHistoryValue = GetAlarmHistoryValueFromArray(alarmData);

                    int occurrenceTimeValue;
                    // Occurrence data is read sequentially, so an empty entry must not consume a
                    // pair of bytes; otherwise later entries would be paired with the wrong times.
                    if (occurrenceTimeData == null || alarmHistoryValue == 0)
                    {
                        occurrenceTimeValue = 0;
                    }
                    else
                    {
                        // If fewer than two bytes remain, GetOccurrencyTimeValue throws, and the
                        // outer catch ends the walk.
                        occurrenceTimeValue = alarmManager.GetOccurrencyTimeValue(occurrenceTimeData, ref occurrenceDataArrayIndex, i);
                    }

                    AddAlarmInfoParameter3dRelease((Parameter)readAlarmHistory, alarmHistoryValue, alarmManager.AlarmHistory, occurrenceTimeValue);

                    // Wraps from the lowest slot back to the highest; with min 0, max 13 and a
                    // start of 2, the slots read are 2, 1, 0, 13, 12 and so on, newest first.
                    if (currentIndex == min)
                    {
                        currentIndex = max;
                    }
                    else
                    {
                        currentIndex--;
                    }

                    // The calling thread sleeps 100 ms after each slot, so a full pass of 14 slots
                    // blocks it for at least 1.4 seconds.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                // Any exception, including a failed cast or parse, ends the walk here, and the
                // entries added before it stay in the collection.
                alarmManager.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc3rdOrLinear", "Error Reading alarm history", e);
            }
        }

        /// <summary>
        /// Add alarm Information for a certain parameter to a collection of alarms.
        /// </summary>
        /// <param name="par">The parameter that contains the alarm information.</param>
        /// <param name="value">The alarm current value.</param>
        /// <param name="listToAdd">The list to add the alarm to.</param>
        /// <param name="occurrenceTime">The alarm occurrence time.</param>
        internal static void AddAlarmInfoParameter3dRelease(Parameter par, int value, ICollection<Omron.Common.DataModel.ICAAlarm> listToAdd, int occurrenceTime)
        {
            Alarm alarm = new Alarm();
            alarm.Value = value;
            alarm.Index = par.Index.ToString();
            alarm.Description = par.ShortDescription;

            // The caption is taken from the first option whose value equals the alarm value; the
            // format checks below may replace or extend it.
            foreach (Omron.Common.DataModel.ICAOption caOption in par.Options)
            {
                if (caOption.Value == alarm.Value)
                {
                    alarm.Caption = caOption.Caption;
                    break;
                }
            }

            alarm.Unit = par.Unit;
            alarm.Occurrence = occurrenceTime;
            if (par.Format == Common.DataModel.ParameterFormat.OnOff)
            {
                // On/off parameters ignore any option caption and show only OFF or ON.
                alarm.Caption = value == 0 ? "OFF" : "ON";
            }
            else if (alarm.Unit == "Hex") // if it is an index, print index in hex and the caption
            {
                // A hex-unit value is shown with four hex digits, followed by the option caption
                // when one was found; for example 26 becomes "001A".
                alarm.Caption = string.IsNullOrEmpty(alarm.Caption) ? alarm.Value.ToString("X4", System.Globalization.CultureInfo.CurrentCulture) : alarm.Value.ToString("X4", System.Globalization.CultureInfo.CurrentCulture) + ": " + alarm.Caption;
            }
            else
            {
                // A three-digit decimal value is shown with a dot after its first two digits; 0xA0
                // is 160, which becomes "16.0".
                if (alarm.Value.ToString().Length == 3)
                {
                    var displayValue = value.ToString().Insert(2, ".");
                    alarm.Caption = string.IsNullOrWhiteSpace(alarm.Caption) ? displayValue : string.Format("{0}: {1}", displayValue, alarm.Caption);
                }
                else
                {
                    // Other values use the parameter's precision as the number of decimals,
                    // formatted in the current culture; with precision 0, a value of 5 gives "5".
                    alarm.Caption = string.IsNullOrWhiteSpace(alarm.Caption) ? alarm.Value.ToString("F" + par.Precision, System.Globalization.CultureInfo.CurrentCulture) : string.Format("{0}: {1}", alarm.Value.ToString("F" + par.Precision, System.Globalization.CultureInfo.CurrentCulture), alarm.Caption);
                }
            }
            
            listToAdd.Add(alarm);
        }

        /// <summary>
        /// Gets the read address arguments.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="size">The size.</param>
        /// <returns>
        /// The read address arguments.
        /// </returns>
        internal static byte[] GetReadAddressArguments(string address, int size)
        {
            // The hex string is parsed as an unsigned 32-bit number and split most significant
            // byte first; "0342" gives the bytes 00, 00, 03 and 42.
            UInt32 intAdr = UInt32.Parse(address, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            byte byte1 = Convert.ToByte((intAdr & 0xFF000000u) >> 24);
            byte byte2 = Convert.ToByte((intAdr & 0x00FF0000u) >> 16);
            byte byte3 = Convert.ToByte(((intAdr & 0x0000FF00u)) >> 8);
            byte byte4 = Convert.ToByte(intAdr & 0x000000FFu);

            // The size is the fifth byte; Convert.ToByte throws an OverflowException for sizes
            // above 255.
            return new byte[] { byte1, byte2, byte3, byte4, Convert.ToByte(size) };
        }

        /// <summary>
        /// Gets the alarm history value from array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>
        /// The alarm history Value read of the array.
        /// </returns>
        internal static int GetAlarmHistoryValueFromArray(byte[] array)
        {
            // Only a reply of exactly 22 bytes is decoded; any other reply counts as an empty
            // entry.
            if (array == null || array.Length < 22 || array.Length > 22)
            {
                return 0;
            }

            int value = 0;
            // The code is read from bytes 18 to 21; BitConverter uses the host's byte order, so on
            // a little-endian host byte 21 is the most significant.
            UInt32 alarmHistoryCode = BitConverter.ToUInt32(array, 18);

            // Codes that are not in the table give 0, so the caller treats them as empty and
            // consumes no occurrence time for them.
            if (alarmHistoryCode != 0 && ServoKn3dCodeAlarms.ContainsKey(alarmHistoryCode))
            {
                value = ServoKn3dCodeAlarms[alarmHistoryCode];
            }

            return value;
        }
    }
}
