using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Block listener interface
    /// </summary>
	public interface IBlockListener
	{
        /// <summary>
        /// Called when block is changed.
        /// </summary>
        /// <param name="blocks">List of blocks.</param>
		void OnBlockChanged( ICollection<ICABlock> blocks);
	}
}
