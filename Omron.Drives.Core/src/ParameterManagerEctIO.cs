/*
 * Parameter manager that keeps every ParameterManager behavior except committing: CommitParameters
 * is overridden to do nothing, so commit calls for this device have no effect.
 */
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.Core;

namespace Omron.Drives.Core
{
    public class ParameterManagerEctIO : ParameterManager
    {
        #region Constructor

        public ParameterManagerEctIO(ICoreDevice dev)
            : base(dev)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parameters are not committed for this device.
        /// </summary>
        public override void CommitParameters()
        {
        }
        #endregion
    }
}
