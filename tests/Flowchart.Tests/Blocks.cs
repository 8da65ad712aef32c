/*
 * Supply fixed block descriptors for flowchart tests, shaped like a drive function manager's list.
 * Descriptor fills its display texts (short and long description, token, operator display) from
 * its name and reports a length of one, with no icons, help or snippet. ArgumentDescriptor gives
 * each argument the range 0 to 1000, a default of 1 and a 16-bit field at offset 0, with no
 * options. Blocks holds one shared instance per block kind, and SupportedFunctions builds a new
 * list of them on each call, so a test can change its list without touching another test's list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Omron.Common.DataModel;

namespace Flowchart.Tests
{
    /// <summary>Block descriptors as a drive's function manager lists them in SupportedFunctions.</summary>
    internal sealed class Descriptor : ICABlockDescriptor
    {
        /// <summary>
        /// The params array is copied into a new list, so later changes to the array do not reach
        /// Arguments.
        /// </summary>
        public Descriptor(string index, string name, BlockType type, string category, params ICABlockArgumentDescriptor[] arguments)
        {
            Index = index;
            Name = name;
            Type = type;
            Category = category;
            Arguments = new List<ICABlockArgumentDescriptor>(arguments);
        }

        public string Index { get; private set; }
        /// <summary>
        /// Every descriptor reports the same series name.
        /// </summary>
        public string SeriesName { get { return "MX2"; } }
        public string Category { get; private set; }
        public string ShortDescription { get { return Name; } }
        public string Token { get { return Name; } }
        public string LongDescription { get { return Name; } }
        public string OperatorDisplay { get { return Name; } }
        public string HelpIndex { get { return null; } }
        public string Snippet { get { return null; } }
        public string Autocomplete { get { return null; } }
        /// <summary>
        /// The enum's zero value.
        /// </summary>
        public IndentationType Indentation { get { return default(IndentationType); } }
        public ReadOnlyCollection<byte> LargeIcon { get { return null; } }
        public ReadOnlyCollection<byte> SmallIcon { get { return null; } }
        public string Name { get; private set; }
        public int Length { get { return 1; } }
        public BlockType Type { get; private set; }
        public ICollection<ICABlockArgumentDescriptor> Arguments { get; private set; }
    }

    internal sealed class ArgumentDescriptor : ICABlockArgumentDescriptor
    {
        /// <summary>
        /// Arguments default to the Integer type when none is given.
        /// </summary>
        public ArgumentDescriptor(string index, string name, BlockArgumentType type = BlockArgumentType.Integer)
        {
            Index = index;
            Name = name;
            Type = type;
        }

        public string Index { get; private set; }
        public string Name { get; private set; }
        public double Minimum { get { return 0; } }
        public double Maximum { get { return 1000; } }
        public double DefaultValue { get { return 1; } }
        public string ShortDescription { get { return Name; } }
        public string LongDescription { get { return Name; } }
        public string Unit { get { return ""; } }
        public int BitLength { get { return 16; } }
        public int BitOffset { get { return 0; } }
        public BlockArgumentType Type { get; private set; }
        public string Role { get { return ""; } }
        public bool Visible { get { return true; } }
        public string Category { get { return ""; } }
        /// <summary>
        /// A new empty list is built on each read, so each caller gets a separate list.
        /// </summary>
        public ICollection<ICAOption> Options { get { return new List<ICAOption>(); } }
    }

    internal static class Blocks
    {
        public static readonly Descriptor Start = new Descriptor("1", "Start", BlockType.Label, "Program");
        /// <summary>
        /// Wait is the only block with an argument, indexed 2.1 under its own index 2.
        /// </summary>
        public static readonly Descriptor Wait = new Descriptor("2", "Wait", BlockType.Instruction, "Instructions", new ArgumentDescriptor("2.1", "Time"));
        public static readonly Descriptor If = new Descriptor("3", "If", BlockType.If, "Flow");
        public static readonly Descriptor Else = new Descriptor("7", "Else", BlockType.Else, "Flow");
        public static readonly Descriptor EndIf = new Descriptor("8", "EndIf", BlockType.EndIf, "Flow");
        public static readonly Descriptor End = new Descriptor("4", "End", BlockType.End, "Program");
        public static readonly Descriptor For = new Descriptor("5", "For", BlockType.For, "Flow");
        public static readonly Descriptor Next = new Descriptor("6", "Next", BlockType.Next, "Flow");

        public static List<ICABlockDescriptor> SupportedFunctions()
        {
            // The list order differs from the index order: Else and EndIf (7, 8) come before End
            // (4), and For and Next (5, 6) come last.
            return new List<ICABlockDescriptor> { Start, Wait, If, Else, EndIf, End, For, Next };
        }
    }
}
