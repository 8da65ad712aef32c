namespace Omron.Drives.FunctionBlocks
{
    using System;
    using Omron.Common.DataModel;

    /// <summary>
    /// Implements a compilation result
    /// </summary>
    public class CompilationResult : ICACompilationResult
    {
        /// <summary>
        /// Stores the severity of the result
        /// </summary>
        private SeverityType severity;

        /// <summary>
        /// Stores the block that match the compilation result
        /// </summary>
        private ICABlock block;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompilationResult"/> class.
        /// </summary>
        public CompilationResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompilationResult"/> class.
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <param name="block">The block.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="helpIndex">Index of the help.</param>
        public CompilationResult(SeverityType severity, ICABlock block, string msg, string helpIndex)
        {
            // UnitNumber is not set here and stays zero unless assigned afterwards.
            this.severity = severity;
            this.block = block;
            this.Message = msg;
            this.HelpIndex = helpIndex;
        }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>An enumerated value that indicates the severity of the compile error that might have produced
        /// this compilation result.</value>
        public SeverityType Severity
        {
            get { return this.severity; }
            set { this.severity = value; }
        }

        /// <summary>
        /// Gets or sets the block.
        /// </summary>
        /// <value>The block that matches the compilation result.</value>
        public ICABlock Block
        {
            get { return this.block; }
            set { this.block = value; }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message associated with the severity.</value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the index of the help.
        /// </summary>
        /// <value>The identifier to use to help resolve the compilation error.</value>
        public string HelpIndex { get; set; }

        /// <summary>
        /// Gets or sets the unit number.
        /// </summary>
        /// <value>The unit number.</value>
        public int UnitNumber { get; set; }
    }
}
