using System.Collections.Generic;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Real-time trace of the MX inverter: its input (d005) and output (d006) terminal monitors,
    /// each bit mapped to the function parameter of the terminal.
    /// </summary>
    public class RealTimeTraceManagerMX : RealTimeTraceManager
    {
        private readonly Dictionary<string, string> functionMap = new Dictionary<string, string>
        {
            { "d005.1", "C001" },
            { "d005.2", "C002" },
            { "d005.3", "C003" },
            { "d005.4", "C004" },
            { "d005.5", "C005" },
            { "d006.1", "C021" },
            { "d006.2", "C022" },
            { "d006.3", "C026" },
        };

        public RealTimeTraceManagerMX(ICoreDevice device)
            : base(device)
        {
        }

        protected override Dictionary<string, string> FunctionMap
        {
            get { return this.functionMap; }
        }
    }
}
