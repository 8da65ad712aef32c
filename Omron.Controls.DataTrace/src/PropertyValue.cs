namespace Omron.Controls.DataTrace
{
    using System.ComponentModel;

    /// <summary>
    /// One toolbar property of the trace (reference, cursors, save...): whether it may be used
    /// and whether it is on. A change is announced with the property itself as sender.
    /// </summary>
    public class PropertyValue : INotifyPropertyChanged
    {
        private bool enabled;

        private bool activated;

        public PropertyValue(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property may be used.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set { if (this.enabled != value) { this.enabled = value; this.OnPropertyChanged("Enabled"); } }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property is on.
        /// </summary>
        public bool Activated
        {
            get { return this.activated; }
            set { if (this.activated != value) { this.activated = value; this.OnPropertyChanged("Activated"); } }
        }

        private void OnPropertyChanged(string name)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
