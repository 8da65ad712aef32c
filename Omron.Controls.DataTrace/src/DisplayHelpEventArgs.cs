/*
 * Carries a numeric help code as the payload of an event.
 */
using System;

namespace Omron.Controls.DataTrace
{
    public class DisplayHelpEventArgs : EventArgs
    {
        public int HelpCode { get; set; }
    }
}
