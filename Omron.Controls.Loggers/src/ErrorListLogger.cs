/*
 * Shows logged errors, warnings and informational messages as rows of a grid, with three toolbar
 * buttons that count each level and toggle whether rows of that level are shown. Each LogError,
 * LogWarning or LogInfo call raises that level's counter, refreshes the button texts, then Log
 * adds a row whose hidden first cell keeps the Level value. Clicking a button flips its checked
 * state, and FilterRows re-reads that first cell of every row to set its visibility, so filtering
 * only hides rows and never removes them. Clear empties the grid and resets all three counters,
 * and setting Culture retranslates the column headers and button texts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Controls
{
    public partial class ErrorListLogger : UserControl, ICALogger
    {
        private String logFormat = "[{0}] {1} {2} - {3}";
        /// <summary>
        /// "g" is the standard general pattern: the short date followed by the short time of the
        /// culture used in Log.
        /// </summary>
        private String dateFormat = "g"; 
        private Bitmap info;
        private Bitmap errorImage;
        private Bitmap warningImage;

        //Constructor
        public ErrorListLogger()
        {
            InitializeComponent();


            info = ImageResources.Info_Image;
            errorImage = ImageResources.Error_Image;
            warningImage = ImageResources.Warning_Image;
            
            // Pixels of pure magenta become transparent in these bitmaps, which GetImage later
            // places in the grid's image column.
            info.MakeTransparent(Color.FromArgb(255, 0, 255));
            errorImage.MakeTransparent(Color.FromArgb(255, 0, 255));
            warningImage.MakeTransparent(Color.FromArgb(255, 0, 255));
            
            infoToolStripButton.Image = ImageResources.Info_Image;
            warningToolStripButton.Image = ImageResources.Warning_Image;
            errorToolStripButton.Image = ImageResources.Error_Image;

            ImageList imgList = new ImageList();
            //Its up tp us to set the images in the image list 
            //in the right order so 0,1,2 indices correspond to error, warning and info
            imgList.Images.Add(ImageResources.Error_Image);
            imgList.Images.Add(ImageResources.Warning_Image);
            imgList.Images.Add(ImageResources.Info_Image);
            
        }

        /// <summary>
        /// Message format
        /// </summary>
        public String LogFormat
        {
            get
            {
                return logFormat;
            }
            set
            {
                logFormat = value;
            }

        }

        /// <summary>
        /// Date format for log messages
        /// </summary>
        public String DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
            }
        }

        /// <summary>
        /// Flag indicating whether to use the logger formating or apply specific ones
        /// </summary>
        public Boolean UseOriginalFormat { get; set; }


        /// <summary>
        /// Control language
        /// </summary>
        [Category("Appearance"), RefreshProperties(RefreshProperties.All), Description("Language of the Component")]
        public System.Globalization.CultureInfo Culture
        {
            get
            {
                return StringResources.Culture;
            }
            set
            {
                StringResources.Culture = value;

                Translate();

                UpdateToolstripButtonTexts();
            }
        }

        #region ICALogger Members

        public void LogDebug(string component, string msg)
        {            
        }

        public void LogError(string component, string msg, Exception cause)
        {
            // The counter is raised before the row is added, so the button text already includes
            // this entry.
            errorCount++;
            UpdateToolstripButtonTexts();
            Log(Level.Error, component, msg, cause);

        }

        public void LogError(string component, string msg)
        {
            // Passes a null cause, which lands in the hidden Cause column.
            LogError(component, msg, null);
        }

        public void LogInfo(string component, string msg)
        {
            infoCount++;
            UpdateToolstripButtonTexts();
            Log(Level.Info, component, msg, null);
        }

        public void LogWarning(string component, string msg)
        {
            warningCount++;
            UpdateToolstripButtonTexts();
            Log(Level.Warning, component, msg, null);
        }

        public void Clear()
        {
            // Rows.Clear also drops hidden rows, so resetting every counter to zero keeps the
            // button texts in step with the grid.
            dataGridView.Rows.Clear();
            
            errorCount = 0;
            warningCount = 0;
            infoCount = 0;
            UpdateToolstripButtonTexts();
        }


        #endregion

        private void Log(Level level, string component, string msg, Exception ex)
        {
            DateTime currentTime = DateTime.Now;
            
            // Uses local time and the thread's current culture, which may differ from the Culture
            // property of this control.
            String time = currentTime.ToString(dateFormat, System.Globalization.CultureInfo.CurrentCulture);
            

            //Add row. Sets them visible or not based on the toolstrip
            // indiscriminately
            int rowIndex = dataGridView.Rows.Add(level, GetImage(level), time, component, msg, ex);
            
            // Set visibility
            bool filter = GetFilterStatus(level);
            // The values just added follow the designer's column order: level, image, date,
            // component, description, cause. Every entry gets a row; one whose level button is
            // unchecked is hidden rather than skipped, so checking the button later reveals it.
            if (filter == false)
            {
                DataGridViewRow row = dataGridView.Rows[rowIndex];
                row.Visible = false;
            }
        }

        /// <summary>
        /// Gets the Resource object to use when creating the row
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        private Image GetImage(Level level)
        {
            Image image = null;
            // A Level outside these three cases gets no image and leaves the cell null.
            switch (level)
            {
                case Level.Error:
                    image = errorImage;
                    break;
                case Level.Warning:
                    image = warningImage;
                    break;
                case Level.Info:
                    image = info;
                    break;
            }
            return image;
        }

        private bool GetFilterStatus(Level level)
        {
            bool filter = false;
            // True means the row is shown; for example with Warnings unchecked, Level.Warning
            // gives false and the row is hidden, while Level.Error with Errors checked gives true.
            if ((infoToolStripButton.Checked && level == Level.Info) ||
                (warningToolStripButton.Checked && level == Level.Warning) ||
                (errorToolStripButton.Checked && level == Level.Error))
            {
                filter = true;
            }
            return filter;
        }

        Int32 errorCount;
        Int32 warningCount;
        Int32 infoCount;

        private void FilterRows()
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Cell 0 is the hidden LevelID column, which Log fills with the Level value; the
                // cast depends on that order.
                DataGridViewCell cell = row.Cells[0];
                Level level = (Level)cell.Value;
                row.Visible = GetFilterStatus(level);
            }

            // Forces a repaint once all rows have their new visibility.
            dataGridView.Refresh();
        }

        private void ErrorToolStripButton_Click(object sender, EventArgs e)
        {
            // The designer does not set CheckOnClick, so the checked state is flipped here before
            // the rows are filtered again.
            errorToolStripButton.Checked = !errorToolStripButton.Checked;
            FilterRows();
        }

        private void WarningToolStripButton_Click(object sender, EventArgs e)
        {
            warningToolStripButton.Checked = !warningToolStripButton.Checked;
            FilterRows();
        }

        private void InfoToolStripButton_Click(object sender, EventArgs e)
        {
            infoToolStripButton.Checked = !infoToolStripButton.Checked;
            FilterRows();
        }

        /// <summary>
        /// Load all strings
        /// </summary>
        private void Translate()
        {
            // Only these three headers are localized; LevelID and Cause keep their designer text
            // and the image column has none.
            this.componentColumn.HeaderText = StringResources.Logger_ComponentColumn;
            this.dateColumn.HeaderText = StringResources.Logger_DateColumn;
            this.descriptionColumn.HeaderText = StringResources.Logger_DescriptionColumn;
        }

        private void UpdateToolstripButtonTexts()
        {
            // The singular word is used only when a count is exactly 1: 1 gives "1" plus
            // Logger_Error, while 0 or 2 use Logger_Errors.
            errorToolStripButton.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1}", errorCount, (errorCount == 1) ? StringResources.Logger_Error : StringResources.Logger_Errors);
            warningToolStripButton.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1}", warningCount, (warningCount == 1) ? StringResources.Logger_Warning : StringResources.Logger_Warnings);
            infoToolStripButton.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1}", infoCount, (infoCount == 1) ? StringResources.Logger_Info : StringResources.Logger_Infos);
        }
        
        /// <summary>
        /// Event Publication
        /// </summary>
        public event EventHandler<CompilationResultSelectedEventArgs> CompilationResultSelectedChanged;

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Raised only when a handler is attached; the arguments carry just the clicked row's
            // index and the sender is the grid.
            if (CompilationResultSelectedChanged != null)
            {
                CompilationResultSelectedEventArgs args = new CompilationResultSelectedEventArgs();
                args.RowIndex = e.RowIndex;
                CompilationResultSelectedChanged(sender, args);
            }
        }        
    }
}
