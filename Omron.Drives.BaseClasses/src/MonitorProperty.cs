using System.ComponentModel;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// One monitored value of a monitor context (status, encoder, real-time trace): the
    /// managers fill Description, Index, Options and FieldType, and set Value on every sample.
    /// </summary>
    public class MonitorProperty : ICAMonitorProperty
    {
        private object value;
        private bool monitoringEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Description { get; set; }

        public ParameterFormat FieldType { get; set; }

        public string Index { get; set; }

        public string Options { get; set; }

        /// <summary>
        /// Whether the value is being monitored. Status and encoder properties always are.
        /// </summary>
        public bool MonitoringEnabled
        {
            get { return monitoringEnabled; }
            protected set
            {
                monitoringEnabled = value;
                OnPropertyChanged("MonitoringEnabled");
            }
        }

        /// <summary>
        /// The last sample; PropertyChanged("Value") is raised on every assignment, so a
        /// repeated sample still reaches the listeners.
        /// </summary>
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnPropertyChanged("Value");
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A monitor property of the real-time trace: each trace plot switches its monitoring on
    /// and off.
    /// </summary>
    public class RealTimeTraceMonitorProperty : MonitorProperty
    {
        public new bool MonitoringEnabled
        {
            get { return base.MonitoringEnabled; }
            set { base.MonitoringEnabled = value; }
        }
    }
}
