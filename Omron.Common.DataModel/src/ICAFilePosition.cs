namespace Omron.Common.DataModel
{
    /// <summary>
    /// A point in a trace file, given as a byte offset and a timestamp in microseconds.
    /// </summary>
    public interface ICAFilePosition
    {
        #region Properties

        /// <summary>
        /// Gets the position as byte.
        /// </summary>
        /// <value>The position.</value>
        long Position { get; }

        /// <summary>
        /// Gets the time stamp in us.
        /// </summary>
        /// <value>The time stamp.</value>
        double Timestamp { get; }

        #endregion
    }
}
