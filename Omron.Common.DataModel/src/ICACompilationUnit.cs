namespace Omron.Common.DataModel
{
    /// <summary>
    /// Identifies a program unit by number and name. A subroutine also records ParentUnitNumber,
    /// the unit it belongs to.
    /// </summary>
    public interface ICACompilationUnit
    {
        #region Properties

        /// <summary>
        /// Gets or sets the unit number.
        /// </summary>
        /// <value>The unit number.</value>
        int UnitNumber { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is subroutine.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is subroutine; otherwise, <c>false</c>.
        /// </value>
        bool IsSubroutine { get; set; }

        /// <summary>
        /// Gets or sets the parent unit number.
        /// </summary>
        /// <value>The parent unit number.</value>
        int ParentUnitNumber { get; set; }

        #endregion
    }
}
