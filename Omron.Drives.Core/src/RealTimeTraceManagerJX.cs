using System.Collections.Generic;

using Omron.Drives.BaseClasses;
using Omron.Drives.Db;
using Omron.Drives.Comm;
using Omron.Common.Resources;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Real-time Trace Controller for JX servo driver.
    /// </summary>
    public class RealTimeTraceManagerJX : RealTimeTraceManager
    {
        /// <summary>
        /// Keys pair a d005 status bit (B0 to B4) with the register code it is traced through; the
        /// instance is shared and never altered, so every call to FunctionMap returns the same five
        /// entries.
        /// </summary>
        private readonly Dictionary<string, string> functionMap = new Dictionary<string, string>
        {
            { "d005:B0", "C001" },
            { "d005:B1", "C002" },
            { "d005:B2", "C003" },
            { "d005:B3", "C004" },
            { "d005:B4", "C005" }
        };

        /// <summary>
        /// .ctor.
        /// </summary>
        /// <param name="device">target device.</param>
        public RealTimeTraceManagerJX (ICoreDevice device) : base (device) {}

        /// <summary>
        /// Indicate the corresponding monitor registers with JX servo driver.
        /// </summary>
        protected override Dictionary<string, string> FunctionMap
        {
            // Returns the field itself rather than a copy.
            get { return functionMap; }
        }

    }
}
