using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Creates the model verifier
    /// </summary>
    public static class ModelVerifierFactory
    {
        /// <summary>
        /// Create model verifier
        /// </summary>
        public static IModelVerifier Create()
        {
            // Callers receive only the interface, so the concrete verifier can change here without
            // touching them.
            return new DetectingModelVerifier();
        }
    }
}
