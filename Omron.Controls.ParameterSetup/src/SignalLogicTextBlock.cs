/*
 * A TextBlock that carries a SignalLogic value in a Logic dependency property defaulting to NA;
 * the class adds no other behavior and sets no Text from it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Omron.Controls.ParameterSetup
{
    public class SignalLogicTextBlock : TextBlock
    {
        #region Logic (Dependency Property)

        static SignalLogicTextBlock()
        {
            FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata(SignalLogic.NA, FrameworkPropertyMetadataOptions.None);

            // Registered in the static constructor since the field has no initializer; "Logic"
            // must match the CLR wrapper's name.
            LogicProperty = DependencyProperty.Register("Logic", typeof(SignalLogic), typeof(SignalLogicTextBlock), metadata);
        }

        private static readonly DependencyProperty LogicProperty;

        /// <summary>
        /// Gets or sets the logic.
        /// </summary>
        /// <value>The logic.</value>
        public SignalLogic Logic
        {
            get { return (SignalLogic)GetValue(LogicProperty); }
            set { SetValue(LogicProperty, value); }
        }

        #endregion
    }
}
