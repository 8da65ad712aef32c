using System;
using Omron.Common.DataModel;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Component that logs compilation information and errors.
    /// </summary>
    public interface ICACompilationLogger : ICALogger
    {
        #region Events

        /// <summary>
        /// An event that is called when index of selected result has changed. 
        /// </summary>
        event EventHandler<CompilationResultSelectedEventArgs> CompilationResultSelectedChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Name of the component that is compiling source code.
        /// </summary>
        /// <value>The component name.</value>
        string CompilationResultComponentName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Logs the compilation result.
        /// </summary>
        /// <param name="result">The result.</param>
        new void LogCompilationResult(ICACompilationResult result);

        /// <summary>
        /// Clears the compilation results collection.
        /// </summary>
        new void ClearCompilationResults();

        /// <summary>
        /// When implemented, shows the compilation results.
        /// </summary>
        void ShowCompilationResults();

        #endregion
    }
}
