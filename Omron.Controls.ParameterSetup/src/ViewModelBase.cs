/*
 * Gives view models property-change notification for data binding, plus a manager reference that
 * only subclasses can assign.
 */
namespace Omron.Controls.ParameterSetup
{
    using System;
    using System.ComponentModel;

    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public G5ParameterSetupManager Manager { get; protected set; }

        public void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised without subscribers or for a null or empty name.
            if (this.PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
