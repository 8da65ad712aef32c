using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Provides methods for managing trace capture review files.
    /// </summary>
    public interface ICADataTraceReviewFileManager
    {
        #region Properties

        /// <summary>
        /// Gets the filename of the opended file.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets the start time of the file
        /// </summary>
        DateTime FileStartTime { get; }

        /// <summary>
        /// Gets the end time of the file
        /// </summary>
        DateTime FileEndTime { get; }

        /// <summary>
        /// Gets a value indicating the file type.
        /// </summary>
        TraceFileType FileType { get; }

        #endregion

        #region Methods
         /// <summary>
        /// Export the current position samples to a csv file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True in case of csv file created.</returns>
        bool ExportToCsv(string fileName);

        #endregion
    }
}
