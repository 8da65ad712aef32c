namespace Omron.Drives.FunctionBlocks
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// Defines the model verifier interface
    /// </summary>
    public interface IModelVerifier
    {
        /// <summary>
        /// Verifies the specified module
        /// </summary>
        /// <param name="module">Module to verify</param>
        /// <returns>Collection of verification results</returns>
        ICollection<ICACompilationResult> Verify(ICAModule module);
    }
}
