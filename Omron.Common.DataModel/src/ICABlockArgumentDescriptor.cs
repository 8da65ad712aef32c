using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Describes one argument of a block: its value range, default and display text, and its bit
    /// position inside the block. BitLength and BitOffset place the value within the stored block,
    /// and Options lists the selectable values, when there are any.
    /// </summary>
    public interface ICABlockArgumentDescriptor
    {
        /// <summary>
        /// Gets the argument descriptor index.
        /// </summary>
        /// <value>The argument descriptor index.</value>
        string Index { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        double Minimum { get; }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        double Maximum { get; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>The default value.</value>
        double DefaultValue { get; }

        /// <summary>
        /// Gets the short description.
        /// </summary>
        /// <value>The short description.</value>
        string ShortDescription { get; }

        /// <summary>
        /// Gets the long description.
        /// </summary>
        /// <value>The long description.</value>
        string LongDescription { get; }
        string Unit { get; }
        int BitLength { get; }
        int BitOffset { get; }
        BlockArgumentType Type { get; }
        string Role { get; }
        bool Visible { get; }
        string Category { get; }
        ICollection<ICAOption> Options { get; }
    }
}
