namespace Omron.Controls.DataTrace
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Prints the trace report: a title, then tables (the rows of data grids) and images in the
    /// order they were added, flowing over as many pages as needed.
    /// </summary>
    public class Printer : IDisposable
    {
        private readonly PrintDocument document = new PrintDocument();

        private readonly List<object[]> items = new List<object[]>();

        private int nextItem;

        private int nextRow;

        public Printer()
        {
            this.document.PrintPage += this.DocumentPrintPage;
        }

        /// <summary>
        /// Gets or sets the title printed at the top of the first page.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets the printable width of a page.
        /// </summary>
        public int PrintWidth
        {
            get
            {
                var settings = this.document.DefaultPageSettings;
                return settings.Bounds.Width - settings.Margins.Left - settings.Margins.Right;
            }
        }

        /// <summary>
        /// Gets the printable height of a page.
        /// </summary>
        public int PageHeight
        {
            get
            {
                var settings = this.document.DefaultPageSettings;
                return settings.Bounds.Height - settings.Margins.Top - settings.Margins.Bottom;
            }
        }

        /// <summary>
        /// Starts a new report for printing.
        /// </summary>
        public void InitPrint()
        {
            this.items.Clear();
            this.Title = string.Empty;
        }

        /// <summary>
        /// Starts a new report for the print preview.
        /// </summary>
        public void InitPrintPreview()
        {
            this.InitPrint();
        }

        /// <summary>
        /// Adds the rows of a data grid, under a caption.
        /// </summary>
        public void PrintDataGridView(Control grid, string caption)
        {
            var rows = new List<string[]>();
            var view = grid as DataGridView;
            if (view != null)
            {
                foreach (DataGridViewRow row in view.Rows)
                {
                    if (row.IsNewRow || !row.Visible)
                    {
                        continue;
                    }

                    var cells = new string[row.Cells.Count];
                    for (int i = 0; i < cells.Length; i++)
                    {
                        cells[i] = Convert.ToString(row.Cells[i].FormattedValue);
                    }

                    rows.Add(cells);
                }
            }

            this.items.Add(new object[] { caption, rows });
        }

        /// <summary>
        /// Adds an image, under an optional caption.
        /// </summary>
        public void PrintImage(Image image, string caption)
        {
            this.items.Add(new object[] { caption, image });
        }

        /// <summary>
        /// Lets the user choose the printer and prints the report.
        /// </summary>
        public void BeginPrint()
        {
            using (var dialog = new PrintDialog { Document = this.document, UseEXDialog = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.document.Print();
                }
            }
        }

        /// <summary>
        /// Shows the report in the print preview.
        /// </summary>
        public void BeginPrintingPreview()
        {
            using (var dialog = new PrintPreviewDialog { Document = this.document })
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the page setup dialog.
        /// </summary>
        public void SetupPrintDialog()
        {
            using (var dialog = new PageSetupDialog { Document = this.document })
            {
                dialog.ShowDialog();
            }
        }

        public void Dispose()
        {
            this.document.Dispose();
        }

        private void DocumentPrintPage(object sender, PrintPageEventArgs e)
        {
            var area = e.MarginBounds;
            float y = area.Top;
            using (var font = new Font(FontFamily.GenericSansSerif, 9f))
            using (var bold = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold))
            {
                if (this.nextItem == 0 && this.nextRow == 0 && !string.IsNullOrEmpty(this.Title))
                {
                    e.Graphics.DrawString(this.Title, bold, Brushes.Black, area.Left, y);
                    y += bold.GetHeight(e.Graphics) * 2;
                }

                for (; this.nextItem < this.items.Count; this.nextItem++)
                {
                    var caption = (string)this.items[this.nextItem][0];
                    var content = this.items[this.nextItem][1];
                    if (this.nextRow == 0 && !string.IsNullOrEmpty(caption))
                    {
                        e.Graphics.DrawString(caption, bold, Brushes.Black, area.Left, y);
                        y += bold.GetHeight(e.Graphics);
                    }

                    var image = content as Image;
                    if (image != null)
                    {
                        if (y + image.Height > area.Bottom && y > area.Top)
                        {
                            e.HasMorePages = true;
                            return;
                        }

                        e.Graphics.DrawImage(image, area.Left, y, Math.Min(image.Width, area.Width), image.Height);
                        y += image.Height + font.GetHeight(e.Graphics);
                        continue;
                    }

                    var rows = (List<string[]>)content;
                    for (; this.nextRow < rows.Count; this.nextRow++)
                    {
                        if (y + font.GetHeight(e.Graphics) > area.Bottom)
                        {
                            e.HasMorePages = true;
                            return;
                        }

                        var cells = rows[this.nextRow];
                        for (int i = 0; i < cells.Length; i++)
                        {
                            e.Graphics.DrawString(cells[i], font, Brushes.Black, area.Left + (i * area.Width / cells.Length), y);
                        }

                        y += font.GetHeight(e.Graphics);
                    }

                    this.nextRow = 0;
                    y += font.GetHeight(e.Graphics);
                }
            }

            this.nextItem = 0;
            e.HasMorePages = false;
        }
    }
}
