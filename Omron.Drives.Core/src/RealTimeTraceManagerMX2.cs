/*
 * Real-time trace manager for the 3G3MX2; it supplies its own function map and otherwise behaves
 * as RealTimeTraceManager.
 */
using System.Collections.Generic;

namespace Omron.Drives.Core
{
    public class RealTimeTraceManagerMX2 : RealTimeTraceManager
    {
        /// <summary>
        /// Keys use a dotted-index form: d005.1 to .7 map to C001 to C007, and d006 has three
        /// entries.
        /// </summary>
        private readonly Dictionary<string, string> functionMap = new Dictionary<string, string>
        { 
            { "d005.1", "C001" },
            { "d005.2", "C002" },
            { "d005.3", "C003" },
            { "d005.4", "C004" },
            { "d005.5", "C005" },
            { "d005.6", "C006" },
            { "d005.7", "C007" },
            { "d006.1", "C021" },
            { "d006.2", "C022" },
            { "d006.3", "C026" },
        }; 

        public RealTimeTraceManagerMX2(ICoreDevice device)
            : base(device)
        {
        }

        protected override Dictionary<string, string> FunctionMap
        {
            get { return this.functionMap; }
        }
    }
}
