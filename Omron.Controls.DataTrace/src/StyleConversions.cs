/*
 * Converts line and point style enums to and from numeric codes, and converts text to a line
 * style. Unknown codes or text fall back to LineStyleOption.None or PointStyleOption.NoPoints
 * instead of throwing.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.DataTrace
{
    internal static class StyleConversions
    {
        internal static LineStyleOption GetLineStyleByCode(long lineStyleOptionCode)
        {
            // The code is cast first so that IsDefined tests it as an enum value. A code with no
            // named member maps to None rather than to an unnamed enum value.
            if (Enum.IsDefined(typeof(LineStyleOption), (LineStyleOption)lineStyleOptionCode))
            {
                return (LineStyleOption)lineStyleOptionCode;
            }

            return LineStyleOption.None;
        }

        internal static LineStyleOption GetLineStyleByText(this string text)
        {
            LineStyleOption lineStyleOption = LineStyleOption.None;
            // Matching ignores case. Unknown or empty text throws ArgumentException, and null
            // throws ArgumentNullException, which derives from it, so all three return None.
            try
            {
                lineStyleOption = (LineStyleOption)Enum.Parse(typeof(LineStyleOption), text, true);
            }
            catch (ArgumentException)
            {

            }

            return lineStyleOption;
        }

        internal static long GetLineStyleCode(LineStyleOption lineStyleOption)
        {
            return (int)lineStyleOption;
        }

        internal static PointStyleOption GetPointStyleByCode(long pointStyleOptionCode)
        {
            if (Enum.IsDefined(typeof(PointStyleOption), (PointStyleOption)pointStyleOptionCode))
            {
                return (PointStyleOption)pointStyleOptionCode;
            }

            return PointStyleOption.NoPoints;
        }

        internal static long GetPointStyleCode(PointStyleOption pointStyleOption)
        {
            return (int)pointStyleOption;
        }
    }
}
