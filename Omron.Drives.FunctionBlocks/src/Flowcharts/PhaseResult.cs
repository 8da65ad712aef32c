using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
    /// <summary>
    /// Collects the compilation errors from one verification phase, plus a flag telling later
    /// phases to stop.
    /// </summary>
    public class PhaseResult
    {
        #region Members

        private List<ICACompilationResult> errors = new List<ICACompilationResult>();
        private bool exitParse;
        #endregion

        #region Properties

        public ICollection<ICACompilationResult> Errors
        {
            get { return errors; }
        }

        /// <summary>
        /// Gets or sets if the parse of the next phases has to be  exited because an unsalvageable error has been found.
        /// </summary>
        public bool ExitParse
        {
            get {
                return exitParse;
            }
            set {
                this.exitParse = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Once ExitParse has been set it stays set, because merging a result without the flag
        /// never clears it.
        /// </summary>
        public void Append(PhaseResult other)
        {
            if(other.ExitParse)
            {
                this.exitParse = true;
            }
            foreach(ICACompilationResult error in other.Errors)
            {
                 errors.Add(error);
            }
        }

        /// <summary>
        /// Adds an ICACompilationErorResult to the PhaseResult and links the error with the passed element
        /// </summary>
        /// <param name="element">The element related to the error</param>
        /// <param name="message">The message that will be associated with the element</param>
        public void AddError(ICAFlowchartParseElement element, bool exitParse, SeverityType severity, string message, int unitNumber)
        {
            // Once a fatal error has been added, ExitParse stays set; a later non-fatal error does
            // not clear the flag.
            ExitParse = ExitParse || exitParse;
            ICACompilationResult result = new CompilationResult(element.Block, null, message, severity, unitNumber);
            errors.Add(result);
            element.AddCompilationError(result);
        }
        #endregion
    }
}
