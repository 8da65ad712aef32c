/*
 * Adds to INotifyPropertyChanged an IsNotifying switch and a method that notifies a change of a
 * named property.
 */
using System;
using System.ComponentModel;

namespace Omron.Common.DataModel
{
    public interface INotifyPropertyChangedEx : INotifyPropertyChanged
    {
        bool IsNotifying { get; set; }
        void NotifyOfPropertyChange(String propertyName);
    }
}
