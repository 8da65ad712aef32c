namespace Omron.Common.DataModel
{
    /// <summary>
    /// An application entry from the catalogue; Id identifies it and Caption is its display text.
    /// </summary>
    public interface ICAApplication
    {
        #region Properties
        
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        int Id { get; }
        
        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        #endregion
    }
}
