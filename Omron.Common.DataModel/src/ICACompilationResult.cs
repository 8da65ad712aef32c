namespace Omron.Common.DataModel
{
    /// <summary>
    /// One compiler message. It gives the severity, the block it concerns and the unit number, plus
    /// a help index for locating documentation.
    /// </summary>
    public interface ICACompilationResult
    {
        #region Properties

        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        SeverityType Severity { get; }

        /// <summary>
        /// Gets the block.
        /// </summary>
        /// <value>The block.</value>
        ICABlock Block { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        string Message { get; }

        /// <summary>
        /// Gets the help search criteria.
        /// </summary>
        /// <value>The help search criteria.</value>
        string HelpIndex { get; }

        /// <summary>
        /// Gets the unit number.
        /// </summary>
        /// <value>The unit number.</value>
        int UnitNumber { get; }

        #endregion
    }
}
