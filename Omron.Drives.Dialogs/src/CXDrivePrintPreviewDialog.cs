/*
 * Replaces the print button on the standard print preview toolbar with one that shows a print
 * dialog first. The constructor uses reflection to get the base class's private toolbar and print
 * button, hides that button and rebuilds the toolbar with a new button in front. A toolbar click
 * handler then prints the Document after the user confirms.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Reflection;

namespace Omron.Drives.Dialogs
{
    /// <summary>
    /// Removes unwanted functionality from the print preview dialog
    /// </summary>
    public class CXDrivePrintPreviewDialog : PrintPreviewDialog
    {
        private ToolStripButton newPrintButton;
        public CXDrivePrintPreviewDialog() : base()
        {
            Type printPreviewDialogType = typeof(PrintPreviewDialog);
            // The field names are private to PrintPreviewDialog; a framework build that renames
            // them (Mono) keeps its own toolbar and print button.
            FieldInfo fi = printPreviewDialogType.GetField("toolStrip1", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo fi2 = printPreviewDialogType.GetField("printToolStripButton", BindingFlags.NonPublic | BindingFlags.Instance);
            // If either private field is missing, the constructor stops and the toolbar stays as
            // the base class built it.
            if (fi == null || fi2 == null) return;

            ToolStrip toolStrip = (ToolStrip)fi.GetValue(this);
            ToolStripButton button = (ToolStripButton)fi2.GetValue(this);

            button.Visible = false;

            newPrintButton = new ToolStripButton();
            newPrintButton.ToolTipText = button.ToolTipText;
            newPrintButton.ImageIndex = button.ImageIndex;
            
            // Every item except the first is kept, so with five items, indices one to four are
            // copied.
            ToolStripItem[] items = new ToolStripItem[toolStrip.Items.Count - 1];

            for (int i = 0; i < items.Length; ++i)
            {
                items[i] = toolStrip.Items[i + 1];
            }

            // Clearing must follow the copy, since the items are read from this collection.
            toolStrip.Items.Clear();

            toolStrip.Items.Add(newPrintButton);

            for (int i = 0; i < items.Length; ++i)
            {
                toolStrip.Items.Add(items[i]);
            }

            toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(ToolBarClick);
        }

        private void ToolBarClick(object sender, ToolStripItemClickedEventArgs eventargs)
        {
            if (eventargs.ClickedItem == newPrintButton)
            {
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = this.Document;
                // Because the dialog's Document is set, the printer chosen there goes into the
                // document's settings before Print runs.
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    this.Document.Print();
                }
            }
        }
    }
}
