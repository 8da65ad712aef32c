using System;
using System.Windows.Forms;

using Omron.Common.DataModel;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Extends EventArgs to allow communication of a COIN block
    /// </summary>
    public class BlockMouseEventArgs : MouseEventArgs
    {
        #region Member Variables
        /// <summary>
        /// Member variable which holds COIN block
        /// </summary>
        private ICAAtomicBlock block;
        #endregion

        #region Construction

        /// <summary>
        /// Constructs the class instance with the given COIN block
        /// </summary>
        /// <param name="block">The block</param>
        /// <param name="mouseArgs">The mouse event data to copy</param>
        public BlockMouseEventArgs(ICAAtomicBlock block, MouseEventArgs mouseArgs) : base(mouseArgs.Button, mouseArgs.Clicks, mouseArgs.X, mouseArgs.Y, mouseArgs.Delta)
        {
            // Copies button, click count, position and wheel delta from the original mouse event;
            // mouseArgs must not be null.
            this.block = block;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the ICAAtomicBlock
        /// </summary>
        public ICAAtomicBlock Block
        {
            get
            {
                return block;
            }

            set
            {
                // The block can be replaced after construction, so handlers may see a different
                // block from the one first passed in.
                block = value;
            }
        }
        #endregion
    }
}
