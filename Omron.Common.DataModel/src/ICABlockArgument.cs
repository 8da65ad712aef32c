using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Node parameter represents a parameter that has an argument number and a value format.
    /// </summary>
    public interface ICABlockArgument : ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets the descriptor.
        /// </summary>
        /// <value>The descriptor.</value>
        ICABlockArgumentDescriptor Descriptor { get; }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>The current value.</value>
        double CurrentValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom value.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is custom value; otherwise, <c>false</c>.
        /// </value>
        bool IsCustomValue { get; set; }

        #endregion
    }
}
