namespace Omron.Drives.Core
{

    /// <summary>
    /// Omron linear motors related constants
    /// </summary>
    public class G5LinearMotorConstants
    {
        /// <summary>
        /// Motor selected index in linear motor base library
        /// </summary>
        public const string ParameterMotorSelection = "Pn900";
        
        /// <summary>
        /// Pole pitch
        /// <remarks>
        /// Magnet space: distance between two opposite magnets (in the same row or column).
        /// </remarks>
        /// </summary>
        public const string ParameterPolePitch = "Pn902";
        
        /// <summary>
        /// Pole pairs
        /// </summary>
        public const string ParameterPolePairs = "Pn903";
        
        /// <summary>
        /// Mass
        /// </summary>
        public const string ParameterMass = "Pn904";
        
        /// <summary>
        /// Nominal force
        /// </summary>
        public const string ParameterNominalForce = "Pn905";
        
        /// <summary>
        /// RMS Current
        /// </summary>
        public const string ParameterRMSCurrent = "Pn906";
        
        /// <summary>
        /// Peak absolute current
        /// </summary>
        public const string ParameterPeakAbsoluteCurrent = "Pn907";
       
        /// <summary>
        /// Inductance
        /// </summary>
        public const string ParameterInductance = "Pn908";
        
        /// <summary>
        /// Resistance
        /// </summary>
        public const string ParameterResistance = "Pn909";
        
        /// <summary>
        /// Overvelocity
        /// </summary>
        public const string ParameterOvervelocity = "Pn910";
        
        /// <summary>
        /// Current
        /// </summary>
        public const string ParameterCurrent = "Pn911";
        
        /// <summary>
        /// Loop tuning
        /// </summary>
        public const string ParameterLoopTuning = "Pn912";
        
        /// <summary>
        /// Proportional gain
        /// </summary>
        public const string ParameterProportionalGain = "Pn913";
        
        /// <summary>
        /// Integral gain
        /// </summary>
        public const string ParameterIntegralGain = "Pn914";
        
        /// <summary>
        /// Reserved (only in read mode)
        /// </summary>
        public const string ParameterReserved = "Pn916";
        
        /// <summary>
        /// Overload
        /// </summary>
        public const string ParameterOverload = "Pn929";
        
        /// <summary>
        /// Detection level of overload alarm
        /// </summary>
        public const string ParameterOverloadDetectionLevel = "Pn512";

        /// <summary>
        /// CS Phasing Setting
        /// </summary>
        public const string ParameterCSPhasingSetting = "Pn921";

        /// <summary>
        /// CS Detected Method
        /// </summary>
        public const string ParameterCSDetectedMethod = "Pn920";

        /// <summary>
        /// Link to the ENCTYPE parameter from MOTORSETUP (for custom and custom params)
        /// </summary>
        public const string ParameterEncoderType = "ENCTYPE";
        
        /// <summary>
        /// Scale type
        /// </summary>
        public const string ParameterScaleType = "Pn323";

        /// <summary>
        /// Encoder resolution 
        /// (Incremental Encoder Resolution)
        /// (Absolute Encoder Resolution)
        /// Type: String
        /// </summary>        
        public const string ParameterEncoderResolution = "Pn901";

        /// <summary>
        /// Encoder direction
        /// </summary>
        public const string ParameterEncoderDirection = "Pn326";

        /// <summary>
        /// Magnetic pole sensing method
        /// </summary>
        public const string ParameterMagneticPoleSensingMethod = "Pn920";

        /// <summary>
        /// SafetyAccessEnableMode parameter to unlock manual parameters
        /// </summary>
        public const string ParameterMotorSetupAccess = "MOTORSETUPACCESS";

        /// <summary>
        /// Monitor category of common linear motor parameters
        /// </summary>
        public const string G5LinearMotorMonitorCategory = "LinearMotorMonitor";

        /// <summary>
        /// Rotary encoder direction
        /// </summary>
        public const int RotaryEncoderDirection = 1;

        /// <summary>
        /// Type of rotary motor DM1A
        /// </summary>
        public const string RotaryMotorDM1A = "DM1A";

        /// <summary>
        /// Type of rotary motor DM1B
        /// </summary>
        public const string RotaryMotorDM1B = "DM1B";

        /// <summary>
        /// Default position unit for encoder resolution of DM1A rotary motor
        /// </summary>  
        public const int DM1ADefaultEncoderResolution = 32768 * 100;

        /// <summary>
        /// Default position unit for encoder resolution of DM1B rotary motor
        /// </summary>  
        public const int DM1BDefaultEncoderResolution = 2031616;
    }
}
