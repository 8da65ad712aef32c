using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Represents a category can be defined recursively with parent and children categories.
    /// </summary>
    public interface ICACategory
    {
        #region Properties

        /// <summary>
        /// Gets the parent category.
        /// </summary>
        /// <value>The parent.</value>
        ICACategory Parent { get; }

        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>The children.</value>
        ICollection<ICACategory> Children { get; }
        /// <summary>
        /// Display text of this node; Parent and Children make the categories a tree.
        /// </summary>
        string Caption { get; }
        #endregion
    }
}
