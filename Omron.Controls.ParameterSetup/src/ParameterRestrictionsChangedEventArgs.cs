using System;
using System.Collections.Generic;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Carries the restrictions of a drive model after one was added or removed.
    /// </summary>
    public class ParameterRestrictionsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ParameterRestrictionsChangedEventArgs class.
        /// </summary>
        /// <param name="parameterRestrictions">The restrictions keyed by parameter index.</param>
        public ParameterRestrictionsChangedEventArgs(Dictionary<string, ParameterRestriction> parameterRestrictions)
        {
            this.ParameterRestrictions = parameterRestrictions;
        }

        /// <summary>
        /// Gets the restrictions keyed by parameter index.
        /// </summary>
        public Dictionary<string, ParameterRestriction> ParameterRestrictions { get; private set; }
    }
}
