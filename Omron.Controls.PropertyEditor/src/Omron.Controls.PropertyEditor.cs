/*
 * Defines two event-argument types, each carrying one changed item (a parameter or a block
 * argument) from an event raiser to its handlers; each stores the reference given to its
 * constructor and exposes it through a read-only property.
 */
namespace Omron.Controls
{
    #region References

    using System;

    using DevExpress.XtraVerticalGrid;

    using Omron.Common.DataModel;

    #endregion

    #region Inner Classes
    public class PropertyParameterChangedEventArgs : EventArgs
    {
        private ICAParameter parameter;
        /// <summary>
        /// The argument is stored without a null check, so the Parameter property returns exactly
        /// what was passed, null included.
        /// </summary>
        public PropertyParameterChangedEventArgs(ICAParameter par)
        {
            parameter = par;
        }

        public ICAParameter Parameter
        {
            get { return parameter; }
        }
    }

    public class BlockArgumentChangedEventArgs : EventArgs
    {
        private ICABlockArgument blockArgument;
        public BlockArgumentChangedEventArgs(ICABlockArgument arg)
        {
            blockArgument = arg;
        }

        public ICABlockArgument BlockArgument
        {
            get { return blockArgument; }
        }
    }    
    #endregion
}
