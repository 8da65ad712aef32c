using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Represents a single block of code that can be used to compose a flowchart diagram in the programmation provided on this library.
    /// </summary>
    public interface ICABlock : ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        int Id { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        #endregion
    }
}
