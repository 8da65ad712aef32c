/*
 * Accumulates a binary image in a byte list. Strings are ASCII padded to fixed widths and integers
 * are written big-endian, each optionally fed to a named checksum. AddChecksum and the
 * AddPlaceholder methods reserve zero bytes and record their offset in one shared dictionary.
 * SetPlaceholder writes a value there later, and Generate copies every registered checksum's final
 * bytes into its slot. Every registered checksum must have been reserved before Generate runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    public class Program
    {
        /// <summary>
        /// Pads short strings; written as its ASCII byte.
        /// </summary>
        private Char stringPadding = ' ';
        /// <summary>
        /// Year, month, day and 24-hour time, e.g. 20240315143005; EzSQProgram sets the same format.
        /// </summary>
        private String dateFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// The image itself; Size and offsets refer to positions in this list.
        /// </summary>
        private List<Byte> data = new System.Collections.Generic.List<Byte>();

        // Checksum name, instance
        private Dictionary<String, IChecksum> checksums = new Dictionary<String, IChecksum>();

        // Checksum name, offset in data
        // Placeholder name, offset in data.
        private Dictionary<String, Int32> placeholderOffsets = new Dictionary<String, Int32>();

        //Identifier of a logic block
        public const string IdentifierRegex = "^[_a-zA-Z][_a-zA-Z0-9()\\-]*$";
        /// <summary>
        /// Same as IdentifierRegex but without the hyphen.
        /// </summary>
        public const string NameIdentifierRegex = "^[_a-zA-Z][_a-zA-Z0-9()]*$";
        /// <summary>
        /// Matches exactly one comparison operator, including the two-character forms.
        /// </summary>
        public const string IdentifierComparators = "^(=|>|<|<>|<=|>=)$";
        /// <summary>
        /// Matches any single character not allowed in an identifier.
        /// </summary>
        public const string IdentifierInvalidCharsRegex = "[^_a-zA-Z0-9()\\-]";

        /// <summary>
        /// Allows only letters, digits and underscores after the first character, with no
        /// parentheses or hyphens.
        /// </summary>
        public const string IdentifierLabelSubroutineRegex = "^[_a-zA-Z][_a-zA-Z0-9]*$";

        public Program()
        {
        }

        public Dictionary<String, IChecksum> Checksums
        {
            get { return this.checksums; }
        }

        public String DateFormat
        {
            get { return this.dateFormat; }
            set { this.dateFormat = value; }
        }

        public Char StringPadding
        {
            get { return this.stringPadding; }
            set { this.stringPadding = value; }
        }

        public Int32 Size
        {
            get { return this.data.Count; }
        }

        /// <summary>
        /// The size equals the string length, so no padding is ever added.
        /// </summary>
        public void AddString(String value)
        {
            this.AddString(value, value.Length);
        }

        public void AddString(String value, String checksumId)
        {
            this.AddString(value, value.Length, checksumId);
        }

        /// <summary>
        /// Writes the ASCII bytes of value, then padding up to size. Characters outside ASCII are
        /// written as '?'. A value longer than size is written in full with no truncation. For
        /// example, "PUMP" with size 16 gives 4 bytes plus 12 padding bytes.
        /// </summary>
        public void AddString(String value, Int32 size)
        {
            Byte[] bytes = System.Text.Encoding.ASCII.GetBytes(value);
            AddInt8(bytes);

            var padding = size - bytes.Length;
            for (int i = 0; i < padding; i++)
            {
                // Pads one byte per loop, each encoded from StringPadding.
                AddInt8(System.Text.Encoding.ASCII.GetBytes(new Char[] { this.StringPadding }));
            }
        }

        /// <summary>
        /// Same as above, with the padding bytes also fed to the checksum.
        /// </summary>
        public void AddString(String value, Int32 size, String checksumId)
        {
            Byte[] bytes = System.Text.Encoding.ASCII.GetBytes(value);
            AddInt8(bytes, checksumId);

            var padding = size - bytes.Length;
            for (int i = 0; i < padding; i++)
            {
                AddInt8(System.Text.Encoding.ASCII.GetBytes(new Char[] { this.StringPadding }), checksumId);
            }
        }

        /// <summary>
        /// Uses the invariant culture, so the digits do not depend on the machine's locale.
        /// </summary>
        public void AddDate(DateTime date)
        {
            this.AddString(date.ToString(this.DateFormat, CultureInfo.InvariantCulture));
        }

        public void AddDate(DateTime date, String checksumId)
        {
            this.AddString(date.ToString(this.DateFormat, CultureInfo.InvariantCulture), checksumId);
        }

        public void AddInt8(Byte value)
        {
            this.data.Add(value);
        }

        /// <summary>
        /// Repeats value count times without touching any checksum; a count of 0 or less adds
        /// nothing.
        /// </summary>
        public void AddInt8(Byte value, Int32 count)
        {
            for (int i = 0; i < count; i++)
            {
                this.AddInt8(value);
            }
        }

        /// <summary>
        /// The named checksum must be registered in Checksums, or the dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        public void AddInt8(Byte value, String checksumId)
        {
            this.data.Add(value);

            IChecksum checksum = this.Checksums[checksumId];
            checksum.Update(value);
        }

        public void AddInt8(Byte[] value)
        {
            this.data.AddRange(value);
        }

        public void AddInt8(Byte[] value, String checksumId)
        {
            this.data.AddRange(value);

            IChecksum checksum = this.Checksums[checksumId];
            foreach (Byte datum in value)
            {
                checksum.Update(datum);
            }
        }

        /// <summary>
        /// Written big-endian whatever the host's byte order. For example, 0x1234 becomes 0x12 then
        /// 0x34.
        /// </summary>
        public void AddInt16(Int16 value)
        {
            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            this.data.AddRange(data);
        }

        public void AddInt16(Int16 value, String checksumId)
        {
            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            this.data.AddRange(data);

            IChecksum checksum = this.Checksums[checksumId];
            foreach (Byte datum in data)
            {
                checksum.Update(datum);
            }
        }

        public void AddInt32(Int32 value)
        {
            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            this.data.AddRange(data);
        }

        public void AddInt32(Int32 value, String checksumId)
        {
            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            this.data.AddRange(data);

            IChecksum checksum = this.Checksums[checksumId];
            foreach (Byte datum in data)
            {
                checksum.Update(datum);
            }
        }

        public void AddInt64(Int64 value)
        {
            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            this.data.AddRange(data);
        }

        public void AddInt64(Int64 value, String checksumId)
        {
            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            this.data.AddRange(data);

            IChecksum checksum = this.Checksums[checksumId];
            foreach (Byte datum in data)
            {
                checksum.Update(datum);
            }
        }

        /// <summary>
        /// Records the current offset under the checksum's name and reserves zero bytes to match
        /// its BitCount. Any other BitCount records the offset but reserves nothing.
        /// </summary>
        public void AddChecksum(String checksumId)
        {
            IChecksum checksum = this.checksums[checksumId];
            this.placeholderOffsets[checksumId] = this.data.Count;

            switch (checksum.BitCount)
            {
                case 8:
                    this.AddInt8(0);
                    break;
                case 16:
                    this.AddInt16(0);
                    break;
                case 32:
                    this.AddInt32(0);
                    break;
            }
        }

        /// <summary>
        /// Placeholder and checksum offsets share one dictionary, so reusing a name replaces the
        /// earlier offset.
        /// </summary>
        public void AddPlaceholderInt8(String placeholderId)
        {
            this.placeholderOffsets[placeholderId] = this.data.Count;
            this.AddInt8(0);
        }

        public void AddPlaceholderInt16(String placeholderId)
        {
            this.placeholderOffsets[placeholderId] = this.data.Count;
            this.AddInt16(0);
        }

        public void AddPlaceholderInt32(String placeholderId)
        {
            this.placeholderOffsets[placeholderId] = this.data.Count;
            this.AddInt32(0);
        }

        public void AddPlaceholderInt64(String placeholderId)
        {
            this.placeholderOffsets[placeholderId] = this.data.Count;
            this.AddInt64(0);
        }

        /// <summary>
        /// Overwrites bytes already in the image in place; an unknown id throws
        /// KeyNotFoundException.
        /// </summary>
        public void SetPlaceholderInt8(String placeholderId, Byte value)
        {
            Int32 offset = this.placeholderOffsets[placeholderId];
            this.data[offset] = value;
        }

        /// <summary>
        /// Uses the same big-endian order as AddInt16, so the slot reads as if the value had been
        /// added directly.
        /// </summary>
        public void SetPlaceholderInt16(String placeholderId, Int16 value)
        {
            Int32 offset = this.placeholderOffsets[placeholderId];

            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            for (int i = 0; i < data.Length; i++)
            {
                this.data[offset + i] = data[i];
            }
        }

        public void SetPlaceholderInt32(String placeholderId, Int32 value)
        {
            Int32 offset = this.placeholderOffsets[placeholderId];

            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            for (int i = 0; i < data.Length; i++)
            {
                this.data[offset + i] = data[i];
            }
        }

        public void SetPlaceholderInt64(String placeholderId, Int64 value)
        {
            Int32 offset = this.placeholderOffsets[placeholderId];

            Byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Swap(data);
            }

            for (int i = 0; i < data.Length; i++)
            {
                this.data[offset + i] = data[i];
            }
        }

        /// <summary>
        /// Writes each checksum's current bytes over its reserved slot, so all checksummed data
        /// must be added first.
        /// </summary>
        public virtual void Generate()
        {
            foreach (String checksumId in this.checksums.Keys)
            {
                IChecksum checksum = this.checksums[checksumId];
                // Throws KeyNotFoundException for a checksum registered without a matching
                // AddChecksum call.
                Int32 offset = this.placeholderOffsets[checksumId];
                // The checksum's bytes are copied as returned, with no byte swap.
                Byte[] checksumData = checksum.ToArray();

                for (int i = 0; i < checksumData.Length; i++)
                {
                    this.data[offset + i] = checksumData[i];
                }
            }
        }

        /// <summary>
        /// Returns the image as an array; later Add calls do not change an array already returned.
        /// </summary>
        public Byte[] ToArray()
        {
            return this.data.ToArray();
        }

        public virtual void FillProgramInternalLine(ICAAtomicBlock block)
        {
            block.ProgramInternalLine = 0;
        }

        /// <summary>
        /// The base format has no layout to check, so every image passes.
        /// </summary>
        public virtual bool ValidateChecksum(Byte[] code)
        {
            return true;
        }

        /// <summary>
        /// Reverses the array in place to turn little-endian bytes into big-endian.
        /// </summary>
        private void Swap(Byte[] data)
        {
            for (int i = 0; i < data.Length / 2; i++)
            {
                Byte temp = data[i];
                data[i] = data[data.Length - i - 1];
                data[data.Length - i - 1] = temp;
            }
        }
    }
}
