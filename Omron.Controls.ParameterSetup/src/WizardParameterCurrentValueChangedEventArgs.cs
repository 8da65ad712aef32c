using System;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Carries the new and the previous wizard value of a parameter.
    /// </summary>
    public class WizardParameterCurrentValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the WizardParameterCurrentValueChangedEventArgs class.
        /// </summary>
        /// <param name="newValue">The value just set.</param>
        /// <param name="oldValue">The value before.</param>
        public WizardParameterCurrentValueChangedEventArgs(double newValue, double oldValue)
        {
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        /// <summary>
        /// Gets the value just set.
        /// </summary>
        public double NewValue { get; private set; }

        /// <summary>
        /// Gets the value before.
        /// </summary>
        public double OldValue { get; private set; }
    }
}
