/*
 * Real-time trace manager for the 3G3RX; only the function map differs from RealTimeTraceManager.
 */
using System.Collections.Generic;

namespace Omron.Drives.Core
{
    public class RealTimeTraceManagerRX : RealTimeTraceManager
    {
        /// <summary>
        /// Keys name a bit with ":Bn": d005 bits B0 to B7 map in order to C001 to C008, and d006
        /// bits B0 to B5 map to C021 to C026.
        /// </summary>
        private readonly Dictionary<string, string> functionMap = new Dictionary<string, string>
        { 
            { "d005:B0", "C001" },
            { "d005:B1", "C002" },
            { "d005:B2", "C003" },
            { "d005:B3", "C004" },
            { "d005:B4", "C005" },
            { "d005:B5", "C006" },
            { "d005:B6", "C007" },
            { "d005:B7", "C008" },
            { "d006:B0", "C021" },
            { "d006:B1", "C022" },
            { "d006:B2", "C023" },
            { "d006:B3", "C024" },
            { "d006:B4", "C025" },
            { "d006:B5", "C026" },
        }; 

        public RealTimeTraceManagerRX(ICoreDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Returns the same dictionary instance every time, so changes made through it persist.
        /// </summary>
        protected override Dictionary<string, string> FunctionMap
        {
            get { return this.functionMap; }
        }
    }
}
