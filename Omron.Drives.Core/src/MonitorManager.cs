namespace Omron.Drives.Core
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Timers;
    using Omron.Common.DataModel;
    using Omron.Drives.BaseClasses;

    #endregion Using Directives

    /// <summary>
    /// Keeps the monitor contexts of a device by name and, while any of them is enabled, refreshes
    /// their values from the drive on a timer.
    /// </summary>
    public class MonitorManager
    {
        #region Constants

        /// <summary>
        /// Refresh time in milliseconds when none is given.
        /// </summary>
        private const int DefaultRefreshTime = 500;

        #endregion

        #region Fields

        /// <summary>
        /// The device whose contexts are read.
        /// </summary>
        private readonly ICoreDevice device;

        /// <summary>
        /// The monitor items by name.
        /// </summary>
        private readonly Dictionary<string, MonitorContextItem> items = new Dictionary<string, MonitorContextItem>();

        /// <summary>
        /// The refresh timer.
        /// </summary>
        private readonly Timer timer;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public MonitorManager(ICoreDevice device)
            : this(device, DefaultRefreshTime)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="refreshTime">The refresh time in milliseconds.</param>
        public MonitorManager(ICoreDevice device, int refreshTime)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            this.device = device;
            this.timer = new Timer(refreshTime);
            this.timer.AutoReset = false;
            this.timer.Elapsed += this.TimerElapsed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tells whether an item with the given name exists.
        /// </summary>
        /// <param name="name">The item name.</param>
        /// <returns>True when it exists.</returns>
        public bool MonitorItemExists(string name)
        {
            lock (this.items)
            {
                return this.items.ContainsKey(name);
            }
        }

        /// <summary>
        /// Gets the context of the named item.
        /// </summary>
        /// <param name="name">The item name.</param>
        /// <returns>The context.</returns>
        public ICAMonitorContext GetMonitorContext(string name)
        {
            lock (this.items)
            {
                return this.items[name].Context;
            }
        }

        /// <summary>
        /// Adds an item, or replaces the one with the same name, and chooses the strategy that reads it.
        /// </summary>
        /// <param name="name">The item name (the status category or role).</param>
        /// <param name="item">The item.</param>
        internal void AddMonitorItem(string name, MonitorContextItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item", "item cannot be null.");
            }

            item.Strategy = this.CreateStrategy(name, item.Context as MonitorContext);
            lock (this.items)
            {
                this.items[name] = item;
            }
        }

        /// <summary>
        /// Enables or disables the refresh of the named item. An unknown name does nothing.
        /// </summary>
        /// <param name="name">The item name.</param>
        /// <param name="enable">True to enable.</param>
        public void EnableDisableMonitorContext(string name, bool enable)
        {
            lock (this.items)
            {
                MonitorContextItem item;
                if (this.items.TryGetValue(name, out item))
                {
                    item.Enabled = enable;
                }

                if (this.items.Values.Any(i => i.Enabled))
                {
                    this.timer.Start();
                }
            }
        }

        /// <summary>
        /// Reads a monitor item once, enabled or not (for a caller that needs its values now).
        /// </summary>
        internal void Read(string name)
        {
            MonitorContextItem item;
            lock (this.items)
            {
                item = this.items[name];
            }

            if (item.Strategy != null)
            {
                item.Strategy.ReadStatus();
            }
            else
            {
                this.ReadProperties(item.Context);
            }
        }

        /// <summary>
        /// Chooses the strategy for a context: the G5 strategies for the encoder, the linear motor and
        /// the G5 status categories they know, otherwise none (each property's parameter is read).
        /// </summary>
        private IMonitorStrategy CreateStrategy(string name, MonitorContext context)
        {
            if (context == null)
            {
                return null;
            }

            switch (context.ContextType)
            {
                case MonitorContext.MonitorContextType.Encoder:
                    if (this.device.Connection.Type == ProtocolType.EtherCat2 || this.device.Connection.Type == ProtocolType.G5Nex)
                    {
                        return new G5EtcNexMonitorEncoderStrategy(this.device, context);
                    }

                    return new G5EtcTJ2MonitorEncoderStrategy(this.device, context);

                case MonitorContext.MonitorContextType.Motor:
                    return new G5EtcLinearMotorMonitorStrategy(this.device, context);

                case MonitorContext.MonitorContextType.Status:
                    if (G5Constants.G5StatusRoles.Contains(name))
                    {
                        switch ((G5Constants.G5StatusCategories)Enum.Parse(typeof(G5Constants.G5StatusCategories), name))
                        {
                            case G5Constants.G5StatusCategories.STATUSWORD:
                            case G5Constants.G5StatusCategories.STATUSWORD1:
                                return new G5EtcStatusWordMonitorStrategy(this.device, context, name);
                            case G5Constants.G5StatusCategories.DIGITALINPUTS:
                            case G5Constants.G5StatusCategories.DIGITALOUTPUTS:
                            case G5Constants.G5StatusCategories.PHYSICALOUTPUTSIGNAL:
                            case G5Constants.G5StatusCategories.WARNINGDATA:
                                return new G5EtcDefaultOnOffMonitorStatusStrategy(this.device, context, name);
                        }
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Reads every enabled item once, then starts the timer again while any item is enabled.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            List<MonitorContextItem> enabled;
            lock (this.items)
            {
                enabled = this.items.Values.Where(i => i.Enabled).ToList();
            }

            foreach (MonitorContextItem item in enabled)
            {
                try
                {
                    if (item.Strategy != null)
                    {
                        item.Strategy.ReadStatus();
                    }
                    else
                    {
                        this.ReadProperties(item.Context);
                    }
                }
                catch (CAException ex)
                {
                    // A failed read leaves the values as they were; the next refresh tries again.
                    Trace.TraceWarning("Monitor read failed: {0}", ex.Message);
                }
            }

            lock (this.items)
            {
                if (this.items.Values.Any(i => i.Enabled))
                {
                    this.timer.Start();
                }
            }
        }

        /// <summary>
        /// Reads the parameter of each monitored property (the property's Index) and shows its drive value.
        /// </summary>
        private void ReadProperties(ICAMonitorContext context)
        {
            if (!this.device.IsOnline)
            {
                return;
            }

            foreach (MonitorProperty property in context.Properties.OfType<MonitorProperty>().ToList())
            {
                ICAParameter found;
                Parameter parameter = this.device.Parameters.TryGetValue(property.Index, out found) ? found as Parameter : null;
                if (parameter != null && property.MonitoringEnabled)
                {
                    this.device.CommManager.ReadParameter(parameter);
                    // A real-time trace takes each sample with the time it was read.
                    property.Value = property is RealTimeTraceMonitorProperty ? new MonitorResponse(DateTime.Now, parameter.DriveValue) : (object)parameter.DriveValue;
                }
            }
        }

        #endregion
    }
}
