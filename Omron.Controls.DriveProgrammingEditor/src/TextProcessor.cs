using System.Windows;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks.TextEditor;
namespace Omron.Controls.DriveProgrammingEditor
{
    /// <summary>
    /// a class where the logic of the text is done
    /// </summary>
    public class TextProcessor
    {
        /// <summary>
        /// The constructor takes no arguments and sets no state.
        /// </summary>
        public TextProcessor()
        {

        }

    }

}
