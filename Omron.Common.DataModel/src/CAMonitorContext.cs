/*
 * Declares what a monitor exposes: a context holding a bindable collection of properties, each
 * raising PropertyChanged and carrying its value, display format, options and monitoring flag.
 */
using System;
using System.ComponentModel;
using Omron.Common.DataModel;

namespace Omron.Common.DataModel
{        
    public interface ICAMonitorContext
    {
        BindableCollection<ICAMonitorProperty> Properties { get; }
    }

    public interface ICAMonitorProperty : INotifyPropertyChanged
    {
        string Description { get; }

        ParameterFormat FieldType { get; }

        string Index { get; }

        bool MonitoringEnabled { get; }

        object Value { get; }

        string Options { get; }
    }
}
