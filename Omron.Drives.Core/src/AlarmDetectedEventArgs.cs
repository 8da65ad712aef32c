namespace Omron.Drives.Core
{
#region Using Directives

using System;
using Omron.Common.DataModel;

#endregion Using Directives

    /// <summary>
    /// For the events intercepted by the <see cref="ICommManager.AlarmDetected"/>.
    /// </summary>
    public class AlarmDetectedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDetectedEventArgs"/> class.
        /// </summary>
        /// <param name="type">The alarm type.</param>
        public AlarmDetectedEventArgs(AlarmType type)
        {
            // The type is fixed at construction; the private setter keeps event handlers from
            // changing it while the same arguments pass to every subscriber.
            this.AlarmType = type;
        }

        /// <summary>
        /// Gets an information about the alarm type.
        /// </summary>
        /// <value>An information about the alarm type.</value>
        public AlarmType AlarmType { get; private set; }
    }
}
