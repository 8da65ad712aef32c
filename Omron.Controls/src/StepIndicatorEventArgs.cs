/*
 * Carries the StepIndicatorItem that a step-indicator event concerns.
 */
using System;

namespace Omron.Controls
{
    public class StepIndicatorEventArgs : System.EventArgs
    {
        private StepIndicatorItem item;

        public StepIndicatorEventArgs(StepIndicatorItem theItem)
        {
            item = theItem;
        }

        public StepIndicatorItem Item
        {
            get { return item; }
        }
    }
}
