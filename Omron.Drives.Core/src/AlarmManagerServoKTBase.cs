using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Omron.Common.DataModel;
using Omron.Common.Resources;
namespace Omron.Drives.Core
{
    /// <summary>
    /// Alarm handling for servo families that encode an alarm as a decimal main code followed by a
    /// sub code, and that read incidental data for each alarm.
    /// </summary>
    public abstract class AlarmManagerServoKTBase : AlarmManagerServo
    {
        #region Constructor

        public AlarmManagerServoKTBase(ICoreDevice device)
            : base(device)
        {
        }

        #endregion

        #region Protected Methods
        protected enum ConcurrenceType
        {
            Alarm,
            Warning,
        }

        protected enum AlarmIncidentalType
        {
            Normal,
            OutputPort,
            InputPort,
            WarnFlag
        }

        /// <summary>
        /// Gets the alarm code value from an other to the alarm code type designed(16 o 32 bits)      
        /// </summary>
        /// <param name="alarmBytes">The alarm byte array.</param>
        /// <returns>Value, alarm code value.</returns>
        protected override long GetAlarmValue(byte[] alarmBytes)
        {
            //Check Nul params
            if (alarmBytes == null || alarmBytes.Length < 2)
            {
                throw new ArgumentException("The alarmByte array must be not Null and must contain at least two elements", "alarmBytes");
            }

            // Only the first two bytes are used; any further bytes are ignored.
            return this.GetAlarmValueFromBytes(alarmBytes[0], alarmBytes[1]);
        }

