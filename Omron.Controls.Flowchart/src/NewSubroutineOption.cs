using System;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Controls.Flowchart
{
    #region class NewSubroutineOption
    /// <summary>
    /// The New Subroutine option.
    /// </summary>
    public class NewSubroutineOption : SubroutineOption
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NewSubroutineOption()
            : base(
                -1,
                String.Format(
                    StringResources.Culture,
                    "<{0}>",
                    StringResources.FlowChartEditor_NewSubroutine))
        {
        }
    }
    #endregion
}
