using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Lightweight type used to represent an item in a list of options
    /// </summary>
    public class Option : ICAOption
    {
        /// <summary>
        /// Value is fixed at construction and read-only, while Caption can be changed later, so a
        /// caption can be relabelled without altering the value it stands for.
        /// </summary>
        private int value;
        private string caption;
        
        public Option(int value, string caption)
        {
            this.value = value;
            this.caption = caption;
        }

        public int Value { get { return value; } }
        public string Caption { get { return caption; } set { caption = value; } }

        /// <summary>
        /// Simply return the caption
        /// </summary>
        /// <returns></returns>
        public override string ToString() { return Caption; }
    }
}
