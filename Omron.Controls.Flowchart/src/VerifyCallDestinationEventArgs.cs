namespace Omron.Controls.Flowchart
{
    using System;

    /// <summary>
    /// This class contains the arguments necessary to check whether a 
    /// posibble destination of a CALL 
    /// is a valid destination or not
    /// </summary>
    public class VerifyCallDestinationEventArgs : EventArgs
    {
        /// <summary>
        /// This is a subroutine unit number of a destination 
        /// for a call command
        /// </summary>
        private int subroutineUnitNumber;

        /// <summary>
        /// This is a task unit number of a destination 
        /// for a call command
        /// </summary>
        private int taskUnitNumber;

        /// <summary>
        /// This flag indicates whether the destination is a valid one or not
        /// </summary>
        private bool valid;

        /// <summary>
        /// Initializes a new instancefo the <see cref="VerifyCallDestinationEventArgs"/> class.
        /// </summary>
        /// <param name="taskUnitNumber">The core task unit number.</param>
        /// <param name="subroutineUnitNumber">The subroutine unit number.</param>
        public VerifyCallDestinationEventArgs(int taskUnitNumber, int subroutineUnitNumber)
        {
            // The parameter order is task first, then subroutine. Both are plain ints, so swapped
            // arguments still compile and silently check the wrong target.
            this.subroutineUnitNumber = subroutineUnitNumber;
            this.taskUnitNumber = taskUnitNumber;
            // Starts as true, so a target counts as allowed unless some handler rejects it. With
            // no subscribers, every target passes.
            this.valid = true;
        }

        /// <summary>
        /// Gets TaskUnitNumber.
        /// </summary>
        /// <value>TaskUnitNumber</value>
        public int TaskUnitNumber
        {
            // The task and subroutine numbers are read-only, so handlers can't change which target
            // is being checked.
            get
            {
                return this.taskUnitNumber;
            }
        }

        /// <summary>
        /// Gets SubroutineUnitNumber.
        /// </summary>
        /// <value>SubroutineUnitNumber</value>
        public int SubroutineUnitNumber
        {
            get
            {
                return this.subroutineUnitNumber;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get
            {
                return this.valid;
            }

            // Handlers should only set this to false. A later handler that sets it back to true
            // would undo an earlier handler's rejection, because the last write wins.
            set
            {
                this.valid = value;
            }
        }
    }
}
