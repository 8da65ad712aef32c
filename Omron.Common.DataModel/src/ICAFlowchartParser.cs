using System.Collections.Generic;
using System.Linq;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Parses a flowchart program.
    /// </summary>
    public interface ICAFlowchartParser
    {
        #region Methods

        /// <summary>
        /// Parses the specified elements.
        /// </summary>
        /// <param name="elements">The flowchart elements.</param>
        /// <param name="subroutine">A value indicating for normal or subroutine compilation.</param>
        /// <param name="mustBeEmpty">A value indicating if the elements list collection must be empty.</param>
        /// <param name="unitNumber">The block unit number.</param>
        /// <returns>List of compilation errors.</returns>
        /// <remarks>
        /// Compiles extension/complement (address images) from entry to exit for normal or subroutine flow.
        /// Do algorithm to resolve dependencies between blocks and then detect circular references errors.
        /// </remarks>
        ICollection<ICACompilationResult> Parse(IEnumerable<ICAFlowchartParseElement> elements, bool subroutine, bool mustBeEmpty, int unitNumber);

        /// <summary>
        /// Checks that commands has been used crossed between program and subroutine.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="callback">The callback.</param>
        /// <returns>The list of compilation errors.</returns>
        ICollection<ICACompilationResult> CrossedVerifications(ICAModule module, GetFirstFlowchartElementDelegate callback);

        /// <summary>
        /// This instance has been reseted.
        /// </summary>
        void Reset();

        #endregion
    }
}
