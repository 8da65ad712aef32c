using Omron.Common.DataModel;
using System.Collections.Generic;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Abstract base class for the model verifiers.
    /// </summary>
    public abstract class AbstractModelVerifier : IModelVerifier
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        protected AbstractModelVerifier()
        {
        }
        #endregion

        #region Properties
        private ICAModule module;
        protected ICAModule Module { get { return module; } }
        #endregion

        #region IModelVerifier Members

        /// <summary>
        /// Verify an AC program.
        /// </summary>
        /// <param name="module">
        /// A <see cref="ICAModule"/>
        /// </param>
        /// <returns>
        /// A <see cref="ICACompilationResult"/>
        /// </returns>
        public virtual ICollection<ICACompilationResult> Verify(ICAModule module)
        {
            List<ICACompilationResult> results = new List<ICACompilationResult>();
            // Keeps the module so that derived verifiers can read it through Module. The base adds
            // no results, so an empty list is returned.
            this.module = module;
             
            return results;
        }
        #endregion
    }
}
