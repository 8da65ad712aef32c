namespace Omron.Drives.BaseClasses
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Omron.Common.DataModel;

    /// <content>
    /// Provides an strongly typed means of holding the files that will hold the data for a parameter.
    /// </content> 
    public class ReviewManager : IDisposable
    {
        #region Fields

        /// <summary>
        /// Number of points per slot. The search tree gains an entry every SlotSize points written,
        /// so every slot but the last holds exactly this many entries.
        /// </summary>
        private const int SlotSize = 1000;

        /// <summary>
        /// The format Entry of each point being saved into memory.
        /// </summary>
        /// <remarks>Concatenates the entry format for a trace item with a semicolon as the list separator.</remarks>
        private static readonly string PointEntryFormat = TraceItem.PointEntryFormat + ";";

        /// <summary>
        /// The in-memory window, filled with up to slotMultiplier consecutive slots starting at
        /// currentSlot.
        /// </summary>
        private readonly TraceItemCollection tracePoints;

        /// <summary>
        /// Gets the point buffer of the next slot
        /// </summary>
        private readonly List<ICATracePoint> tracePointsNext = new List<ICATracePoint>();

        /// <summary>
        /// Gets the point buffer of the previous slot.
        /// </summary>
        private readonly List<ICATracePoint> tracePointsPrevious = new List<ICATracePoint>();

        /// <summary>
        /// Gets the slot Multiplier.
        /// </summary>
        private readonly int slotMultiplier;

        /// <summary>
        /// The StreamReader to read the file.
        /// </summary>
        private StreamReader fileReader;

        /// <summary>
        /// The StreamWriter to write the file.
        /// </summary>
        private StreamWriter fileWriter;

        /// <summary>
        /// The search tree.
        /// </summary>
        private IList<ICAFilePosition> fileSearchTree;

        /// <summary>
        /// -1 means no slot has been located yet. Otherwise this indexes fileSearchTree, where real
        /// slots run from 0 to Count - 2 because the last entry marks the end of the file.
        /// </summary>
        private int currentSlot;

        /// <summary>
        /// The number of points in file.
        /// </summary>
        private int numberOfPointsInFile;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReviewManager"/> class.
        /// </summary>
        /// <param name="list">
        /// The list of points currently stored in the dictionary.
        /// </param>
        public ReviewManager(TraceItemCollection list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list", "list cannot be null.");
            }

            // Assigning an empty string to the FileName property
            // Causes the CreateFileWriter method to create a file for the current instance
            this.FileName = string.Empty;
            this.currentSlot = -1;

            // Sets how many slots the window holds, from the list's capacity. Example: Capacity
            // 5000 gives 5, while any capacity below 1000 gives 0, which is raised to 1.
            int initialSlotMultiplier = list.Capacity / SlotSize;

            if (initialSlotMultiplier >= 1)
            {
                this.slotMultiplier = initialSlotMultiplier;
            }
            else
            {
                this.slotMultiplier = 1;
            }

            this.tracePoints = list;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the file Name.
        /// </summary>
        public string FileName { get; internal set; }

        /// <summary>
        /// Gets or sets the Output Folder Used when saving to file.
        /// </summary>
        public Func<string> OutputFolder { get; set; }

        /// <summary>
        /// Gets the trace points.
        /// </summary>
        internal TraceItemCollection TracePoints
        {
            get
            {
                return this.tracePoints;
            }
        }

        /// <summary>
        /// Gets the point buffer of the next slot
        /// </summary>
        internal List<ICATracePoint> TracePointsNext
        {
            get
            {
                return this.tracePointsNext;
            }
        }

        /// <summary>
        /// Gets the point buffer of the previous slot.
        /// </summary>
        internal List<ICATracePoint> TracePointsPrevious
        {
            get
            {
                return this.tracePointsPrevious;
            }
        }

        /// <summary>
        /// Gets the file reader.
        /// </summary>
        internal StreamReader FileReader
        {
            get
            {
                return this.fileReader;
            }
        }

        /// <summary>
        /// Gets or sets the file writer.
        /// </summary>
        internal StreamWriter FileWriter
        {
            get 
            {
                // Creating the writer also truncates the file and resets the point count and
                // search tree. So reading this property after CloseFileWriter starts a fresh,
                // empty file under the same name.
                if (this.fileWriter == null)
                {
                    this.CreateFileWriter();
                }

                return this.fileWriter; 
            }

            private set { this.fileWriter = value; }
        }

        /// <summary>
        /// Stores the <see cref="ICAFilePosition"/> values used for seeking points from the file.
        /// </summary>
        internal IList<ICAFilePosition> FileSearchTree
        {
            get
            {
                return this.fileSearchTree;
            }

            set
            {
                this.fileSearchTree = value;
            }
        }

        /// <summary>
        /// Gets or sets the current slot.
        /// </summary>
        internal int CurrentSlot
        {
            get
            {
                return this.currentSlot;
            }

            set
            {
                this.currentSlot = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads a point from a stream.
        /// </summary>
        /// <param name="fileStream">
        /// The file Stream.
        /// </param>
        /// <returns>
        /// A newly created trace item, relative to the point being read.
        /// </returns>
        public static ICATracePoint ReadSample(BinaryReader fileStream)
        {
            ICATracePoint returnValue = null;

            // Returns null when there is no reader, at end of stream, when the entry does not
            // start with '[', or when it is empty, has fewer than two fields or fails to read or
            // parse.
            if (fileStream != null && fileStream.BaseStream.Position < fileStream.BaseStream.Length)
            {
                try
                {
                    char readingChar = fileStream.ReadChar();

                    if (readingChar == '[') // '[' signals the beginning of an entry               
                    {
                        string currentItemString = string.Empty;
                        readingChar = fileStream.ReadChar();

                        while (readingChar != ']') // ']' signals the end of an entry    
                        {
                            currentItemString += readingChar;

                            readingChar = fileStream.ReadChar();
                        }

                        fileStream.ReadChar(); // ';' signals the end of the entry ( ']', ';' )  
                        if (!string.IsNullOrEmpty(currentItemString))
                        {
                            // Decimal commas become points so that InvariantCulture parsing
                            // accepts them.
                            currentItemString = currentItemString.Replace(',', '.');

                            // Time comes first and value second; any fields after the second are
                            // ignored.
                            string[] tokens = currentItemString.Split(new[] { ':' });
                            if (tokens.Length >= 2)
                            {
                                var time = double.Parse(tokens[0], CultureInfo.InvariantCulture);
                                var value = double.Parse(tokens[1], CultureInfo.InvariantCulture);

                                // Times are stored in milliseconds, since WritePoint multiplies by
                                // 1000, and come back in seconds. Example: a stored 1500 reads as
                                // 1.5.
                                returnValue = new TraceItem(MillisecondsToSeconds(time), value);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // If something goes wrong at this point, point the reset of the file.
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Stores unused data. Releases all resource used by the <see cref="ReviewManager"/> object. 
        /// </summary>
        /// <remarks>Call Dispose when you are finished using the <see cref="ReviewManager"/>. The
        /// Dispose method leaves the <see cref="ReviewManager"/> in an unusable state. After calling
        /// Dispose, you must release all references to the <see cref="ReviewManager"/> so the garbage
        /// collector can reclaim the memory that the <see cref="ReviewManager"/> was occupying.</remarks>
        public void Dispose()
        {
            // Disposing deletes the capture file, so written points cannot be reloaded afterwards.
            this.Dispose(true); 

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Loads the selected points in memory from binary file.
        /// </summary>
        /// <param name="initialTimestamp">
        /// The initial point timestamp.
        /// </param>
        /// <param name="finalTimestamp">
        /// The final point timestamp.
        /// </param>
        public void LoadPoints(double initialTimestamp, double finalTimestamp)
        {
            // A reversed range does nothing.
            if (initialTimestamp <= finalTimestamp)
            {
                if (this.tracePoints.Count > 0)
                {
                    double minlistTimestamp = this.tracePoints.FirstPoint.Timestamp;
                    double maxlistTimestamp = this.tracePoints.LastPoint.Timestamp;

                    // Reloads only when the request reaches outside the loaded window. A range
                    // wholly inside it leaves every buffer untouched.
                    if (initialTimestamp < minlistTimestamp || finalTimestamp > maxlistTimestamp)
                    {
                        // The search starts from the slot holding the first loaded point, so the
                        // linear seeks step from the window already in memory.
                        this.currentSlot = this.FindSlot(minlistTimestamp);

                        if (this.currentSlot != -1)
                        {
                            this.SeekFilePoints(initialTimestamp, finalTimestamp, minlistTimestamp, maxlistTimestamp);
                        }
                    }
                }
                else
                {
                    // With nothing loaded, this locates the slot of the range start. Passing 0 and
                    // 0 makes SeekFilePoints load a whole window there.
                    this.currentSlot = this.FindSlot(initialTimestamp);

                    if (this.currentSlot != -1)
                    {
                        this.SeekFilePoints(initialTimestamp, finalTimestamp, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Creates object for receiving points.
        /// </summary>
        public void StartReceive()
        {
            this.CloseFileReader();
            this.CloseFileWriter();
            this.CreateFileWriter();
        }

        /// <summary>
        /// Closes  writer and reader.
        /// </summary>
        public void StopReceive()
        {
            this.CloseFileWriter();
            this.CloseFileReader();

            try
            {
                // FileShare.ReadWrite lets the slot readers open the same file while this reader
                // holds it.
                this.fileReader = new StreamReader(new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            }
            catch (Exception exception)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Could not create file {0} due to error: {1}", this.FileName, exception.Message));
            }
        }

        /// <summary>
        /// Write a point into file.
        /// </summary>
        /// <param name="tracePoint">
        /// The trace Point.
        /// </param>
        /// <returns>
        /// The successful write.
        /// </returns>
        public bool WritePoint(ICATracePoint tracePoint)
        {
            bool returnValue = true;

            try
            {
                // FileWriter is read before fileSearchTree is checked. When no writer exists, its
                // getter creates the file and a new search tree, so the check then sees that fresh
                // tree.
                if (this.FileWriter != null && this.fileSearchTree != null && tracePoint != null)
                {
                    // First point on file.
                    if (this.numberOfPointsInFile == 0)
                    {
                        // The first point creates two entries at the same offset: the start of
                        // slot 0 and the end marker. The end marker is always kept last and moves
                        // after each write.
                        this.fileSearchTree.Add(new FilePosition(this.FileWriter.BaseStream.Position, tracePoint.Timestamp));
                        this.fileSearchTree.Add(new FilePosition(this.FileWriter.BaseStream.Position, tracePoint.Timestamp));
                    }
                    else if (this.numberOfPointsInFile % SlotSize == 0)
                    {
                        // Every SlotSize-th point starts a new slot, inserted just before the end
                        // marker. Example: after 2500 points the tree holds starts for points 0,
                        // 1000 and 2000 plus the end marker, so Count is 4 and there are 3 slots.
                        this.fileSearchTree.Insert(this.fileSearchTree.Count - 1, new FilePosition(this.FileWriter.BaseStream.Position, tracePoint.Timestamp));
                    }

                    // AutoFlush keeps BaseStream.Position equal to the real byte offset after each
                    // Write, and the search tree stores that offset.
                    this.FileWriter.Write(string.Format(CultureInfo.InvariantCulture, PointEntryFormat, tracePoint.Timestamp * 1000, tracePoint.Value));
                    this.numberOfPointsInFile++;

                    if (this.fileSearchTree.Count >= 1)
                    {
                        // The end marker records the offset just past the last entry and that
                        // entry's timestamp. Readers stop at this offset, and FindSlot treats its
                        // time as the last time written.
                        this.fileSearchTree[this.fileSearchTree.Count - 1] = new FilePosition(this.FileWriter.BaseStream.Position, tracePoint.Timestamp);
                    }
                }
                else if (this.fileWriter == null)
                {
                    returnValue = false;
                }
            }
            catch (Exception)
            {
                // Any exception is reported as false. If it came from the write itself, the point
                // count and end marker stay unchanged.
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Converts milliseconds to seconds.
        /// </summary>
        /// <param name="milliseconds">
        /// The milliseconds.
        /// </param>
        /// <returns>
        /// The seconds.
        /// </returns>
        private static double MillisecondsToSeconds(double milliseconds)
        {
            return milliseconds / 1000;
        }

        /// <summary>
        /// Calls the adequate create method depending if the file has points for that parameter or not.
        /// </summary>
        /// <param name="initialTimestamp">The initial timestamp to lookup.</param>
        /// <param name="finalTimestamp">The final timestamp to lookup.</param>
        /// <param name="minlistTimestamp">The first timestamp in list.</param>
        /// <param name="maxlistTimestamp">The last timestamp in list.</param>
        private void SeekFilePoints(double initialTimestamp, double finalTimestamp, double minlistTimestamp, double maxlistTimestamp)
        {
            // Only acts when currentSlot is a real slot. For times past the last point, FindSlot
            // returns Count - 1, which is the end marker.
            if (this.currentSlot < this.fileSearchTree.Count - 1)
            {
                // Both bounds at zero is how LoadPoints signals an empty window. A loaded window
                // whose first and last points both sit at time zero takes the same path.
                if (GeneralConstants.AreAlmostEqual(minlistTimestamp, 0) && GeneralConstants.AreAlmostEqual(maxlistTimestamp, 0))
                {
                    this.LoadAllSlots();
                    return;
                }

                // The forward and reverse branches can both run in one call when the range extends
                // past both ends of the window. A range lying wholly outside jumps; an overlapping
                // range steps slot by slot.
                if (finalTimestamp > maxlistTimestamp)
                {
                    if (initialTimestamp > maxlistTimestamp)
                    {
                        this.SeekFileForwardJump(initialTimestamp);
                    }
                    else
                    {
                        this.SeekFileForwardLinear(finalTimestamp);
                    }
                }

                if (initialTimestamp < minlistTimestamp)
                {
                    if (finalTimestamp < minlistTimestamp)
                    {
                        this.SeekFileReverseJump(initialTimestamp);
                    }
                    else
                    {
                        this.SeekFileReverseLinear(initialTimestamp);
                    }
                }
            }
        }

        /// <summary>
        /// Create a file for data reading from it.
        /// </summary>
        private void CreateFileWriter()
        {
            // The name is generated only once and later calls reuse it. It is a new GUID under the
            // folder from OutputFolder when that returns non-empty text, otherwise under the
            // system temp folder.
            if (string.IsNullOrEmpty(this.FileName))
            {
                // Determines if we have a provider to use when the FileName property is not set or is not valid
                // If we do not then we use the TempPath provided by the operating system.
                string outputFolder = !Equals(this.OutputFolder, null) && !string.IsNullOrEmpty(this.OutputFolder()) ? this.OutputFolder() : Path.GetTempPath();

                // Set the fileName property and we will set a new path to this object to be used when saving
                this.FileName = Path.Combine(outputFolder, Guid.NewGuid().ToString());
            }

            try
            {
                // The file is shared for reading only and will append any points done after this operation
                this.FileWriter = new StreamWriter(new FileStream(this.FileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
            }
            catch (Exception exception)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Could not create file {0} due to error: {1}", this.FileName, exception.Message));
            }

            // When reviewManager create a file the number of points in the file is zero.
            this.numberOfPointsInFile = 0;

            // Initialize the search tree.
            this.fileSearchTree = new List<ICAFilePosition>();
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        private void DeleteFile()
        {
            // Both handles are closed first because an open stream would make File.Delete fail.
            // Delete failures are ignored.
            this.CloseFileReader();
            this.CloseFileWriter();

            // After closing the file (if opened) delete it
            try
            {
                if (!string.IsNullOrEmpty(this.FileName))
                {
                    File.Delete(this.FileName);
                }
            }
            catch (Exception)
            {
                // If the file is already deleted or for some reason is being used don't delete it           
            }
        }

        /// <summary>
        /// Closes Reader file.
        /// </summary>
        private void CloseFileReader()
        {
            try
            {
                if (this.fileReader != null)
                {
                    this.fileReader.Close();
                    this.fileReader.Dispose();
                    this.fileReader = null;
                }
            }
            catch (Exception)
            {
                // If the file is already closeD or for some reason is being used don't close it           
            }
        }

        /// <summary>
        /// Closes Writer file.
        /// </summary>
        private void CloseFileWriter()
        {
            try
            {
                if (this.fileWriter != null)
                {
                    this.fileWriter.Close();
                    this.fileWriter.Dispose();
                    // Clearing the field makes the next read of FileWriter create the file again.
                    this.fileWriter = null;
                }
            }
            catch (Exception)
            {
                // If the file is already closeD or for some reason is being used don't close it;    
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c>
        /// to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DeleteFile();
            }
        }

        /// <summary>
        /// Finds the file slot corresponding to a given timestamp.
        /// </summary>
        /// <param name="timestamp">
        /// The point Timestamp.
        /// </param>
        /// <returns>
        /// The file position found.
        /// </returns>
        private int FindSlot(double timestamp)
        {
            int returnValue = -1;

            // Returns -1 only for an empty tree. A time before the first entry gives 0, and a time
            // after the last entry gives Count - 1, the end marker.
            if (this.fileSearchTree.Count > 0)
            {
                returnValue = 0;

                ICAFilePosition firstFilePosition = this.fileSearchTree.First();
                ICAFilePosition lastFilePosition = this.fileSearchTree.Last();

                if (firstFilePosition.Timestamp <= timestamp && timestamp < lastFilePosition.Timestamp)
                {
                    // The loop does not stop at the first match, so a time on a boundary shared by
                    // two slots picks the later slot. Example: with entry times 0, 10, 20, 25,
                    // time 10 matches slots 0 and 1 and the result is 1.
                    for (int slotCounter = 0; slotCounter < this.fileSearchTree.Count - 1; slotCounter++)
                    {
                        ICAFilePosition currentTimestampInSearchTree = this.fileSearchTree[slotCounter];
                        ICAFilePosition nextTimestampInSearchTree = this.fileSearchTree[slotCounter + 1];

                        if (currentTimestampInSearchTree.Timestamp <= timestamp && timestamp <= nextTimestampInSearchTree.Timestamp)
                        {
                            returnValue = slotCounter;
                        }
                    }
                }
                else if (timestamp > lastFilePosition.Timestamp)
                {
                    returnValue = this.fileSearchTree.Count - 1;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Reads a number of points from a file position and stores them in memory.
        /// </summary>
        private void ReadSlotCurrent()
        {
            try
            {
                BinaryReader fileStream =
                    new BinaryReader(new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                // Reading continues across slot boundaries without seeking again, because each
                // slot ends where the next one begins.
                fileStream.BaseStream.Position = this.fileSearchTree[this.currentSlot].Position;
                var tempList = new List<ICATracePoint>();

                // Don't read points if the slot don't exist
                for (int i = 1; i <= this.slotMultiplier; i++)
                {
                    // Reading stops at the end marker, so near the end of the file fewer than
                    // slotMultiplier slots are loaded. Example: Count 7 (slots 0 to 5),
                    // slotMultiplier 3 and currentSlot 5 read only slot 5.
                    if (i + this.currentSlot > this.fileSearchTree.Count - 1)
                    {
                        break;
                    }

                    while (fileStream.BaseStream.Position < this.fileSearchTree[this.currentSlot + i].Position)
                    {
                        ICATracePoint tracePoint = ReadSample(fileStream);
                        tempList.Add(tracePoint);
                    }
                }

                // tracePoints is replaced only after the whole read has succeeded. On an exception
                // it keeps what it held.
                this.tracePoints.Clear();
                this.tracePoints.AddRange(tempList, ListInputMethod.ListMethod);
                fileStream.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads a number of points from a file position and stores them in the <see cref="tracePointsNext"/> buffer.
        /// </summary>
        private bool ReadSlotNext()
        {
            bool returnValue = true;

            try
            {
                BinaryReader fileStream =
                    new BinaryReader(new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                // The next slot is currentSlot + slotMultiplier, the one right after the window,
                // and it must be a real slot rather than the end marker. Example: Count 7 and
                // slotMultiplier 3 allow currentSlot up to 2, giving next slot 5. When no such
                // slot exists, the buffer is left as it was and its count decides the result.
                if (this.currentSlot < this.fileSearchTree.Count - 1 - this.slotMultiplier)
                {
                    this.tracePointsNext.Clear();
                    int slotIndex = this.currentSlot + this.slotMultiplier;
                    fileStream.BaseStream.Position = this.fileSearchTree[slotIndex].Position;

                    while (fileStream.BaseStream.Position < this.fileSearchTree[slotIndex + 1].Position)
                    {
                        ICATracePoint tracePoint = ReadSample(fileStream);
                        this.tracePointsNext.Add(tracePoint);
                    }
                }

                fileStream.Close();
            }
            catch
            {
                returnValue = false;
                this.tracePointsNext.Clear();
            }

            // The initial value can be true but the points may be drag almost to the end of the graph
            // This causes the returnValue to be a valid point but the tracePointsNext list to be empty
            // Because there are not more points to load and the returnValue = true is useless
            // So we first validate the operation by returning the lists' state after all processing is done.
            return returnValue && this.tracePointsNext.Count > 0;
        }

        /// <summary>
        /// Reads a number of points from a file position and stores them in the <see cref="tracePointsPrevious"/> buffer.
        /// </summary>
        private bool ReadSlotPrevious()
        {
            bool returnValue = true;

            try
            {
                BinaryReader fileStream =
                    new BinaryReader(new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                // The previous slot is currentSlot - 1. At slot 0 the buffer is left as it was and
                // its count decides the result.
                if (this.currentSlot > 0)
                {
                    this.tracePointsPrevious.Clear();
                    fileStream.BaseStream.Position = this.fileSearchTree[this.currentSlot - 1].Position;
                    while (fileStream.BaseStream.Position < this.fileSearchTree[this.currentSlot].Position)
                    {
                        ICATracePoint tracePoint = ReadSample(fileStream);
                        this.tracePointsPrevious.Add(tracePoint);
                    }
                }

                fileStream.Close();
            }
            catch (Exception)
            {
                returnValue = false;
                this.tracePointsPrevious.Clear();
            }

            // The initial value can be true but the points may be drag almost to the end of the graph
            // This causes the returnValue to be a valid point but the tracePointsPrevious list to be empty
            // Because there are not more points to load and the returnValue = true is useless
            // So we first validate the operation by returning the lists' state after all processing is done.
            return returnValue && this.tracePointsPrevious.Count > 0;
        }

        /// <summary>
        /// Recalculates timestamps of first position.
        /// </summary>
        /// <returns>The first position in the List</returns>
        private double RecalcFirstPosition()
        {
            return this.tracePoints.Count != 0 ? this.tracePoints.FirstPoint.Timestamp : 0.0;
        }

        /// <summary>
        /// Recalculates timestamps of last position.
        /// </summary>
        /// <returns>The last position in the List</returns>
        private double RecalcLastPos()
        {
            return this.tracePoints.Count != 0 ? this.tracePoints.LastPoint.Timestamp : 0.0;
        }

        /// <summary>
        /// This method seeks a point forward within the file and sequentially loads the slots
        /// into the <see cref="tracePoints"/> list.
        /// </summary>
        /// <param name="finalTimestamp">The final Timestamp.</param>
        private void SeekFileForwardLinear(double finalTimestamp)
        {
            double lastPos = this.RecalcLastPos();
            // A filled next buffer counts as already loaded; only an empty one triggers a read.
            bool hasNext = this.tracePointsNext.Count != 0 || this.ReadSlotNext();

            // Each pass moves the window forward by one slot. The oldest SlotSize points go to the
            // previous buffer, the next buffer is appended and the following slot is read. It
            // stops once the last loaded time reaches finalTimestamp or no slot follows.
            while (lastPos < finalTimestamp && hasNext)
            {
                this.tracePointsPrevious.Clear();
                this.tracePointsPrevious.AddRange(this.tracePoints.GetRange(0, SlotSize));
                this.tracePoints.RemoveRangeFromStart(SlotSize);
                this.tracePoints.AddRange(this.tracePointsNext, ListInputMethod.QueueMethod);
                this.tracePointsNext.Clear();
                this.currentSlot++;
                hasNext = this.ReadSlotNext();
                lastPos = this.RecalcLastPos();
            }
        }

        /// <summary>
        /// Seeks a point reverse within the file and sequentially loads the slots
        /// into the <see cref="tracePoints"/> list.
        /// </summary>
        /// <param name="timeStamp">
        /// The point Timestamp.
        /// </param>
        private void SeekFileReverseLinear(double timeStamp)
        {
            double firstPos = this.RecalcFirstPosition();
            bool hasPrevious = this.tracePointsPrevious.Count != 0 || this.ReadSlotPrevious();

            // Stops once the first loaded time is at or before timeStamp, or when no slot precedes
            // the window.
            while (firstPos > timeStamp && hasPrevious)
            {
                int sizeToKeep;
                // Keeps the first SlotSize * (slotMultiplier - 1) points and moves the rest to the
                // next buffer. Example: slotMultiplier 3 keeps 2000 points, while slotMultiplier 1
                // keeps none and moves the whole window.
                if (this.tracePoints.Count >= SlotSize * (this.slotMultiplier - 1))
                {
                    sizeToKeep = SlotSize * (this.slotMultiplier - 1);
                }
                else
                {
                    sizeToKeep = this.tracePoints.Count;
                }

                int sizeToRemove = this.tracePoints.Count - sizeToKeep;

                this.tracePointsNext.Clear();
                this.tracePointsNext.AddRange(this.tracePoints.GetRange(sizeToKeep, sizeToRemove));
                this.tracePoints.AddRange(this.tracePointsPrevious, ListInputMethod.ListMethod);
                this.tracePointsPrevious.Clear();
                this.currentSlot--;
                hasPrevious = this.ReadSlotPrevious();
                firstPos = this.RecalcFirstPosition();
            }
        }

        /// <summary>
        /// Calls the forward jump method if the given timestamp is outside the search tree slots.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp to seek the file position.
        /// </param>
        private void SeekFileForwardJump(double timeStamp)
        {
            int filePosition = this.FindSlot(timeStamp);

            if (filePosition != -1)
            {
                // Avoid reading slots that don't contain any points
                int lastBufferPosition = Math.Max(0, this.fileSearchTree.Count - 1 - this.slotMultiplier);

                if (filePosition <= lastBufferPosition)
                {
                    // The window starts one slot before the slot holding the time, clamped at slot
                    // 0.
                    this.currentSlot = Math.Max(0, filePosition - 1);
                }
                else
                {
                    this.currentSlot = lastBufferPosition;
                }

                // Load points
                this.LoadAllSlots();
            }
        }

        /// <summary>
        /// Prints the operation.
        /// </summary>
        [Conditional("Debug")]
        private void PrintDebugInformation()
        {
            int count1 = this.tracePointsPrevious.Count;
            int count2 = this.tracePoints.Count;
            int count3 = this.tracePointsNext.Count;
        }

        /// <summary>
        /// Calls the reverse jumping if the given timestamp is outside the search tree slots.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp to search.
        /// </param>
        private void SeekFileReverseJump(double timeStamp)
        {
            int filePosition = this.FindSlot(timeStamp);

            if (filePosition != -1)
            {
                // Avoid reading slots that don't contain any points
                if (filePosition >= 1)
                {
                    // The window starts one slot before the slot holding the time, clamped at slot
                    // 0.
                    this.currentSlot = filePosition - 1;
                }
                else
                {
                    this.currentSlot = 0;
                }

                // Load Points
                this.LoadAllSlots();
            }
        }

        /// <summary>
        /// Reads a number of points from a file position and stores them in corresponding buffers.
        /// </summary>
        private void LoadAllSlots()
        {
            // All three buffers are cleared first because the linear seeks treat any non-empty
            // buffer as already loaded, so stale points would be shifted into the window.
            this.tracePoints.Clear();
            this.tracePointsPrevious.Clear();
            this.tracePointsNext.Clear();

            this.ReadSlotCurrent();

            this.ReadSlotNext();

            this.ReadSlotPrevious();
        }

        #endregion
    }
}
