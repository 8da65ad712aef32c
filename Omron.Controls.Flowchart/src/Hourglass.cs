using System;
using System.Windows.Forms;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Diligence class for setting the hourglass *mouse pointer*.  Once this mouse is enabled or disabled
    /// via the Dispose call, the Hourglass object should not be used.  We never support setting the hourglass
    /// to enabled more than once without a dispose cycle because this would mean the hourglass would not be
    /// disable until all of those Enabled=true ... Dispose() cycles complete.
    /// </summary>
    public sealed class Hourglass : IDisposable
    {
        /// <summary>
        /// The control whose cursor is switched; it must be non-null because the constructor sets
        /// Enabled straight away.
        /// </summary>
        private UserControl userControl;
        private bool enabled;

        /// <summary>
        /// Constructor
        /// </summary>
        public Hourglass(UserControl userControl)
        {
            this.userControl = userControl;
            this.Enabled = true;
        }

        private bool Enabled
        {
            set
            {
                // Repeated sets are ignored, so calling Dispose twice restores the default cursor
                // only once.
                if (value == enabled)
                {
                    return;
                }

                enabled = value;

                // Restores Cursors.Default rather than whatever cursor was set before.
                userControl.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        /// <summary>
        /// Dispose method required for IDisposable interface
        /// </summary>
        public void Dispose()
        {
            // Intended for use in a using block so that the cursor is reset even when an exception
            // is thrown.
            this.Enabled = false;
        }
    }
}
