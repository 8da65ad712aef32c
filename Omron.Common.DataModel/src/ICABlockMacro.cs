using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Represents a macro that defines functional blocks that executes non-continuous operations by the control, such as configuration, state machines or internal processes. 
    /// This kind of block is not available at block library. It's defined throughout the engine (library) itself.
    /// </summary>
    public interface ICABlockMacro : ICABlock, ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets the blocks.
        /// </summary>
        /// <value>The blocks.</value>
        ICollection<ICABlock> Blocks { get; }

        #endregion
    }
}
