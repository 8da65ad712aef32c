/*
 * Holds one program's title and code for printing. The code is wrapped in a forward-only
 * StringReader, so printing can read it line by line but cannot read it again. IsTitlePrinted
 * starts false, and Dispose releases the reader.
 */
using System.IO;

namespace Omron.Controls.DriveProgrammingEditor
{
    public sealed class TextProgramToPrint : System.IDisposable
    {
        public string Title { get; set; }
        public TextReader Code { get; set; }
        public bool IsTitlePrinted { get; set; }
        public bool IsSubroutine { get; set; }
        public int ParentUnit { get; set; }
        public int UnitNumber { get; set; }

        public TextProgramToPrint(string title, string code, bool isSubroutine, int parentUnit, int unitNumber)
        {
            Title = title;
            Code = new StringReader(code);
            IsSubroutine = isSubroutine;
            ParentUnit = parentUnit;
            UnitNumber = unitNumber;
            IsTitlePrinted = false;
        }

        public void Dispose()
        {
            if (Code != null)
            {
                Code.Dispose();
            }
        }
    }
}
