using System.Collections.Generic;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;

namespace Omron.Drives.FunctionBlocks
{
    public class DetectingModelVerifier : AbstractModelVerifier
    {
        public DetectingModelVerifier()
        {
        }

        /// <summary>
        /// Verify an AC program.
        /// </summary>
        /// <param name="module">
        /// A <see cref="ICAModule"/>
        /// </param>
        /// <returns>
        /// A <see cref="ICACompilationResult"/>
        /// </returns>
        public override ICollection<ICACompilationResult> Verify(ICAModule module)
        {
            // Adds no checks of its own, so the result is always the base class's empty list.
            ICollection<ICACompilationResult> results = base.Verify (module);

            return results;
        }
    }
}
