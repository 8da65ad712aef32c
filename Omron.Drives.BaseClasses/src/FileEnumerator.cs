using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// Class to handle Traces from file
    /// </summary>
    public class FileEnumerator : IEnumerator<ICATracePoint>
    {
        private readonly BinaryReader fileStream = null;

        /// <summary>
        /// The file is opened with FileShare.ReadWrite, so another process may keep writing to it
        /// while samples are read.
        /// </summary>
        public FileEnumerator(string fileName)
        {
            if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                this.fileStream = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                this.fileStream.BaseStream.Position = 0;
            }
            else
            {
                throw new ArgumentException("The path is null or empty or the specified file does not exist", fileName);
            }
        }

        #region IEnumerator<ICATracePoint> MEMBERS

        /// <summary>
        /// Gets the collection point with the gived file parameter .
        /// </summary>
        public ICATracePoint Current
        {
            get;
            private set;            
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        /// <summary>
        /// Releases the stream reader
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>
        /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">
        /// The collection was modified after the enumerator was created.
        /// </exception>
        public bool MoveNext()
        {
            try
            {
                // A null sample ends the enumeration, and Current stays null afterwards. Any read
                // error surfaces as InvalidOperationException, with the original exception as its
                // inner exception.
                this.Current = ReviewManager.ReadSample(this.fileStream);

                // Verify we have a trace point, otherwise return false
                return (this.Current != null); 
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("There were problems while reading sample", e);
            }
        }

        /// <summary>
        /// set the fileStream position to its start point
        /// </summary>
        public void Reset()
        {
            // Only the stream is rewound. Current keeps the last sample until the next MoveNext.
            this.fileStream.BaseStream.Position = 0;
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        /// <param name="disposing">const for disposing</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closing the BinaryReader also closes its FileStream. MoveNext fails after this.
                this.fileStream.Close();
            }
        }

        #endregion IEnumerator<T> MEMBERS
    }
}
