/*
 * Carries an error message as event data; the constructor stores it unchanged, even null, and it
 * stays read-only.
 */
using System;

namespace Omron.Controls.DataTrace
{
    public class ErrorDataEventArgs : EventArgs
    {
        public ErrorDataEventArgs(string message)
        {
            this.ErrorMessage = message;
        }

        public string ErrorMessage { get; private set; }
    }    
}
