using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Globalization;
using Omron.Controls.TextEditor;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;
using Omron.Drives.Views;


namespace Omron.Controls.DriveProgrammingEditor
{
    /// <summary>
    /// Prints the text units of Module. The queue, current stream and page count persist between
    /// OnPrintPage calls, so one unit can run over several pages and resume where it stopped.
    /// </summary>
    public class DriveProgrammingPrintDocument : PrintDocument, IDisposable
    {
        private const string DefaultFont = "Verdana";
        private Font printFont;
        private Font printTitleFont;
        private Queue<TextProgramToPrint> printStreams;
        private List<TextProgramToPrint> cachePrint;

        public DriveProgrammingPrintDocument()
        {

            this.printStreams = new Queue<TextProgramToPrint>();
            this.cachePrint = new List<TextProgramToPrint>();
            this.printFont = new Font(DefaultFont, 8);
            this.printTitleFont = new Font(DefaultFont, 8, FontStyle.Bold);
        }

        #region Properties
        private PrintDocumentScope printDocumentScope = PrintDocumentScope.Current;
        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        public ICADevice Device
        {
            get
            {
                return this.icaDevice;
            }
            set
            {
                this.icaDevice = value;
            }
        }

        string textHeader = string.Empty;
        /// <summary>
        /// Gets or sets the text header.
        /// </summary>
        /// <value>The text header.</value>
        public string TextHeader
        {
            get
            {
                return this.textHeader;
            }
            set
            {
                this.textHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the program unit.
        /// </summary>
        /// <value>The program unit.</value>
        public ICAProgramUnit ProgramUnit
        {
            get { return this.programUnitToPrint; }
            set
            {
                // Only text units are accepted, and null fails this check too, so ProgramUnit is
                // either unset or a text unit.
                if (value is TextCompilationUnit)
                {
                    this.programUnitToPrint = value;
                    return;
                }

                throw new DriveProgrammingException(StringResources.DriveProgrammingEditor_PrintAllOnlyText);
            }

        }

        /// <summary>
        /// Gets or sets the scope.
        /// </summary>
        /// <value>The scope.</value>
        public PrintDocumentScope PrintDocumentScope
        {
            get { return this.printDocumentScope; }
            set { this.printDocumentScope = value; }
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        public ICAModule Module
        {
            get { return this.icaModule; }
            set { this.icaModule = value; }
        }

        private ICAProgramUnit programUnitToPrint;
        private ICAModule icaModule;
        private ICADevice icaDevice;
        private int page = 0;
        private bool preview;
        private TextProgramToPrint currentPrintStream;
        #endregion
        #region Methodes

        /// <summary>
        /// A subroutine is titled "parent : name", e.g. "Main : Move", when some unit in Module has
        /// its ParentUnitNumber. Otherwise the unit's own name is used. Module must be set before
        /// this is called.
        /// </summary>
        private string GetTabName(ICACompilationUnit compilationUnit)
        {
            string tabName = string.Empty;
            if (compilationUnit.IsSubroutine)
            {
                IEnumerable<ICACompilationUnit> linqMainProgramUnit = (from ICACompilationUnit icaCompilationUnits in icaModule.Units
                                                                       where icaCompilationUnits.UnitNumber == compilationUnit.ParentUnitNumber
                                                                       select icaCompilationUnits);
                if (linqMainProgramUnit.Count() > 0)
                {
                    tabName = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", linqMainProgramUnit.First().Name, compilationUnit.Name);
                }
                else
                {
                    tabName = compilationUnit.Name;
                }
            }
            else
            {
                tabName = compilationUnit.Name;
            }
            return tabName;
        }

        public Font Font
        {
            get
            {
                return this.printFont;
            }
            set
            {
                this.printFont = value;
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Disposes whatever fonts the fields hold at this point, including a font assigned through
        /// Font.
        /// </summary>
        public new void Dispose()
        {
            this.printTitleFont.Dispose();
            this.printFont.Dispose();

            base.Dispose();
        }

        #endregion
        #region OnEvent
        /// <summary>
        /// Raises the <see cref="E:System.Drawing.Printing.PrintDocument.BeginPrint"></see> event. It is called after the <see cref="M:System.Drawing.Printing.PrintDocument.Print"></see> method is called and before the first page of the document prints.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Drawing.Printing.PrintEventArgs"></see> that contains the event data.</param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            bool hasAnExcludedUnit = false; // show a error if at least a Unit cannot be converted to text
            // Page numbering restarts for each job. The preview flag decides whether
            // GetRealPageBounds and GetRealMarginBounds convert coordinates.
            page = 0;
            preview = (e.PrintAction == PrintAction.PrintToPreview);

            // The cache is rebuilt from the module's units in module order. Non-text units are
            // left out, and their presence cancels the whole job below.
            this.cachePrint.Clear();
            this.printStreams.Clear();
            this.currentPrintStream = null;
            // put all the program unit to teh Cache
            foreach (var compilationUnit in icaModule.Units)
            {
                if (!(compilationUnit is TextCompilationUnit))
                {
                    hasAnExcludedUnit = true;
                }
                else
                {
                    // compute name
                    string name = this.GetTabName(compilationUnit);
                    var textCompilationUnit = (TextCompilationUnit)compilationUnit;
                    this.cachePrint.Add(new TextProgramToPrint(name, textCompilationUnit.Code, textCompilationUnit.IsSubroutine, textCompilationUnit.ParentUnitNumber, textCompilationUnit.UnitNumber));
                }
            }

            switch (DefaultPageSettings.PrinterSettings.PrintRange)
            {
                case PrintRange.AllPages:
                    {
                        // Program scope lets ContinuePrinting go on to every remaining unit, each
                        // starting a new page.
                        this.PrintDocumentScope = PrintDocumentScope.Program;
                        foreach (var tpp in this.cachePrint)
                        {
                            this.printStreams.Enqueue(tpp);
                        }
                    }
                    break;
                case PrintRange.CurrentPage:
                    {
                        // Task scope makes ContinuePrinting stop after the current unit. A null
                        // ProgramUnit also fails the type check and cancels printing.
                        this.PrintDocumentScope = PrintDocumentScope.Task; // only on unit print in the operation
                        if (!(this.ProgramUnit is ICATextCompilationUnit))
                        {
                            hasAnExcludedUnit = true;
                        }
                        else
                        {
                            var textCu = (ICATextCompilationUnit)this.ProgramUnit;
                            // compute name
                            string name = this.GetTabName(textCu);
                            this.printStreams.Enqueue(new TextProgramToPrint(name, textCu.Code, textCu.IsSubroutine, textCu.ParentUnitNumber, textCu.UnitNumber));
                        }
                    }
                    break;
                case PrintRange.SomePages:
                    {
                        this.PrintDocumentScope = PrintDocumentScope.Program;
                        int i = 1;
                        foreach (var tpp in this.cachePrint)
                        {
                            // FromPage and ToPage count 1-based positions in the cache of text
                            // units, not paper pages. From 2 to 3 prints the second and third text
                            // units.
                            if (i >= DefaultPageSettings.PrinterSettings.FromPage && i <= DefaultPageSettings.PrinterSettings.ToPage)
                            {
                                this.printStreams.Enqueue(tpp);
                            }
                            i++;
                        }
                    }
                    break;
                case PrintRange.Selection:
                    // Not implemented for the moment
                    break;
            }

            // The flag can come from the module scan as well as from the current unit, so a
            // non-text unit anywhere in the module cancels even a current-unit print.
            if (hasAnExcludedUnit)
            {
                CXDriveMessageBoxDialog.ShowError(StringResources.DriveProgrammingEditor_PrintAllOnlyText);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Drawing.Printing.PrintDocument.EndPrint"></see> event. It is called when the last page of the document has printed.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Drawing.Printing.PrintEventArgs"></see> that contains the event data.</param>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Drawing.Printing.PrintDocument.PrintPage"></see> event. It is called before a page prints.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Drawing.Printing.PrintPageEventArgs"></see> that contains the event data.</param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // The counter is incremented before the footer is drawn, so the first page shows 1.
            page++;
            Graphics g = e.Graphics;
            StringFormat format = new StringFormat();
            // The header and the footer are placed at the top and bottom of the full page. The
            // program text stays inside the margin bounds.
            Rectangle headerRect = GetRealPageBounds(e);
            RectangleF rectangle = GetRealMarginBounds(e);
            float leftMargin = rectangle.Left;
            float topMargin = rectangle.Top;
            // Calculate the number of lines per page.
            float lineHeight = this.printFont.GetHeight(g);
            // This is a fractional row count, e.g. a 900-unit high margin with 13-unit lines gives
            // about 69.2 rows.
            float lineNumber = rectangle.Height / lineHeight;
            int currentLine = 0;

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(this.TextHeader, Font, Brushes.Black, headerRect, format);

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            string footer = string.Format(CultureInfo.InvariantCulture, StringResources.DriveProgrammingEditor_PrintFooter, page);
            e.Graphics.DrawString(footer, Font, Brushes.Black, headerRect, format);

            // Text is drawn at row currentLine + 1, so one row is given up to keep the last drawn
            // row inside the margin.
            lineNumber--;

            // Print each line of the file.
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            // One tab stop is as wide as four dots in the print font. Sixteen equal stops are set.
            SizeF tabeWidthSize = g.MeasureString(new string('.', 4), this.printFont);
            float tabWidth = tabeWidthSize.Width;
            format.FormatFlags = (StringFormatFlags)0;
            format.SetTabStops(0f, new Single[] { tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth, tabWidth });
            format.Trimming = StringTrimming.Character;
            // Print the title of the tab
            // Print each line of the file.
            while (printStreams.Count != 0 || currentPrintStream != null)
            {
                // If a stream is still held from the previous page, it is continued, and its title
                // is not redrawn because IsTitlePrinted stays true.
                if (currentPrintStream == null && printStreams.Count > 0)
                {
                    // get the next stream
                    currentPrintStream = printStreams.Dequeue();
                }
                SizeF rect = g.MeasureString(currentPrintStream.Title, printTitleFont);
                // The title wraps over its width divided by the body width, rounded up, with at
                // least one row. A title 1.3 times the width takes 2 rows.
                int nbLinesTitle = (int)Math.Max(Math.Ceiling(rect.Width / rectangle.Width), 1);
                // display the title it's needed
                if (!currentPrintStream.IsTitlePrinted)
                {
                    g.DrawString(currentPrintStream.Title, printTitleFont, Brushes.Black, new RectangleF(leftMargin, topMargin + (currentLine + 1) * lineHeight, rectangle.Width, nbLinesTitle * lineHeight), format);
                    currentLine += nbLinesTitle;
                    currentPrintStream.IsTitlePrinted = true;
                }
                string line;
                // ReadLine consumes the stream, so after a page break the next page starts at the
                // first unprinted line. Room is checked only before each code line, not before the
                // title.
                while (currentPrintStream.Code.Peek() != -1)
                {
                    if (currentLine >= lineNumber)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    line = currentPrintStream.Code.ReadLine();

                    SizeF rectangleF = g.MeasureString(line, this.Font);
                    // Calculate the size to print
                    int lineCount = (int)Math.Max(Math.Ceiling(rectangleF.Width / rectangle.Width), 1);
                    g.DrawString(line, printFont, Brushes.Black, new RectangleF(leftMargin, topMargin + (currentLine + 1) * lineHeight, rectangle.Width, lineCount * lineHeight), format);
                    currentLine += lineCount; // display on several lines

                } // we have finish to read this textbox
                // close the print
                currentPrintStream.Dispose();
                currentPrintStream = null; // to avoid any mess
                // Check if we need a new page or continue on the same page
                if (printStreams.Count > 0)
                {
                    TextProgramToPrint current = printStreams.Peek();
                    if (current.IsSubroutine)
                    {
                        // A subroutine stays on the same page only if 4 rows are free: one blank
                        // row, the separator row and two more. Otherwise it starts the next page,
                        // with no separator.
                        if (currentLine + 4 >= lineNumber)
                        {
                            e.HasMorePages = true;
                            return;
                        }
                        else
                        {
                            // draw a separator before the subroutine
                            Pen pen = new Pen(Color.Gray, 0);
                            currentLine += 1;
                            g.DrawLine(pen, new PointF(leftMargin, topMargin + (currentLine + 1) * lineHeight), new PointF(rectangle.Width, topMargin + (currentLine + 1) * lineHeight));
                            currentLine += 2;
                            // The loop continues on this page with the subroutine.
                            continue;
                        }

                    }
                    else
                    {
                        // A following unit that is not a subroutine always begins a new page. When
                        // the queue is empty, the loop ends and HasMorePages stays false, which
                        // finishes the job.
                        e.HasMorePages = this.ContinuePrinting();
                        return;
                    }
                }
            } // we have no more stream to print
        }

        /// <summary>
        /// Returns true only when units remain and the scope is Program.
        /// </summary>
        private bool ContinuePrinting()
        {
            bool display = false;
            if (printStreams.Count > 0)
            {
                if (this.PrintDocumentScope == PrintDocumentScope.Program)
                {
                    display = true;
                }
                else
                {
                    // each unit on a new page
                    display = false;
                }
            }
            return display;
        }

        /// <summary>
        /// In preview the page bounds are used as given. Otherwise the visible area is converted to
        /// device pixels and then to hundredths of an inch: 5100 pixels at 600 dpi give 850.
        /// </summary>
        private Rectangle GetRealPageBounds(PrintPageEventArgs e)
        {
            Rectangle pageBounds = e.PageBounds;

            // If printing directly to the Print Preview from a 
            // background thread, the printing coordinates will be
            // setup for a printer, not the screen.  Therefore, we
            // need to tranform the coordinates so that they will
            // be setup for the screen.
            if (preview)
                return pageBounds;

            RectangleF region = e.Graphics.VisibleClipBounds;
            PointF[] transformedPageSize = { new PointF(region.Size.Width,
                                                    region.Size.Height) };
            e.Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device,
                                  System.Drawing.Drawing2D.CoordinateSpace.Page,
                                  transformedPageSize);
            float dpiX = e.Graphics.DpiX;
            float dpiY = e.Graphics.DpiY;
            return new Rectangle(0, 0, (int)(transformedPageSize[0].X * 100.0F / dpiX), (int)(transformedPageSize[0].Y * 100.0F / dpiY));
        }

        /// <summary>
        /// When not previewing, the margins are moved by the hard margins, because the printer's
        /// drawing origin lies at the edge of the printable area. A HardMarginX of 25 moves a left
        /// margin of 100 to 75.
        /// </summary>
        private Rectangle GetRealMarginBounds(PrintPageEventArgs e)
        {
            Rectangle pageBounds = e.MarginBounds;

            // If printing directly to the Print Preview from a 
            // background thread, the off printing coordinates will be
            // setup for a printer, not the screen.  Therefore, we
            // need to tranform the coordinates so that they will
            // be setup for the screen.
            if (preview)
                return pageBounds;

            // Calculate the hard margin off set.
            Rectangle realMarginBounds = e.MarginBounds;
            realMarginBounds.Offset(-(int)e.PageSettings.HardMarginX,
                                    -(int)e.PageSettings.HardMarginY);

            return realMarginBounds;
        }
        #endregion
    }

    public class EventSuppressor
    {
        private Object control;

        /// <summary>
        /// A null control throws at construction, so control is never null afterwards.
        /// </summary>
        public EventSuppressor(Object control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control", "An instance of a control must be provided.");
            }

            this.control = control;
        }

        public void Suppress()
        {
            EventInfo[] events = control.GetType().GetEvents();
            foreach (EventInfo ei in events)
            {
                // Only events backed by a private instance field of the same name are found.
                // Events with custom accessors have no such field and are skipped.
                FieldInfo fi = control.GetType().GetField(ei.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (fi == null)
                {
                    continue;
                }
                Object eventValue = fi.GetValue(control);
                if (eventValue != null)
                {
                    // Only values typed as EventHandler are examined. Other delegate types are
                    // passed over.
                    EventHandler eh = eventValue as EventHandler;
                    if (eh != null)
                    {
                        Delegate[] invocationList = eh.GetInvocationList();
                        foreach (Delegate d in invocationList)
                        {
                            EventHandler handler = (EventHandler)d;
                        }
                    }
                }
            }
        }
    }

}
