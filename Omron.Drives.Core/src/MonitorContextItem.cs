namespace Omron.Drives.Core
{
    using Omron.Common.DataModel;

    /// <summary>
    /// A monitor context kept by the <see cref="MonitorManager"/>, with its state and the strategy
    /// that reads its values.
    /// </summary>
    internal class MonitorContextItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorContextItem"/> class. The item starts
        /// disabled.
        /// </summary>
        /// <param name="context">The monitor context.</param>
        public MonitorContextItem(ICAMonitorContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Gets the monitor context.
        /// </summary>
        public ICAMonitorContext Context { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the context is read on each refresh.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the strategy that reads the context; null reads each property's parameter.
        /// </summary>
        public IMonitorStrategy Strategy { get; set; }
    }
}
