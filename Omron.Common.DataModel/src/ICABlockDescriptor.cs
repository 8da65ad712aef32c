/*
 * Gives a read-only description of one kind of flowchart block: display and help texts, editor
 * snippet and autocomplete text, indentation, icons, length, block type and argument descriptors,
 * as held by an atomic block's Descriptor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Omron.Common.DataModel;

namespace Omron.Common.DataModel
{
    public interface ICABlockDescriptor
    {
        #region Properties

        string Index { get; }
        string SeriesName { get; }
        string Category { get; }
        string ShortDescription { get; }
        string Token { get; }
        string LongDescription { get; }
        string OperatorDisplay { get; }
        string HelpIndex { get; }
        string Snippet { get; }
        string Autocomplete { get; }
        IndentationType Indentation { get; }

        /// <summary>
        /// Icons come as read-only byte collections, so callers cannot change the bytes through
        /// this interface.
        /// </summary>
        ReadOnlyCollection<byte> LargeIcon { get; }
        ReadOnlyCollection<byte> SmallIcon { get; }
        string Name { get; }
        int Length { get; }
        BlockType Type { get; }
        ICollection<ICABlockArgumentDescriptor> Arguments { get; }

        #endregion
    }
}
