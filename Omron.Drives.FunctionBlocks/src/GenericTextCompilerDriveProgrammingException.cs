using System;
using System.Runtime.Serialization;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// A text compiler error at a place of the code: its line, the token start and stop indexes and
    /// the unit it was found in.
    /// </summary>
    [Serializable()]
    public class GenericTextCompilerDriveProgrammingException : DriveProgrammingException
    {
        public GenericTextCompilerDriveProgrammingException(string message, int line, int startIndex, int stopIndex)
            : base(message)
        {
            this.Line = line;
            this.StartIndex = startIndex;
            this.StopIndex = stopIndex;
            this.Severity = SeverityType.Error;
        }

        protected GenericTextCompilerDriveProgrammingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public int Line { get; set; }

        public int StartIndex { get; set; }

        public int StopIndex { get; set; }

        public int UnitNumber { get; set; }

        public SeverityType Severity { get; set; }
    }
}
