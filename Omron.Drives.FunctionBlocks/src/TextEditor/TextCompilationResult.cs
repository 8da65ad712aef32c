/*
 * Holds one compilation message for the text editor as a mutable record of severity, line, start,
 * offset, message text, help index and unit number, each exposed through a get/set property over a
 * private field. Equality looks only at unit number, severity, offset and line, so two results
 * that differ only in message, start or help index count as equal.
 */
using System;
using System.Globalization;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.TextEditor
{
    public class TextCompilationResult : ICACompilationResult
    {
        SeverityType severity;
        int line;
        int start;
        int offset;
        string message;
        string helpIndex;
        int unitNumber;

        /// <summary>
        /// Leaves every field at its default: zero for the integers, null for message and help
        /// index, and the zero value of SeverityType.
        /// </summary>
        public TextCompilationResult()
        {
            
        }
        
        /// <summary>
        /// The argument order puts line before start and offset, and msg fills Message.
        /// </summary>
        public TextCompilationResult(SeverityType severity, int line, int start, int offset, string msg, string helpIndex, int unitNumber)
        {
            this.severity = severity;
            this.message = msg;
            this.start = start;
            this.offset = offset;
            this.line = line;
            this.helpIndex = helpIndex;
            this.unitNumber = unitNumber;
        }

        public SeverityType Severity
        {
            get
            {
                return severity;
            }
            set
            {
                severity = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public int Line
        {
            get
            {
                return line;
            }
            set
            {
                line = value;
            }
        }

        public int Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        public int Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        public string HelpIndex
        {
            get
            {
                return helpIndex;
            }
            set
            {
                helpIndex = value;
            }
        }

        /// <summary>
        /// Always returns null; there is no setter and no block is stored.
        /// </summary>
        public ICABlock Block
        {
            get
            {
                return null;
            }
        }

        public int UnitNumber
        {
            get 
            {
                return unitNumber;
            }
            set
            {
                unitNumber = value;
            }
        }

        public override bool Equals(object obj)
        {
            TextCompilationResult result = obj as TextCompilationResult;
            // A null or an object of any other type is never equal.
            if (result == null)
                return false;
            if (this.UnitNumber == result.UnitNumber &&
                this.Severity == result.Severity &&
                this.Offset == result.Offset &&
                this.Line == result.Line)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The hash uses the same fields as Equals: unit number, severity, offset and line.
        /// </summary>
        public override int GetHashCode()
        {
            return UnitNumber.GetHashCode() ^ Severity.GetHashCode() ^ Offset.GetHashCode() ^ Line.GetHashCode();
        }

        public override string ToString()
        {
            // Start and HelpIndex are left out of the text, and the invariant culture keeps number
            // formatting the same on every machine locale.
            return String.Format(CultureInfo.InvariantCulture, "TextCompilationResult UnitNumber {0} OffSet {1} Line {2} Message: {3} Severity: {4}", this.UnitNumber, this.Offset, this.Line, this.Message, this.Severity);
        }
    }
}
