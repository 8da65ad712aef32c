namespace Omron.Controls.Flowchart
{
    using System;

    /// <summary>
    /// Arguments required by FB Diagram Editor to ask the user to select a subroutine
    /// </summary>
    public class SelectSubroutineEventArgs : EventArgs
    {
        /// <summary>
        /// Raised so the editor can ask the user to pick a subroutine; handlers can change the
        /// number or name, or cancel.
        /// </summary>
        private bool cancelSelection;
        private int subroutineNumber;
        private string subroutineName;

        /// <summary>
        /// Initializes a new instance of the SelectSubroutineEventArgs class.
        /// </summary>
        /// <param name="subroutineNumber">The subroutine number.</param>
        /// <param name="subroutineName">The subroutine name</param>
        public SelectSubroutineEventArgs(int subroutineNumber, string subroutineName)
        {
            this.subroutineNumber = subroutineNumber;
            this.subroutineName = subroutineName;
        }

        /// <summary>
        /// Gets or sets the subroutine number for the flowchart element
        /// </summary>
        public int SubroutineNumber
        {
            get
            {
                return this.subroutineNumber;
            }

            set
            {
                this.subroutineNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the subroutine name for the flowchart element
        /// </summary>
        public string SubroutineName
        {
            get
            {
                return this.subroutineName;
            }

            set
            {
                this.subroutineName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the subroutine selection should be cancelled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancelSelection;
            }

            set
            {
                // When set, the selection is to be cancelled and the element left unchanged.
                this.cancelSelection = value;
            }
        }
    }
}
