using System;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Extends EventArgs to allow communication of a subroutine number
    /// </summary>
    public class DisplaySubroutineEventArgs : EventArgs
    {    
        #region Member Variables
        /// <summary>
        /// The subroutine number to display
        /// </summary>
        private int subroutineNumber;
        #endregion

        #region Construction
        /// <summary>
        /// Constructs the class instance with the given subroutine number
        /// </summary>
        /// <param name="subroutineNumber">The subroutine number</param>
        public DisplaySubroutineEventArgs(int subroutineNumber)
        {
            // The number is stored without checking; its meaning is left to the handler.
            this.subroutineNumber = subroutineNumber;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the subroutine number
        /// </summary>
        public int SubroutineNumber
        {
            get
            {
                return subroutineNumber;
            }
        }
        #endregion
    }
}
