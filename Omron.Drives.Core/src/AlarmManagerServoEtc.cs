namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using Omron.Common.DataModel;
    using System.Globalization;

    /// <summary>
    /// Generic alarm manager for the Etc device type.
    /// </summary>
    public class AlarmManagerServoEtc : AlarmManagerServo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmManagerServoEtc" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmManagerServoEtc(ICoreDevice device)
            : base(device)
        {
            // Monitoring is turned on from construction for this device type.
            this.IsMonitoringEnabled = true;
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is alarm clearable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is alarm clearable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsAlarmClearable
        {
            // Clearing is offered only while the device is online.
            get { return this.CoreDevice.IsOnline; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is history clearable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is history clearable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsHistoryClearable
        {
            get { return this.CoreDevice.IsOnline; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the alarm history trace on analysis thread.
        /// </summary>
        public override void UpdateAlarmHistoryTrace()
        {
            base.UpdateAlarmHistoryTrace();

            try
            {
                // The incidental info is read before the life info. Each read catches its own
                // errors, so a failure in one does not skip the other.
                this.ReadAlarmIncidentalInfo();
                this.ReadAlarmLifeInfo();
            }
            catch (Exception exception)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Updating alarm history and trace data", exception);
            }
        }

        /// <summary>
        /// Converts the alarm bytes to the corresponding alarm value (long or so).
        /// </summary>
        /// <param name="alarmBytes">The array of bytes corresponding to the alarm value.</param>
        /// <returns>
        /// The alarm value.
        /// </returns>
        protected override long GetAlarmValue(byte[] alarmBytes)
        {
            if (alarmBytes == null || alarmBytes.Length < 2)
            {
                throw new ArgumentException("The alarm byte array must be not null and must contain at least 2 bytes", "alarmBytes");
            }

            // When the second byte is non-zero, its low nibble is appended as a fourth hex digit.
            // For example, {0x12, 0x03} gives 0x123.
            int value = alarmBytes[1] == 0 ? alarmBytes[0] : alarmBytes[0] << 4 | alarmBytes[1] & 0x0f;

            // The hex digits are then read back as a decimal number. For example, 0x123 gives 123
            // and {0x25, 0} gives 25. If parsing fails, value becomes 0.
            int.TryParse(value.ToString("X", System.Globalization.CultureInfo.InvariantCulture), out value);
            return value;
        }

        /// <summary>
        /// Gets the index of the alarm.
        /// </summary>
        /// <param name="alarm">The alarm.</param>
        protected override void GetAlarmIndex(Omron.Drives.Core.Alarm alarm)
        {
            if (alarm == null)
            {
                throw new ArgumentException("The alarm  must be not Null", "alarm");
            }

            string value = alarm.Value.ToString();
            // A three-digit value gets a sub-code. For example, 123 gives "A.12.3" and 25 gives
            // "A.25".
            if (value.Length == 3)
            {
                alarm.Index = "A." + value.Substring(0, 2) + "." + value.Substring(2, 1);
            }
            else
            {
                alarm.Index = "A." + value;
            }
        }

        /// <summary>
        /// Reads the alarm history.
        /// </summary>
        protected override void ReadAlarmHistory()
        {
            int max;
            int min;

            // The current AlarmHistory index pointing to the last value written in the circular queue 
            try
            {
                Omron.Common.DataModel.ICAParameter readLastAlarmIndex = this.FindParameterByRole("NEWESTMSG_ALARM");
                if (readLastAlarmIndex == null)
                {
                    this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Cannot read the Last Alarm History Index");
                    return;
                }

                this.CoreDevice.CommManager.ReadParameter((Parameter)readLastAlarmIndex);
                int currentIndex = (int)readLastAlarmIndex.DriveValue;

                // The parameter index to read alarm history by index
                int addressInt = this.GetAddressFromParameter("READ_ALARM_DATA");
                readLastAlarmIndex = this.FindParameterByRole("READ_ALARM_DATA");
                min = (int)readLastAlarmIndex.Minimum;
                max = (int)readLastAlarmIndex.Maximum;

                // Alarm history index is out of range
                if (currentIndex > max || currentIndex < min)
                {
                    this.CoreDevice.Logger.LogWarning("AlarmManagerServoKNEtc", "The AlarmHistory circular queue current index is out of range");
                    currentIndex = max;
                }

                // Read all alarms history is the circular queue
                int newAddress = addressInt | 0x0001;
                int alarmHistoryValue;

                byte[] bytes = this.CoreDevice.CommManager.ReadAlarmHistoryInfo(newAddress);
                // Replies shorter than 223 bytes are rejected before any slot is indexed.
                if (bytes == null || bytes.Length < 223)
                {
                    this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Cannot read the Alarm History data bytes");
                    return;
                }

                byte[] occurrenceTimeData = this.ReadOccurrecyTimeData();
                int occurrenceDataArrayIndex = 0;

                // Read all possible alarms history history (the circular queue of 14 alarm stored in the drive)
                for (int i = 0; i < 14; i++)
                {
                    // Each slot takes 16 bytes, counted from the minimum slot. For example, with
                    // min 1 and slot 3 the offset is 32.
                    int index = (currentIndex - min) * 16;

                    // The byte's hex digits are read as a decimal alarm number. For example, 0x21
                    // gives 21. A byte holding A–F digits makes Parse throw, which ends the read.
                    alarmHistoryValue = int.Parse(bytes[index].ToString("X4", System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture);

                    readLastAlarmIndex = this.FindParameterByRole(string.Format("{0}{1}", "ALARMHISTORY", (i + 1)));
                    if (readLastAlarmIndex == null)
                    {
                        this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Cannot find the Alarm History parameter number " + (i + 1).ToString());
                        return;
                    }

                    int occurrenceTimeValue;
                    if (occurrenceTimeData == null || alarmHistoryValue == 0)
                    {
                        occurrenceTimeValue = 0;
                    }
                    else
                    {
                        occurrenceTimeValue = this.GetOccurrencyTimeValue(occurrenceTimeData, ref occurrenceDataArrayIndex, i);
                    }

                    this.AddAlarmInfoParameter((Parameter)readLastAlarmIndex, alarmHistoryValue, this.AlarmHistory, occurrenceTimeValue);

                    // The walk goes from newest to oldest and wraps from the lowest slot to the
                    // highest.
                    if (currentIndex == min)
                    {
                        currentIndex = max;
                    }
                    else
                    {
                        currentIndex--;
                    }
                }
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Reading alarm history", e);
            }
        }

        /// <summary>
        /// Gets the address from parameter.
        /// </summary>
        /// <param name="parameterRole">The parameter role.</param>
        /// <returns>The address.</returns>
        internal int GetAddressFromParameter(string parameterRole)
        {
            if (string.IsNullOrEmpty(parameterRole))
            {
                throw new ArgumentException("The parameterRole must have a value", "parameterRole");
            }

            Omron.Common.DataModel.ICAParameter p = this.FindParameterByRole(parameterRole);
            if (p == null)
            {
                throw new InvalidOperationException("Parameter with role " + parameterRole + " not found");
            }

            var addr = p.Address as Omron.Drives.Core.Address;
            // The address is expected to be an Omron.Drives.Core.Address. Any other type
            // makes the cast null and the next access throw.
            return (int)addr.Value;
        }

        /// <summary>
        /// Reads the occurrecy time data.
        /// </summary>
        /// <returns>The occurrence time data.</returns>
        internal byte[] ReadOccurrecyTimeData()
        {
            byte[] occurrenceTimeData = null;
            try
            {
                int addressOccurrencyTimestamp = this.GetAddressFromParameter("READ_ALARM_OCCURRENCE_TIME");

                occurrenceTimeData = this.CoreDevice.CommManager.SendCommand(CommProviderCommand.ReadParameterAlarmInfo, this.CoreDevice.CommManager.ConvertIntAddressToByteArray(addressOccurrencyTimestamp));
            }
            catch (Exception e)
            {
                // A failed read is logged and null is returned. Callers then record time 0 for
                // every alarm.
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Reading alarm history occurrence time", e);
            }

            return occurrenceTimeData;
        }

        /// <summary>
        /// Gets the occurrency time value for the alarm history.
        /// </summary>
        /// <param name="occurrencyDataBytes">The occurrency data bytes.</param>
        /// <param name="occurrencyDataIndex">The alarm history index.</param>
        /// <param name="i">The index.</param>
        /// <returns>The occurrency time value.</returns>
        internal int GetOccurrencyTimeValue(byte[] occurrencyDataBytes, ref int occurrencyDataIndex, int i)
        {
            if (occurrencyDataBytes == null)
            {
                throw new ArgumentNullException("occurrencyDataBytes");
            }

            // Each call consumes two bytes and advances the shared index. The caller must pass the
            // same variable across the whole history loop.
            if (occurrencyDataBytes.Length < occurrencyDataIndex + 2)
            {
                throw new ArgumentException("occurrencyDataIndex out of range", "occurrencyDataIndex");
            }

            // The time is a 16-bit little-endian value. For example, {0x34, 0x12} gives 0x1234 =
            // 4660.
            int occurrenceTimeValue = occurrencyDataBytes[occurrencyDataIndex] | (occurrencyDataBytes[occurrencyDataIndex + 1] << 8);
            occurrencyDataIndex = occurrencyDataIndex + 2;

            return occurrenceTimeValue;
        }
        #endregion
        #region Private

        /// <summary>
        /// Gets the parameter value from byte array.
        /// </summary>
        /// <param name="byteArray">The byte array.</param>
        /// <param name="parameterByteSize">Size of the parameter byte.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="currentIndex">The current index.</param>
        /// <returns>A parameter value.</returns>
        /// <exception cref="System.ArgumentException">byteArray too short</exception>
        private static int GetParameterValueFromByteArray(byte[] byteArray, int parameterByteSize, Omron.Drives.Core.Parameter parameter, ref int currentIndex)
        {
            int tempValue = 0;
            // Values are little-endian, with size 2 or 4, and they advance currentIndex by that
            // size. The caller must keep the same index variable across consecutive fields.
            if (byteArray.Length < currentIndex + parameterByteSize)
            {
                throw new ArgumentException("byteArray too short");
            }

            for (int i = 0; i < parameterByteSize; i++)
            {
                tempValue |= byteArray[currentIndex + i] << (i * 8);
            }

            // A two-byte field with a negative Minimum is sign-extended. For example, 0xFFFE gives
            // (65536 - 65534) * -1 = -2. Four-byte fields already fill the int.
            if (parameterByteSize == 2 && parameter.Minimum < 0 && ((tempValue & 0x8000) != 0))
            {
                tempValue = (65536 - tempValue) * (-1);
            }

            currentIndex = currentIndex + parameterByteSize;
            return tempValue;
        }

        /// <summary>
        /// Reads the alarm life info.
        /// </summary>
        private void ReadAlarmLifeInfo()
        {
            try
            {
                // Fewer than 80 bytes makes the read throw, and it is logged below, so no life
                // info is added.
                byte[] bytes = this.ReadAlarmInfoDataBytes("READ_LIFE_ALARM", 80);

                //// Read all life idents.
                int index = 0;
                for (int i = 0; i < 9; i++)
                {
                    Omron.Common.DataModel.ICAParameter par = this.FindParameterByRole("LOW_LIFE_INFO_" + (i + 1).ToString());
                    if (par != null)
                    {
                        // A parameter that also has the HIGH role spans 4 bytes, otherwise 2.
                        // Missing LOW roles take no bytes, so the remaining fields shift up.
                        int size = par.Roles.Contains("HIGH_LIFE_INFO_" + (i + 1).ToString()) ? 4 : 2;
                        int value = GetParameterValueFromByteArray(bytes, size, (Omron.Drives.Core.Parameter)par, ref index);

                        this.AddAlarmInfoParameter((Omron.Drives.Core.Parameter)par, value, this.AlarmLifeInfo);
                    }
                }
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Reading alarm life info", e);
            }
        }

        /// <summary>
        /// Reads the alarm incidental information.
        /// </summary>
        private void ReadAlarmIncidentalInfo()
        {
            try
            {
                // The trace is cleared first, so a failed read leaves it empty rather than stale.
                this.AlarmTrace.Clear();  
                // The configuration parameter is written with 0 before the incidental bytes are
                // read. A failed write is only logged, and the read still goes ahead.
                this.WriteAlarmIncidentalInfoConfiguration();
                byte[] bytes = this.ReadAlarmInfoDataBytes("READ_INCIDENTAL_INFO_ALARM", 80);

                //// Read all incidental idents.
                int index = 0;
                // Up to 34 fields are decoded in role order from one shared offset, sized like the
                // life info fields.
                for (int i = 0; i < 34; i++)
                {
                    Omron.Common.DataModel.ICAParameter par = this.FindParameterByRole("LOW_INCIDENTAL_ERROR_" + (i + 1).ToString());

                    if (par != null)
                    {
                        int size = par.Roles.Contains("HIGH_INCIDENTAL_ERROR_" + (i + 1).ToString()) ? 4 : 2;
                        int value = GetParameterValueFromByteArray(bytes, size, (Omron.Drives.Core.Parameter)par, ref index);

                        AlarmIncidentalType type = AlarmIncidentalType.Normal;

                        // The port and warning-flag fields are broken into their own bit
                        // parameters instead of being added as one trace value.
                        if (par.Roles.Contains("INPUT_PORT_ALL"))
                        {
                            type = AlarmIncidentalType.InputPort;
                        }
                        else if (par.Roles.Contains("OUTPUT_PORT_ALL"))
                        {
                            type = AlarmIncidentalType.OutputPort;
                        }
                        else if (par.Roles.Contains("WARN_FLAG"))
                        {
                            type = AlarmIncidentalType.WarnFlag;
                        }

                        if (type == AlarmIncidentalType.Normal)
                        {
                            this.AddAlarmInfoParameter((Omron.Drives.Core.Parameter)par, value, this.AlarmTrace);
                        }
                        else
                        {
                            this.AddStatusParameters(type, value);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Reading alarm incidental info", e);
            }
        }

        /// <summary>
        /// Reads the alarm info data bytes based on the role passed.
        /// </summary>
        /// <param name="dataParameterRole">The data parameter role.</param>
        /// <param name="totalBytes">The total bytes.</param>
        /// <returns>
        /// The alarm info bytes.
        /// </returns>
        private byte[] ReadAlarmInfoDataBytes(string dataParameterRole, int totalBytes)
        {
            if (string.IsNullOrEmpty(dataParameterRole))
            {
                throw new ArgumentException("The parameter role must have a value", "dataParameterRole");
            }

            byte[] value = null;
            int adr = this.GetAddressFromParameter(dataParameterRole);

            try
            {
                value = this.CoreDevice.CommManager.ReadParameterAlarmInfo(adr);
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Reading alarm info data bytes", e);
            }

            if (value == null || value.Length < totalBytes)
            {
                throw new InvalidOperationException("Cannot read the Info data bytes");
            }

            return value;
        }

        /// <summary>
        /// Adds the status parameters.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        private void AddStatusParameters(AlarmIncidentalType type, int value)
        {
            string role;
            switch (type)
            {
                case AlarmIncidentalType.OutputPort:
                    role = "OUTPUT_PORT";
                    break;
                case AlarmIncidentalType.InputPort:
                    role = "INPUT_PORT";
                    break;
                case AlarmIncidentalType.WarnFlag:
                    role = "WARNFLAG";
                    break;
                default:
                    return;
            }

            if (type == AlarmIncidentalType.WarnFlag)
            {
                // Each WARNFLAG0..15 parameter keeps only its masked bits, without any shift.
                // Absent flags are skipped.
                for (int i = 0; i < 16; i++)
                {
                    var par = this.FindParameterByRole("WARNFLAG" + i);

                    if (par != null)
                    {
                        int onlyTheWarnFlag = value & int.Parse((par as Omron.Drives.Core.Parameter).ParameterDataManager.Mask, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
                        this.AddAlarmInfoParameter((Omron.Drives.Core.Parameter)par, onlyTheWarnFlag, this.AlarmTrace);
                    }
                }
            }
            else
            {
                // Parameters of role 1 use the low 16 bits. Parameters of role 2 have their mask
                // moved into the high 16 bits.
                var parameters = new List<Omron.Common.DataModel.ICAParameter>(this.FindParametersByRole(role + 1));
                var parametersHor = new List<Omron.Common.DataModel.ICAParameter>(this.FindParametersByRole(role + 2));

                parameters.AddRange(parametersHor);

                for (int i = 0; i < parameters.Count; i++)
                {
                    Omron.Drives.Core.Parameter parameterSelected = (Omron.Drives.Core.Parameter)parameters[i];

                    int mask = int.Parse(parameterSelected.ParameterDataManager.Mask, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);

                    if (parametersHor.Contains(parameters[i]))
                    {
                        mask = mask << 16;
                    }

                    // The value is shifted down by log2 of the mask. For example, mask 0x4 shifts
                    // by 2, so a single-bit mask yields 0 or 1.
                    uint unsignedMask = unchecked((uint)mask);
                    int aux = (int)((unchecked((uint)value) & unsignedMask) >> (int)Math.Log(unsignedMask, 2));
                    this.AddAlarmInfoParameter(parameterSelected, aux, this.AlarmTrace);
                }
            }
        }

        /// <summary>
        /// Add alarm Information for a certain parameter to a collection of alarms.
        /// </summary>
        /// <param name="par">The parameter that contains the alarm information.</param>
        /// <param name="value">The alarm current value.</param>
        /// <param name="listToAdd">The list to add the alarm to.</param>
        private void AddAlarmInfoParameter(Parameter par, int value, ICollection<Omron.Common.DataModel.ICAAlarm> listToAdd)
        {
            // Info alarms carry no occurrence time and always pass 0.
            this.AddAlarmInfoParameter(par, value, listToAdd, 0);
        }

        /// <summary>
        /// Writes the alarm incidental information configuration.
        /// </summary>
        private void WriteAlarmIncidentalInfoConfiguration()
        {
            Omron.Common.DataModel.ICAParameter par = this.FindParameterByRole("CONFIG_INCIDENTAL_LIFE_ALARM");
            if (par == null)
            {
                // A missing configuration parameter throws, and ReadAlarmIncidentalInfo catches
                // it, so no incidental info is read.
                throw new InvalidOperationException("Parameter with role " + "CONFIG_INCIDENTAL_LIFE_ALARM" + " not found");
            }

            // The value 0 is sent to the drive by the write below.
            par.CurrentValue = 0x0000;

            try
            {
                this.CoreDevice.CommManager.WriteParameter((Omron.Drives.Core.Parameter)par);
            }
            catch (Exception e)
            {
                this.CoreDevice.Logger.LogError("AlarmManagerServoKNEtc", "Error Writing alarm incidental info configuration", e);
            }
        }

        /// <summary>
        /// Incidental alarm type.
        /// </summary>
        private enum AlarmIncidentalType
        {
            /// <summary>
            /// Normal type.
            /// </summary>
            Normal,

            /// <summary>
            /// Output port type.
            /// </summary>
            OutputPort,

            /// <summary>
            /// Input port type.
            /// </summary>
            InputPort,

            /// <summary>
            /// Warn flag type.
            /// </summary>
            WarnFlag
        }
        #endregion
    }
}
