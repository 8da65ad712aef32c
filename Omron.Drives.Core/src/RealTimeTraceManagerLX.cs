/*
 * Subclass of RealTimeTraceManager that adds only a fixed key-to-code table, exposed through the
 * FunctionMap override.
 */
using System.Collections.Generic;
using Omron.Drives.BaseClasses;

namespace Omron.Drives.Core
{
    public class RealTimeTraceManagerLX : RealTimeTraceManager
    {
        #region Fields

        /// <summary>
        /// Lookups use the default case-sensitive comparer, and the codes are not consecutive
        /// (d006.4 gives C026), so they cannot be computed from the keys.
        /// </summary>
        private readonly Dictionary<string, string> functionMap = new Dictionary<string,string>
        {
            { "d004.1", "C001"},
            { "d004.2", "C002"},
            { "d004.3", "C003"},
            { "d004.4", "C004"},
            { "d004.5", "C005"},
            { "d004.6", "C006"},
            { "d004.7", "C007"},
            {"d004.8", "C008" },
            {"d004.9", "C009" },
            { "d006.1", "C021"},
            { "d006.2", "C022"},
            { "d006.3", "C023"},
            { "d006.4", "C026"},
        };
        #endregion

        #region CTOR

        public RealTimeTraceManagerLX(ICoreDevice device) : base(device)
        {
        }

        #endregion

        #region Properties

        protected override Dictionary<string, string> FunctionMap
        {
            get
            {
                // Returns this same mutable instance, so any edits a caller makes persist.
                return this.functionMap;
            }
        }
        #endregion
    }
}
