/*
 * Holds the state one monitor strategy works on: the bindable list of monitor properties it fills,
 * the role used to pick the device parameters behind them, a command byte and a context type. The
 * constructor starts with an empty role, command 0 and the Default type.
 */
using Omron.Common.DataModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Omron.Drives.Core
{
    internal class MonitorContext : ICAMonitorContext
    {
        private IList<ICAMonitorProperty> monitorProperties;
        public BindableCollection<ICAMonitorProperty> Properties { get; internal set; }
        internal string Role { get; set; }
        internal byte Command { get; set; }

        public enum MonitorContextType
        {
            Default,
            Encoder,
            Status,
            Motor,
            RealTrace
        }

        internal MonitorContextType ContextType { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public MonitorContext()
        {
            Role = string.Empty;
            Command = (byte)0;
            monitorProperties = new ObservableCollection<ICAMonitorProperty>();
            // Properties wraps the ObservableCollection created on the line above, so both expose
            // the same items.
            Properties = new BindableCollection<ICAMonitorProperty>(monitorProperties);
            ContextType = MonitorContextType.Default;
        }
    }
}
