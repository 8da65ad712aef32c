using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{ 
    /// <summary>
    /// Internal class to handle Functions and mapping
    /// </summary>
    [Serializable]
    internal class Functions
    {
        /// <summary>
        /// Function id constants.
        /// </summary>
        public const int ParameterManager = 1;
        /// <summary>
        /// These ids are stored in the mode map and checked by GetFunctionState, so each value must
        /// stay unique.
        /// </summary>
        public const int AlarmManager = 5;
        public const int FFTManager = 21;
        public const int DatatraceManager = 7;
        public const int TestRun = 8;
        public const int AutoTuneManager = 9;
        public const int MonitoringOperation=6;
        public const int EncoderOperation = 11;
        public const int StatusOperation = 4;
        public const int MotorSetup = 25;
        
        /// <summary>
        ///  This class maps the Id of the FUNCTIONS element in the generic managers xml in the
        ///  VersionDefinitions \Version\PRODUCTS\PRODUCT
        /// </summary>
        private IDictionary<int, List<int>> mapModeFunc;
        /// <summary>
        /// Gets or sets current mode
        /// </summary>
        internal int CurrentMode { get; set; }

        /// <summary>
        /// Gets or sets if the function has been check to load
        /// </summary>
        internal bool FunctionLoaded { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Functions()
        {
            mapModeFunc = new Dictionary<int, List<int>>();
            // Starts in Parameter mode; functions are allowed only after they are registered for
            // the current mode.
            CurrentMode = (int)OperationMode.Parameter;
        }
        
        /// <summary>
        ///  Loads a whitelist function based on the current mode and the desired function Id
        /// </summary>
        /// <param name="mode">Mode to which the function must be associated to</param>
        /// <param name="funcId">Function Id Constant</param>
        internal void SetFunction(int mode, int funcId)
        {
            if (!mapModeFunc.ContainsKey(mode))
            {
                List<int> ids = new List<int>();
                ids.Add(funcId);
                mapModeFunc.Add(mode, ids);
            }
            else
            {
                mapModeFunc[mode].Add(funcId);
            }
        }
        
        /// <summary>
        ///  Function to determine if the current function is whitelisted under several modes.
        /// </summary>
        internal bool GetFunctionState(int funcID)
        {
            if (mapModeFunc.ContainsKey(CurrentMode))
            {
                if (mapModeFunc[CurrentMode].Contains(funcID))
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Same as <see cref="GetFunctionState(int)"/> for a function given as an enum value.
        /// </summary>
        internal bool GetFunctionState(Enum funcID)
        {
            return this.GetFunctionState(Convert.ToInt32(funcID));
        }
    }
    
}