        /// <summary>
        /// Set the index of the alarm related with the value of the alarm. Searches for the alarm text and not the parameter
        /// </summary>
        /// <param name="alarm">Alarm object.</param>
        protected override void GetAlarmIndex(Alarm alarm)
        {
            //Check Nul params           
            if (alarm == null)
            {
                throw new ArgumentException("The alarm  must be not Null and his property 'Value' must be not Null", "alarm");
            }

            // Index text is "A." followed by the decimal alarm value, for example value 213 gives
            // "A.213".
            alarm.Index = "A." + alarm.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds the alarm code by joining the decimal main and sub codes.
        /// </summary>
        /// <param name="main">Main alarm code.</param>
        /// <param name="sub">Sub alarm code.</param>
        /// <returns>The alarm code, or 0 if it can not be built.</returns>
        protected long GetAlarmValueFromBytes(byte main, byte sub)
        {
            long alarmVal;
            // The codes are joined as decimal text, not as bits: main 21 and sub 3 give 213. The
            // result is not unique, since main 2 with sub 13 also gives 213. A leading zero
            // disappears, so main 0 with sub 5 gives 5.
            if (long.TryParse(main.ToString(CultureInfo.InvariantCulture) + sub.ToString(CultureInfo.InvariantCulture), out alarmVal))
            {
                return alarmVal;
            }

            return 0;            
        }

        /// <summary>
        /// Reads the dynamic part of the alarm and creates the specialized alarm variables.
        /// Each incidental value is added to the alarm trace, or as status parameters
        /// when the parameter holds the input ports, the output ports or the warning flags.
        /// </summary>        
        protected void ReadAlarmIncidentalInfo()
        {
            byte[] result = null;

            /////Read parameters  incidental info (hot information)
            result = this.CoreDevice.CommManager.SendCommand(CommProviderCommand.ReadAlarmIncidentalInfo, null);

            try
            {
                int index = 0;
                // Incidental roles are numbered 1 to 34. Values in the reply are packed in that
                // order, and only for roles that have a parameter, so index moves forward only for
                // parameters that were found.
                for (int i = 0; i < 34; i++)
                {
                    Parameter par1 = (Parameter)this.FindParameterByRole("LOW_INCIDENTAL_ERROR_" + (i + 1).ToString());
                    if (par1 != null)
                    {
                        // A parameter that also carries the matching HIGH role is a 32-bit value;
                        // all others are 16-bit.
                        int byteSize = par1.Roles.Contains("HIGH_INCIDENTAL_ERROR_" + (i + 1).ToString()) ? 4 : 2;

                        int value = GetParameterValueFromByteArray(result, byteSize, par1, ref index);

                        // Check whether the parameter has a special role to take care of
                        AlarmIncidentalType type = AlarmIncidentalType.Normal;
                        if (par1.Roles.Contains("INPUT_PORT_ALL"))
                        {
                            type = AlarmIncidentalType.InputPort;
                        }
                        else if (par1.Roles.Contains("OUTPUT_PORT_ALL"))
                        {
                            type = AlarmIncidentalType.OutputPort;
                        }
                        else if (par1.Roles.Contains("WARN_FLAG"))
                        {
                            type = AlarmIncidentalType.WarnFlag;
                        }

                        // Based on the type define the way to show the parameter as Alarm or as a Monitor Parameter
                        if (type == AlarmIncidentalType.Normal)
                        {
                            //Add this to the list current alarm
                            this.AddAlarmInfoParameter(par1, value, this.AlarmTrace);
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
                // Any parse error stops the scan but is only logged, so alarm entries added before
                // it stay in the trace.
                this.CoreDevice.Logger.LogError("AlarmManagerServoG5Direct", "Error reading alarm incidental info", e);
            }
        }

        protected void AddAlarmInfoParameter(Parameter par, int value, ICollection<ICAAlarm> listToAdd)
        {
            this.AddAlarmInfoParameter(par, value, listToAdd, 0);
        }

        /// <summary>
        /// Parses a byte array to extract an integer from it. The integer is located starting with a start index and has a defined size in Bytes.
        /// The method is used for parsing messages containing many Alarms.
        /// </summary>
        /// <param name="byteArray">Byte array received from the responce of the servo drive.</param>
        /// <param name="parameterByteSize">Length in bytes in needed to read</param>
        /// <param name="parameter">Parameter object, of which value is parsed, this is important if there are negative int's that needs to be converted</param>
        /// <param name="currentIndex">
        /// The current index, from where to start parsing this bytes array respecting the other int values that are located 
        /// in same byte array. This is incressed to next index after method lookup
        /// </param>
        /// <returns>Int value parsed from the bytes of the array. </returns>
        protected static int GetParameterValueFromByteArray(byte[] byteArray, int parameterByteSize, Parameter parameter, ref int currentIndex)
        {
            int tempValue = 0;
            // Throws before reading when the remaining bytes are fewer than requested, and
            // currentIndex is left unchanged.
            if (byteArray.Length < currentIndex + parameterByteSize)
            {
                throw new ArgumentException("byteArray too short");
            }

            // Get word alarms
            for (int j = 0; j < parameterByteSize; j++)
            {
                // Bytes are little-endian, so 0x34, 0x12 give 0x1234.
                tempValue |= byteArray[currentIndex + j] << (j * 8);
            }

            // if Maximum and Minimum indicate this alarm might has negative values, we take the 2-complement and add it to the list as negative value
            if (parameterByteSize == 2 && parameter.Minimum < 0)
            {
                if ((tempValue & 0x8000) != 0)
                {
                    tempValue = (0x10000 - tempValue) * -1;
                }
            }

            currentIndex = currentIndex + parameterByteSize;

            return tempValue;
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// This method checks the type of the alarm incidental information
        /// and adds the status parameter alarms information at the current alarm list of the device.
        /// </summary>      
        private void AddStatusParameters(AlarmIncidentalType type, int value)
        {
            string role;
            
            switch(type)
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
            
            // Sixteen warning flag parameters, numbered 0 to 15, each keep only the bits under
            // their hex mask. The value is not shifted.
            if (type == AlarmIncidentalType.WarnFlag)
            {
                for (int i = 0; i < 16; i++)
                {
                    // This automatically returns 'null' if there is no such parameter
                    Parameter wp = this.FindParameterByRole("WARNFLAG" + i) as Parameter;
                    if (wp != null)
                    {
                        var val = value & int.Parse(wp.ParameterDataManager.Mask, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
                        this.AddAlarmInfoParameter(wp, val, this.AlarmTrace);
                    }

                }
            }
            else
            {
                List<Parameter> ioParam = new List<Parameter>(this.FindParametersByRole(role + "1").Select(pram => pram as Parameter));
                List<Parameter> ioParamHigh = new List<Parameter>(this.FindParametersByRole(role + "2").Select(pram => pram as Parameter));
                // The "2" parameters hold the upper 16 bits, so their masks are moved left by 16
                // bits below.
                ioParam.AddRange(ioParamHigh);

                for (int i = 0; i < ioParam.Count; i++)
                {
                    var mask = int.Parse(ioParam[i].ParameterDataManager.Mask, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
                    if (ioParamHigh.Contains(ioParam[i]))
                    {
                        mask = mask << 16;
                    }
                    // The shift is the base-2 log of the mask, which gives the bit position for a
                    // single-bit mask: mask 0x20 gives (value & 0x20) >> 5, so 0 or 1. A mask of 0
                    // makes the log negative infinity, and the result of the cast is undefined.
                    uint unsignedMask = unchecked((uint)mask);
                    var val = (int)((unchecked((uint)value) & unsignedMask) >> (int)Math.Log(unsignedMask, 2));
                    this.AddAlarmInfoParameter(ioParam[i], val, this.AlarmTrace);
                }
            }
        }

        #endregion
    }
}
