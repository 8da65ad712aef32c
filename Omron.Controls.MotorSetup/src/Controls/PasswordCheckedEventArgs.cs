/*
 * Event arguments that carry one settable boolean flag, IsCorrected, to their handlers.
 */
using System;

namespace Omron.Controls.MotorSetup.Controls
{
    public class PasswordCheckedEventArgs : EventArgs
    {
        public bool IsCorrected { get; set; }
    }
}
