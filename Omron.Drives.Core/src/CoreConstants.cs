/*
 * Holds the string keys, integer codes and bit masks the core uses to find parameters by role or
 * index and to recognise device families, plus three small bit and byte helpers. The strings are
 * matched by exact value against parameter roles, indexes and firmware family codes, so editing
 * one changes which parameter or family is found. Every member is static and the constructor is
 * private, so the class serves only as a holder and is never instantiated.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Omron.Common.Resources;

#endregion

namespace Omron.Drives.Core
{
    /// <summary>
    /// CoreConstants is a class implements rols and indexes that are utilized by the Core
    /// </summary>
    internal class CoreConstants
    {
        /// <summary>
        /// Key text for an FFT setting; like the other keys here it is matched as exact,
        /// case-sensitive text.
        /// </summary>
        internal const string FFTExtendFrec = "FFT_EXTEND_FREC";
        internal const string Pn201 = "Pn201";
        /// <summary>
        /// Four distinct context keys; each must stay unique or two variation contexts would be
        /// treated as one.
        /// </summary>
        internal const string VARIATIONCONTEXTADD = "ADD";
        internal const string VARIATIONCONTEXTDELETE = "DELETE";
        internal const string VARIATIONCONTEXTMODIFY = "MODIFY";
        internal const string VARIATIONCONTEXTCHANGE = "CHANGE";

        /// <summary>
        /// Unit type codes 0 to 3, one per display unit; the numbers must stay distinct for the
        /// units to be told apart.
        /// </summary>
        internal const int UNITTYPESTANDARD = 0;
        internal const int UNITTYPEHEX = 1;
        internal const int UNITTYPEHZ = 2;
        internal const int UNITTYPERPM = 3;

        /// <summary>
        /// The strategy in ParameterStrategyMX2 compares PropertyName against the literal
        /// "IsOnline" rather than this constant, so the two must be changed together.
        /// </summary>
        internal const string ISONLINE = "IsOnline";

        /// <summary>
        /// Roles used to find the units, access-level and control-method parameters within a
        /// device's parameter set.
        /// </summary>
        internal const string UNITSPARAMETERSROLE = "UNITS";
        internal const string PRACCESSLEVEL = "ACCLEV";
        internal const string PRCONTROLMETHOD = "CONMOD";
        /// <summary>
        /// Upper bound on control methods, kept as a plain count.
        /// </summary>
        internal const int MAXCONTROLMETHODS = 10;
        /// <summary>
        /// Access level codes are spread over the next lines; ordered by value they are NONE -1,
        /// MONITOR 0, USER 1, QUICK 2, BASIC 3, ADVANCED 4, FACTORY 5, DEFAULT 10, all distinct.
        /// </summary>
        internal const int IDMACCESSFACTORY = 5;
        internal const int IDMACCESSDEFAULT = 10;
        /// <summary>
        /// Declared ulong so the value with only bit 31 set fits without turning negative, as it
        /// would in an int.
        /// </summary>
        internal const ulong ISDIGITALMASK = 0x80000000;
        /// <summary>
        /// Only bit 3 is set, so testing it matches IsBitActive(bits, 3).
        /// </summary>
        internal const long CTRLUPDOWNLOADMASK = 0x8;
        internal const int IDMACCESSNONE = -1;
        internal const int IDMACCESSMONITOR = 0;
        internal const int IDMACCESSUSER = 1;
        internal const int IDMACCESSQUICK = 2;
        internal const int IDMACCESSBASIC = 3;
        internal const int IDMACCESSADVANCED = 4;
        internal const long PARAMETERTYPEMASK = 1; // BIT 0
        /// <summary>
        /// Same value as PARAMETERTYPEMASK, selecting bit 0 of its own flag word.
        /// </summary>
        internal const long FLGCONTROLGEN = 1;

        /// <summary>
        /// The INITIALIZATION_* and run roles below are looked up by InitializeDevice in
        /// ParameterStrategyMX2, which writes them to the drive in a fixed order.
        /// </summary>
        internal const string PRDRIVEINVERTERMODE = "DRIVE_INVERTER_MODE"; // Intenal use for MX2
        internal const string PRINITIALIZATIONMODE = "INITIALIZATION_MODE"; // Intenal use for MX2
        internal const string PRINITIALIZATIONMODE2 = "INITIALIZATION_MODE2"; // Intenal use for MX2
        internal const string PRINITIALIZATIONMODE3 = "INITIALIZATION_MODE3"; // Intenal use for MX2
        internal const string PRINITIALIZATIONMODE4 = "INITIALIZATION_MODE4"; // Intenal use for MX2
        internal const string PRINITIALIZATIONMODE4PARAMETER = "INITIALIZATION_MODE4_PARAMETER"; // Intenal use for MX2
        internal const string PRINITALIZATIONRUN = "INITIALIZATION_RUN"; // Intenal use for MX2
        /// <summary>
        /// ParameterStrategyMX2 uses these two roles to find the document's inverter mode and duty
        /// submode; note the submode role text differs from the constant's name.
        /// </summary>
        internal const string PRDOCINVERTERMODE = "DOC_INVERTER_MODE";
        internal const string PRDOCINVERTERSUBMODE = "DUTYSELECTOR";
        internal const string PRRESETINVERTERMODE = "RESET_INVERTERMODE";
        internal const string PRDWNRANGEMIN = "DWNRANGEMIN";
        internal const string PRDWNRANGEMAX = "DWNRANGEMAX";
        internal const string PRDRIVEINVERTERDUALRATING = "DUALRATING"; // use for MX2 MX, RX 
        internal const string PRDWNRANGESET = "DWNRANGESET";
        internal const string PRINVERTERRC = "INVRC";
        internal const string PRRCEL = "RCREL";
        internal const string PRINVERTERSCALINGFACTOR = "SCALINGFACTOR";
        /// <summary>
        /// RemoveModeParameters strips parameters carrying role NO_Mn, where n is the drive's
        /// current inverter mode from 0 to 3.
        /// </summary>
        internal const string PRNOM0 = "NO_M0";
        internal const string PRNOM1 = "NO_M1";
        internal const string PRNOM2 = "NO_M2";
        internal const string PRNOM3 = "NO_M3";

        internal const string PRFBPARAMETER = "FBPARAM";

        internal const string PRENTER = "ENTER";

        /// <summary>
        /// The mode, scale-conversion and three max-frequency roles are read again by
        /// ParameterStrategyMX2 each time the device comes online.
        /// </summary>
        internal const string PRPIDMODE = "PID_MODE";
        internal const string PRPIDSCALECONV = "PID_SCALE_CONVERSION";
        internal const string PRPIDMAXFREQ1 = "PID_MAXFREQ1";
        internal const string PRPIDMAXFREQ2 = "PID_MAXFREQ2";
        internal const string PRPIDMAXFREQ3 = "PID_MAXFREQ3";
        internal const string PRPIDAFFECTED0 = "PID_AFFECTED0";
        internal const string PRPIDAFFECTED1 = "PID_AFFECTED1";
        internal const string PRPIDAFFECTED2 = "PID_AFFECTED2";
        internal const string PRPIDAFFECTED3 = "PID_AFFECTED3";
        internal const string PRPIDFIXEDPRECISION = "PID_FIXED_PRECISION";
        internal const string PRPIDNOTCONVERTED = "PID_NOTCONVERTED";
        internal const string FBVARCATEGORY = "FBVar";
        internal const string FBCODECATEGORY = "FBCode";
        internal const string PRMOTORTYPENOTE = "MOTORTYPENOTE";

        /// <summary>
        /// Trigger keys come in an A and a B set with matching selection, level and edge entries;
        /// keep the pairs in step when adding one.
        /// </summary>
        internal const string TriggerParameterRole = "MONTRG";
        internal const string TriggerCombinationIndex = "MONTRGCOMBO";
        internal const string TriggerSelectionAIndex = "MONTRGASEL";
        internal const string TriggerLevelAIndex = "MONTRGALVL";
        internal const string TriggerEdgeAIndex = "MONTRGAEDGE";
        internal const string TriggerSelectionBIndex = "MONTRGBSEL";
        internal const string TriggerLevelBIndex = "MONTRGBLVL";
        internal const string TriggerEdgeBIndex = "MONTRGBEDGE";
        /// <summary>
        /// Trace indexes; FFTMON is also the prefix of the four FFT gain and phase indexes further
        /// down.
        /// </summary>
        internal const string TRACETRACEINDEXIO = "IO";
        internal const string TRACETRACEINDEXTRACE = "TRACE";
        internal const string TRACETRACEFFTINDEXTRACE = "FFTMON";
        internal const string ROLEDTRACET = "DTRACET";
        internal const string ROLEDTRACETVAL = "DTRACETVAL";
        internal const string SamplingIntervalRole = "DTRACEG_SAMPLING";
        internal const string CyclecIndex = "CYCLEC";
        internal const string Channel0Role = "DTRACEG_CH0DATASEL";
        internal const string Channel1Role = "DTRACEG_CH1DATASEL";
        internal const string Channel2Role = "DTRACEG_CH2DATASEL";
        internal const string Channel3Role = "DTRACEG_CH3DATASEL";
        internal const string TriggerPositionRole = "DTRACEG_TRGPOS";
        internal const string TriggerCombinationRole = "DTRACEG_TRGMULTI";
        internal const string TriggerTarget1Role = "DTRACEG_TRGSET";
        internal const string TriggerFilter1Role = "DTRACEG_TRGFILTER";
        /// <summary>
        /// Each trigger setting comes in a first and a second form, the second carrying a 2 suffix
        /// on the role text.
        /// </summary>
        internal const string TriggerLevel1 = "DTRACEG_TRGLEVEL";
        internal const string TriggerLevelIo1 = "DTRACEG_TRGLEVELIO";
        internal const string TriggerSlop1 = "DTRACEG_TRGSLOPE";
        internal const string TriggerTarget2 = "DTRACEG_TRGSET2";
        internal const string TriggerFilter2 = "DTRACEG_TRGFILTER2";
        internal const string TriggerLevel2 = "DTRACEG_TRGLEVEL2";
        internal const string TriggerLevelIo2 = "DTRACEG_TRGLEVELIO2";
        internal const string TriggerSlope2 = "DTRACEG_TRGSLOPE2";
        internal const string AnalogRole = "ISANALOG";
        internal const string DigitalRole = "ISDIGITAL";
        internal const string HistoryMonitoringRole = "DTRACETH1";
        internal const string HistoryControlRole = "H1DTRACETVAL";
        internal const string DataSizeParameterIndex = "DTRACEDATASIZE";
        internal const string LowPrecisionRole = "LOWPRE";
        internal const string HighPrecisionRole = "HIGHPRE";
        internal const string OutputSignalRole = "DTRACEG_OUTPUTSIGNAL";
        internal const string XAxisScaleTypeIndex = "SCALETYPEDT";
        internal const string XAxisInfoIndex = "SCALEINFODT";
        internal const string FftSamplingRateIndex = "FFT_SAMPLINGRATE";
        internal const string FftAmplitudeIndex = "FFT_AMPLITUDE";
        internal const string FftOffsetIndex = "FFT_OFFSET";
        internal const string FftSamplingRole = "FFT_SAMPLINGDATASETS";
        internal const string FftNumberOfBlocksParameterRole = "FFT_READ_DATABL";
        internal const string FftDataTransferConfigurationRole = "FFT_TRANSFER_BLOCK";
        internal const string FftDataTransferRole = "FFT_TRANSFER_DATA";
        internal const string ConvertRulesRole = "DTRACE_CONVERT_RULES";
        internal const string FftControlParametersRole = "FFTCTRL";
        internal const string FftSmoothingIndex = "FFT_SMOOTHING";
        internal const string FftCycleConstantIndex = "CYCLECFFT";
        /// <summary>
        /// Gain, phase and their two reference values use FFTMON1 to FFTMON4 in that order.
        /// </summary>
        internal const string IndexGain = "FFTMON1";
        internal const string IndexPhase = "FFTMON2";
        internal const string IndexGainRef = "FFTMON3";
        internal const string IndexPhaseRef = "FFTMON4";

        internal const string PRABSENCODERMONITOR = "ABS_ENCODER_MONITOR";
        internal const string PRENCODERSTATUS = "GENC_STATUS";
        internal const string PRENCODERID = "GENC_ID";
        internal const string PRROLEENCSTUDATA = "GENC_STU_DATA";
        internal const string PRROLEENCMTUDATA = "GENC_MTU_DATA";
        // Generic.AutoTune Pn584.Pn581
        internal const string IndexTuneConfigAddressParam = "ATUNEREPR"; // Parameter 0x+{2}{1}
        // Generic.AutoTune Pn584.Pn586
        internal const string IndexTuneReadAddressParam = "ATUNE_INFO_MONITOR";  // Parameter 0x+{4}{3}
        // Generic.AutoTune D.Monitor(584.0)
        internal const string IndexModeParam = "TUNE01"; // Index 0
        // Generic.AutoTune D.Monitor(584.1)
        internal const string IndexCountParam = "TUNE02"; // Index 1
        // Get Duration Generic.AutoTune D.Monitor(584.2).Generic.AutoTune D.Monitor(584.3)
        internal const string IndexTimeParam = "TUNE03"; // Index 2, 3
        // Generic.AutoTune D.Monitor(584.4)
        internal const string IndexOscillationParam = "TUNE04"; // Index 4
        // Generic.AutoTune D.Monitor(584.5)
        internal const string IndexOscillationLevelParam = "TUNE05"; // Index 5
        // Generic.AutoTune D.Monitor(584.6)
        internal const string IndexStabilizationParameter = "TUNE08";
        /// <summary>
        /// Uses the TUN prefix rather than TUNE, so it never matches the TUNE indexes above.
        /// </summary>
        internal const string IndexStabilizationMonitor = "TUN01";
        // Parameter 0x+{C}{B}
        internal const string IndexOvershootParameter = "TUNE06";
        // Generic.AutoTune D.Monitor(58D)
        internal const string IndexOvershootMonitorParameter = "TUNOVERSHOOT";
        // Generic.Gains Pn003
        internal const string IndexRigidityParameter = "Pn003";
        /// <summary>
        /// Role of the parameter that reports auto-tune status.
        /// </summary>
        internal const string RoleAutoTuneStatus = "AUTOTUNESTATUS";

        /// <summary>
        /// TUN08 to TUN11 hold the speed range as max and min for the instructed speed, then max
        /// and min for the motor speed.
        /// </summary>
        internal const string IndexInstructSpeedMaxParameter = "TUN08";
        internal const string IndexInstructSpeedMinParameter = "TUN09";
        internal const string IndexMotorSpeedMaxParameter = "TUN10";
        internal const string IndexMotorSpeedMinParameter = "TUN11";
        internal const string MagneticDetection = "MAGNETIC_DETECTION";

        /// <summary>
        /// Roles of the jog settings and of the motor speed and position monitors read during
        /// jogging.
        /// </summary>
        internal const string JogTypeRole = "JOGTYPE";
        internal const string JogDistanceRole = "STEPJOGDIST";
        internal const string JogSpeedRole = "STEPJOGSPEED";
        internal const string JogAccelerationRole = "STEPJOGACCEL";
        internal const string MotorSpeedMonitorRole = "SPD_DATA";
        internal const string JogDirectionIndex = "Pn000";
        internal const string JogDirectionRole = "RUN_DIRECTION";
        /// <summary>
        /// These indexes are strings with leading zeros, so they only match text written the same
        /// way; "2" would not match "0002".
        /// </summary>
        internal const string JogLoopIndex = "0002";
        internal const string JogCurrentPosition = "0004";
        internal const string JogMaximumPosition = "0005";
        internal const string JogMinimumPosition = "0006";
        internal const string CurrentMotorPositionRole = "CMD_PULSES";
        /// <summary>
        /// The gear integer, numerator and denominator roles come as a set used to scale positions.
        /// </summary>
        internal const string GearIntegerValueRole = "GEAR_INTEGER_VALUE";
        internal const string GearNumeratorRole = "GEAR_NUMERATOR";
        internal const string GearDenominatorRole = "GEAR_DENOMINATOR";
        internal const string EncodersetRole = "ENCODESET";

        /// <summary>
        /// Family codes compared with Firmware.Model.Family.Code. AlarmManagerFactory compares most
        /// by equality but DEVICENAMESR7D by Contains, so that one also matches R7D-ZN, R7D-AP and
        /// R7D-BP.
        /// </summary>
        internal const string DEVICENAMESSJDE = "SJDE";
        internal const string DEVICENAMESR7D = "R7D";
        internal const string DEVICENAMESR7DZN = "R7D-ZN";
        internal const string DEVICENAMESSGDH = "SGDH";
        internal const string DEVICENAMESSGDHL = "SGDH-L";
        internal const string DEVICENAMESR88DROOT = "R88D";
        internal const string DEVICENAMESR88DWT = "R88D-WT";
        internal const string DEVICENAMESSGDS = "SGDS";
        internal const string DEVICENAMESSGDSL = "SGDS-L";
        internal const string DEVICENAMESR88DWN = "R88D-WN";
        internal const string DEVICENAMESR7DAP = "R7D-AP";
        internal const string DEVICENAMESSGDV = "SGDV";
        internal const string DEVICENAMESGRT1 = "GRT1";
        internal const string DEVICENAMESSGDVL = "SGDV-L";
        internal const string DEVICENAMESR7DBP = "R7D-BP";
        internal const string DEVICENAMESR88DGT = "R88D-GT";
        internal const string DEVICENAMESR88DGN = "R88D-GN";
        internal const string DEVICENAMESR88DGP = "R88D-GP";
        internal const string DEVICENAMESR88DKT = "R88D-KT";
        internal const string DEVICENAMESR88DKN = "R88D-KN";
        internal const string DEVICENAMESR88DKNL = "R88D-KN-L";
        internal const string DEVICENAMESR88DKTL = "R88D-KT-L";
        internal const string DEVICENAMESR88DKNSK = "R88D-KN-SK";
        internal const string DEVICENAMESA1000 = "A1000";
        internal const string DEVICENAMESV1000 = "V1000";
        internal const string DEVICENAMESJ1000 = "J1000";
        internal const string DEVICENAMES3G3JX = "3G3JX";
        internal const string DEVICENAMES3G3RX = "3G3RX";
        internal const string DEVICENAMES3G3MX = "3G3MX";
        internal const string DEVICENAMES3G3MX2 = "3G3MX2";
        internal const string DEVICENAMES3G3LX = "3G3LX";
        internal const string DEVICENAMESV7 = "CIMR-V7";
        internal const string DEVICENAMESGX = "GX";
        internal const string DEVICENAMESFQM = "FQ-M";
        /// <summary>
        /// Title text kept with the other string constants.
        /// </summary>
        internal const string CXDBLTitle = "CX-DBL";

        /// <summary>
        /// Checks if the given bit is set to 1. Zero based index.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="bitIndex"></param>
        /// <returns></returns>
        internal static bool IsBitActive(long bits, int bitIndex)
        {
            // Math.Pow gives 2 raised to bitIndex as a double, which is cast to an int mask; for
            // example, bitIndex 3 gives 8.
            int mask = (int)Math.Pow(2, bitIndex);
            // The AND keeps only the chosen bit; for bits 0b1010 and index 3, masked is 8.
            long masked = bits & mask;
            // Shifting back down leaves 1 when the bit was set and 0 otherwise, as in 8 >> 3 = 1,
            // so the result can be compared with 1.
            long shiftedMask = masked >> bitIndex;
            return shiftedMask == 1;
        }

        /// <summary>
        /// Splits a 16-bit value into two bytes in the requested order; 0x1234 gives 12 34
        /// big-endian and 34 12 little-endian.
        /// </summary>
        internal static ICollection<byte> ConvertWordToBytes(short word, bool useBigEndianAlignment)
        {
            ICollection<byte> bytes = new List<byte>(2);

            if (useBigEndianAlignment)
            {
                // word is promoted to int and sign-extended, but the 0xff00 mask keeps only the
                // high byte before the shift; -2 (0xFFFE) yields 0xFF, then 0xFE.
                bytes.Add((byte)((word & 0xff00) >> 0x08));
                bytes.Add((byte)((word & 0xff)));
            }
            else
            {
                bytes.Add((byte)((word & 0xff)));
                bytes.Add((byte)((word & 0xff00) >> 0x08));
            }

            return bytes;
        }

        /// <summary>
        /// Same split over four bytes; 0x12345678 gives 12 34 56 78 big-endian and 78 56 34 12
        /// little-endian.
        /// </summary>
        internal static ICollection<byte> ConvertDoubleWordToBytes(int dword, bool useBigEndianAlignment)
        {
            ICollection<byte> bytes = new List<byte>(4);

            if (useBigEndianAlignment)
            {
                // The masks are long literals, so dword is widened to long and everything above
                // bit 31 is cleared. Each shifted result stays in 0 to 255 even for negative
                // input; -1 gives 0xFF in every position.
                bytes.Add((byte)((dword & 0xff000000L) >> 0x18));
                bytes.Add((byte)((dword & 0x00ff0000L) >> 0x10));
                bytes.Add((byte)((dword & 0x0000ff00L) >> 0x08));
                bytes.Add((byte)((dword & 0x000000ffL)));
            }
            else
            {
                bytes.Add((byte)((dword & 0x000000ffL)));
                bytes.Add((byte)((dword & 0x0000ff00L) >> 0x08));
                bytes.Add((byte)((dword & 0x00ff0000L) >> 0x10));
                bytes.Add((byte)((dword & 0xff000000L) >> 0x18));
            }

            return bytes;
        }

        /// <summary>
        /// Private, so the class is never instantiated.
        /// </summary>
        private CoreConstants()
        {
        }
    }
}
