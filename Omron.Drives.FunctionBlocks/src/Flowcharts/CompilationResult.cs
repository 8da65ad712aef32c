using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
    /// <summary>
    /// This class represents the information about the result of code generation
    /// </summary>
    internal class CompilationResult : ICACompilationResult
    {
        /// <summary>
        /// Block that caused the result
        /// </summary>
        private ICABlock block;

        /// <summary>
        /// Help index for this result item
        /// </summary>
        private string helpIndex;

        /// <summary>
        /// Information Text about the result
        /// </summary>
        private string message;

        /// <summary>
        /// Severity Type either information, warning or error.
        /// </summary>
        private SeverityType severity;
        /// <summary>
        /// Number of the program unit the message belongs to.
        /// </summary>
        private int unitNumber;

        /// <summary>
        /// Initializes a new instance of the CompilationResult class.
        /// </summary>
        /// <param name="block">Block with result information</param>
        /// <param name="helpIndex">Relevant help item</param>
        /// <param name="message">Result message</param>
        /// <param name="severity">Result severity type</param>
        /// <param name="unitNumber">The unit for which the messages belongs</param>
        public CompilationResult(ICABlock block, string helpIndex, string message, SeverityType severity, int unitNumber)
        {
            this.block = block;
            this.helpIndex = helpIndex;
            this.message = message;
            this.severity = severity;
            this.unitNumber = unitNumber;
        }

        /// <summary>
        /// Gets the Block that caused the result
        /// </summary>
        public ICABlock Block
        {
            get
            {
                return this.block;
            }
        }

        /// <summary>
        /// Gets Help index for this result item
        /// </summary>
        public string HelpIndex
        {
            get
            {
                return this.helpIndex;
            }
        }

        /// <summary>
        /// Gets Information Text about the result
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Gets Severity Type either information, warning or error.
        /// </summary>
        public SeverityType Severity
        {
            get
            {
                return this.severity;
            }
        }

        /// <summary>
        /// Gets the unit number this result item has occurred in.
        /// </summary>
        public int UnitNumber
        {
            get
            {
                return this.unitNumber;
            }
        }
    }
}
