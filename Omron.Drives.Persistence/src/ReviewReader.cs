using System;
using System.Linq;
using System.Xml;
using System.Diagnostics;
using Omron.Common.DataModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Omron.Drives.Persistence
{
    /// <summary>
    /// Handles reading reviews from an XML reader
    /// </summary>
    public class ReviewReader : BaseReader, ICAReader
    {
        #region Constant and Statics

        /// <summary>
        /// Regular expression for new line conversion
        /// </summary>
        private const string NewLineConversionRule = @"\r\n|\n\r|\n|\r";

        /// <summary>
        /// Standard style for new line
        /// </summary>
        private const string NormalizedNewLine = "\r\n";

        /// <summary>
        /// First CX-Drive version which stored history traces history data into the second trace capture and not in the first.
        /// That's why we introduced the hack to read and look the tracepoints in the first trace capture even if there are no
        /// </summary>
        private const double DoubleFirstHistoryFileVersion = 3d;
        #endregion

        #region Initialization and Tear Down

        /// <summary>
        /// Initializes a new instance of the <see cref="ReviewReader"/> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public ReviewReader(XmlReader reader)
            : base(reader)
        {
            if (reader == null)
            {
                throw new CAException("Argument cannot be null", new ArgumentNullException("reader"));
            }
        }

        #endregion

        #region Ivars and Properties

        /// <summary>
        /// Gets or sets the trace manager.
        /// </summary>
        /// <value>The trace manager.</value>
        private ICADataTraceManager TraceManager { get; set; }

        internal string CurrentFileVersion
        {
            set
            {
                double.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out currentFileVersion);
            }
        }

        private double currentFileVersion;

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Reads the device.
        /// </summary>
        /// <param name="device">The device to which the reviews data has to be read.</param>
        public void ReadDevice(ICADevice device)
        {
            // If device is empty then return
            if (device == null || !IsStartElement(XmlConstants.ReviewNodeName))
            {
                return;
            }

            // Read the type of graph
            var type = GetAttribute(XmlConstants.TypeAttribute);

            // Search for empty label
            if (!string.IsNullOrEmpty(type))
            {
                try
                {
                    // Extract the TraceFunctionType enum from the string type read from the file
                    var traceType = (TraceFunctionType)Enum.Parse(typeof(TraceFunctionType), type, true);
                    if ((traceType & TraceFunctionType.Vector) != 0)
                    {
                        ReadReview(device.FFTManager);
                    }
                    else if ((traceType & TraceFunctionType.Trace) != 0)
                    {
                        ReadReview(device.DataTraceManager);
                    }
                    else if ((traceType & TraceFunctionType.RT) != 0)
                    {
                        ReadReview(device.RealTimeTraceManager);
                    }
                }
                catch (ArgumentException)
                {
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Read the trace point for the parameter corresponding to the parameter index in the trace capture.
        /// </summary>
        /// <param name="parameterIndex">Index of the parameter.</param>
        /// <param name="capture">The trace capture.</param>
        /// <returns>Returns the ICATracePlot of the corresponding parameter from the trace capture</returns>
        private static ICATracePlot GetParameterTracePlotInfoFromTraceCapture(string parameterIndex, ICATraceCapture capture)
        {
            ICATracePlot traceInfo = null;
            if (capture != null)
            {
                foreach (var listTrace in capture.Traces)
                {
                    if (listTrace.MonitoredParameter.Index == parameterIndex)
                    {
                        traceInfo = listTrace;
                        break;
                    }
                }
            }

            return traceInfo;
        }

        /// <summary>
        /// Read the trace info from corresponding to the parameter index and the history index
        /// </summary>
        /// <param name="historyIndex">Index of the history.</param>
        /// <param name="parameterIndex">Index of the parameter.</param>
        /// <returns>Returns the tarace info corresponding to the parameter index and history index</returns>
        private ICATracePlot GetTraceInfo(int historyIndex, string parameterIndex)
        {
            ICATracePlot traceInfo = null;

            // If history index is zero then it is bound with trace info in current trace capture
            if (historyIndex == 0)
            {
                // Find trace info corresponding to the parameter in the current trace capture
                var traceCapture = TraceManager.CurrentTraceCapture;
                traceInfo = GetParameterTracePlotInfoFromTraceCapture(parameterIndex, traceCapture);

                /* The hackish way to write traces in the older saved file version, might not be used in the newly saved file version
                 * Traces from the Current trace capture is saved into the second trace capture and not in the first. This is done to take care of 
                 * protocol order in which traces are captured. A capture will encapsulate all values from a trace that were read in a single 
                 * protocol cycle, and then the next capture will start. In fact the two history captures(first corresponding to empty initial trace data)
                 * and the current trace capture(which contains the latest trace data) is created before each trace starts running. 
                 * So the second trace capture contains the tracepoints, and the current trace capture contains the latest trace. 
                 * After clicking on stop, current trace capture moves into the first place in the history list. 
                 * When saving the current trace capture, the first history is skipped/forgotten, and the data from the second history capture 
                 * is saved under the current trace capture. This was not a problem for the saved file version < 3 when we saved the traces as it 
                 * was fetching the traces from the second history capture while saving.
                 * */
                if (traceInfo == null && TraceManager.TraceCaptureCollection.Count > 0 && currentFileVersion < DoubleFirstHistoryFileVersion)
                {
                    var traceData = TraceManager.TraceCaptureCollection[0];
                    traceInfo = GetParameterTracePlotInfoFromTraceCapture(parameterIndex, traceData);
                }
            }
            else
            {
                // This else block covers the case if we are having to load existing saved history
                ICATraceCapture traceData = null;

                // Get the corresponding history trace capture
                if (historyIndex - 1 < TraceManager.TraceCaptureCollection.Count)
                {
                    traceData = TraceManager.TraceCaptureCollection[historyIndex - 1];
                }

                // Find the trace info inside this trace capture
                traceInfo = GetParameterTracePlotInfoFromTraceCapture(parameterIndex, traceData);
            }

            return traceInfo;
        }

        /// <summary>
        /// Reads the list of element
        /// </summary>
        /// <param name="listName">Name of the list.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="function">The function pointer for reading the element.</param>
        private void ReadElementList(string listName, string elementName, Action function)
        {
            // Check if this is the begining of element
            if (IsStartElement(listName) && !IsEmptyElement)
            {
                var finished = false;
                while (!finished && Read())
                {
                    if (NodeType == XmlNodeType.Element && Name == elementName)
                    {
                        function();
                    }

                    // Check if this is the end of element
                    finished = (NodeType == XmlNodeType.EndElement && Name == listName);
                }
            }
        }       

        /// <summary>
        /// Function that reads a history in review file
        /// </summary>
        private void ReadHistory()
        {
            // Check if this is the begining of element
            if (IsStartElement(XmlConstants.HistoryNodeName) && !IsEmptyElement)
            {
                // By default history index is 0
                var historyIndex = 0;

                // Get the history index from the review file
                var historyIndexString = GetAttribute(XmlConstants.TraceHistoryIdAttribute);
                if (!string.IsNullOrEmpty(historyIndexString))
                {
                    // Conver the history index from string to int
                    int.TryParse(historyIndexString, out historyIndex);
                }

                // Get the specific trace capture from the Trace Manager which corresponds to the history from the review file
                ICATraceCapture currentTraceCapture = null;

                // If the history index is zero then it corresponds to the current trace capture
                if (historyIndex == 0)
                {
                    currentTraceCapture = TraceManager.CurrentTraceCapture;
                }
                else if (historyIndex - 1 < TraceManager.TraceCaptureCollection.Count)
                {
                    // Trace capture corresponding to the history index from review file
                    currentTraceCapture = TraceManager.TraceCaptureCollection[historyIndex - 1];
                }

                var finished = false;
                while (!finished && Read())
                {
                    if (NodeType == XmlNodeType.Element && currentTraceCapture != null)
                    {
                        // If the node contains the review description, read the description and set it into trace capture
                        if (Name == XmlConstants.HistoryDescription)
                        {
                            ReadDescription(currentTraceCapture);
                        }

                        // If the node contain the parameter value, read the parameter and set it under the current trace capture
                        if (Name == XmlConstants.ParameterNodeName)
                        {
                            ReadParameter(currentTraceCapture);
                        }

                        // If the node contain the trace element, read the tracepoint and set it under the current trace capture                      
                        if (Name == XmlConstants.TraceNodeName)
                        {
                            ReadTrace(currentTraceCapture);
                        }
                    }

                    // Check if this is the end of element
                    finished = (NodeType == XmlNodeType.EndElement && Name == XmlConstants.HistoryNodeName);
                }
            }
        }

        /// <summary>
        /// Read the description from review file, and set it into the trace capture
        /// </summary>
        /// <param name="capture">Current trace data</param>
        private void ReadDescription(ICATraceCapture capture)
        {
            if (IsStartElement(XmlConstants.HistoryDescription))
            {
                var description = ReadString();
                description = Regex.Replace(description, NewLineConversionRule, NormalizedNewLine);
                capture.Description = description;
            }
        }

        /// <summary>
        /// Read the parameter from review file and set the value inside corresponding parameter in the trace capture
        /// </summary>
        /// <param name="capture">Trace Capture</param>
        private void ReadParameter(ICATraceCapture capture)
        {
            if (IsStartElement(XmlConstants.ParameterNodeName))
            {
                var idx = GetAttribute(XmlConstants.IndexAttribute);

                // Read the parameter value from review file
                var valueStr = GetAttribute(XmlConstants.ValueAttribute);
                if (!string.IsNullOrEmpty(valueStr))
                {
                    valueStr = valueStr.Replace(',', '.');

                    // Read the corresponding parameter from the trace capture and set its value
                    foreach (var parameter in capture.Parameters)
                    {
                        if (parameter.Index == idx)
                        {
                            // By default keep the default value
                            double val = parameter.CurrentValue;

                            bool isHex = parameter.Unit == "16 進" || parameter.Unit == "16진수" || parameter.Unit == "16進位" || parameter.Unit == "16进制";
                            bool isHexEn = parameter.Unit == "Hex";

                            // Some compatibility solutions implemented
                            if (parameter.IsUserOnly || isHexEn || PatchHelper.BackwardsCompatibilityForAsianHexValues(currentFileVersion, isHex))
                            {
                                // Parse it according to the string any number and Convert it into number with invariant culture
                                long hexValue;
                                if (long.TryParse(valueStr, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hexValue))
                                {
                                    val = hexValue;
                                }
                            }
                            else
                            {
                                // Parse it according to the string any number and Convert it into number with invariant culture
                                double.TryParse(valueStr, NumberStyles.Number, CultureInfo.InvariantCulture, out val);
                            }

                            parameter.CurrentValue = val;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the review.
        /// </summary>
        /// <param name="dataTraceManager">The data Trace Manager</param>
        private void ReadReview(ICADataTraceManager dataTraceManager)
        {
            if (dataTraceManager != null)
            {
                // Set the trace Manager
                TraceManager = dataTraceManager;
                var finished = false;
                while (!finished && Read())
                {
                    //// trace info collection
                    //// trace point collection
                    //// traces style
                    //// history collection

                    if (NodeType == XmlNodeType.Element)
                    { 
                        switch (Name)
                        {
                            // Trace data element to trace style item
                            case XmlConstants.TraceInfoCollectionNodeName:
                                ReadElementList(XmlConstants.TraceInfoCollectionNodeName, XmlConstants.TraceInfoNodeName, ReadTraceStyleItem);
                                break;

                                // Trace element
                            case XmlConstants.TracePointCollectionNodeName:
                                ReadElementList(XmlConstants.TracePointCollectionNodeName, XmlConstants.TraceNodeName, ReadTrace);
                                break;

                                // Pass the trace style item
                            case XmlConstants.TracesStyleNodeName:
                                ReadElementList(XmlConstants.TracesStyleNodeName, XmlConstants.TraceStyleCollectionNodeName, ReadTraceStyle);
                                break;

                                // Pass the history collection
                            case XmlConstants.HistoryCollectionNodeName:
                                ReadElementList(XmlConstants.HistoryCollectionNodeName, XmlConstants.HistoryNodeName, ReadHistory);
                                break;
                        }
                    }

                    // Check if this is the end of element
                    finished = (NodeType == XmlNodeType.EndElement && Name == XmlConstants.ReviewNodeName);
                }
            }
            else
            {
                this.ReadReviewEmptyNode();
            }
        }

        /// <summary>
        /// Read review if no changes done from default.
        /// In this case no detailed informations in review file for current dataTraceManager.
        /// </summary>
        private void ReadReviewEmptyNode()
        {
            // Check if this is the begining of element
            if (IsStartElement(XmlConstants.ReviewNodeName))
            {
                var finished = false;
                while (!finished && Read())
                {
                    // Check if this is the end of element
                    finished = (NodeType == XmlNodeType.EndElement && Name == XmlConstants.ReviewNodeName);
                }
            }
        }

        /// <summary>
        /// Reads the active trace
        /// </summary>
        private void ReadTrace()
        {
            ReadTrace(TraceManager.CurrentTraceCapture);
        }

        /// <summary>
        /// Function that reads one trace from review file
        /// </summary>
        /// <param name="capture">Current trace data</param>
        private void ReadTrace(ICATraceCapture capture)
        {
            if (!IsStartElement(XmlConstants.TraceNodeName))
            {
                return;
            }

            // Identify any existing trace info form data capture
            var parameterIndex = GetAttribute(XmlConstants.TraceInfoParameterIndexAttribute);
            var trace = capture.Traces.FirstOrDefault(listTrace => listTrace.MonitoredParameter.Index == parameterIndex);

            // The hackish way to write traces in the older saved file version, might not be used in the newly saved file version
            // Traces from the Current trace capture is saved into the second trace capture and not in the first. This is done to take care of 
            // protocol order in which traces are captured. A capture will encapsulate all values from a trace that were read in a single 
            // protocol cycle, and then the next capture will start. In fact the two history captures(first corresponding to empty initial trace data)
            // and the current trace capture(which contains the latest trace data) is created before each trace starts running. 
            // So the second trace capture contains the tracepoints, and the current trace capture contains the latest trace. 
            // After clicking on stop, current trace capture moves into the first place in the history list. 
            // When saving the current trace capture, the first history is skipped/forgotten, and the data from the second history capture 
            // is saved under the current trace capture. This was not a problem for the saved file version < 3 when we saved the traces as it 
            // was fetching the traces from the second history capture while saving.
            if (trace == null && capture == TraceManager.CurrentTraceCapture && TraceManager.TraceCaptureCollection != null
                && TraceManager.TraceCaptureCollection.Count > 0 && currentFileVersion < DoubleFirstHistoryFileVersion)
            {
                trace = TraceManager.TraceCaptureCollection[0].Traces.FirstOrDefault(listTrace => listTrace.MonitoredParameter.Index == parameterIndex);
            }

            if (trace == null)
            {
                return;
            }

            // If the review xml reader can read the value chunk, then call Read() to read the x,y pair, 
            // and call ReadValueChunk() to read the chunk of data.Then it will parse the char buffer.
            // Otherwise it will just call ReadString() to read the pair, and then parse the string.
            if (CanReadValueChunk && !IsEmptyElement)
            {
                char[] buffer = new char[1000];
                try
                {
                    // Read the first pair(this is required to initalize the review xml reader)
                    Read();

                    // Read the first chunk
                    int count = ReadValueChunk(buffer, 0, 1000);

                    // Get the actual chunk (with the exact length)
                    string reviewTestDataPoints = new string(buffer, 0, count);

                    while (count > 0 && reviewTestDataPoints.Contains(";"))
                    {
                        // The buffer contains a pair in every entry
                        string[] pointString = reviewTestDataPoints.Split(';');

                        // Reset the buffer
                        reviewTestDataPoints = string.Empty;

                        foreach (string tracePoint in pointString)
                        {
                            if (!string.IsNullOrEmpty(tracePoint))
                            {
                                string trimmedTracePoint = tracePoint;

                                if (trimmedTracePoint.Contains("[") && trimmedTracePoint.Contains("]"))
                                {
                                    ProcessTraceElement(trace, trimmedTracePoint);
                                }
                                else
                                {
                                    // If it does not contain the pair, then this is a tail from next chunck
                                    reviewTestDataPoints += trimmedTracePoint;
                                }
                            }
                        }

                        // Read the next chunk
                        count = ReadValueChunk(buffer, 0, 1000);

                        // Combine the tail and new chunk
                        reviewTestDataPoints += new string(buffer, 0, count);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
            else
            {
                var testData = ReadString();

                if (string.IsNullOrEmpty(testData))
                {
                    return;
                }

                var points = testData.Split(';');
                foreach (var point in points)
                {
                    if (!string.IsNullOrEmpty(point))
                    {
                        string trimmedPoint = point;
                        if (trimmedPoint.Contains("[") && trimmedPoint.Contains("]"))
                        {
                            ProcessTraceElement(trace, trimmedPoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes the element. 
        /// </summary>
        /// <param name="trace">The Trace Plot.</param>
        /// <param name="element">The element.</param>
        private void ProcessTraceElement(ICATracePlot trace, string element)
        {
            if (trace != null && !string.IsNullOrEmpty(element))
            {
                element = element.Replace(',', '.');

                element = element.Trim(' ', '\r', '\n', '[', ']');
                var pair = element.Split(':');
                if (pair.Length >= 2)
                {
                    double x;
                    double y;

                    if (double.TryParse(pair[0], NumberStyles.Number, CultureInfo.InvariantCulture, out x) &&
                        double.TryParse(pair[1], NumberStyles.Number, CultureInfo.InvariantCulture, out y))
                    {
                        trace.AddPoint(x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Read the profile for the trace
        /// </summary>
        /// <param name="traceInfo">The trace info.</param>
        /// <param name="reader">The reader.</param>
        private void ReadTraceProperties(ICATracePlot traceInfo, XmlReader reader)
        {
            var xmlReader = reader ?? this;
            if (traceInfo != null)
            {
                string stringValue;

                // Set the signal value
                double acutalValue;
                stringValue = xmlReader.GetAttribute(XmlConstants.ParameterValueAttribute);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Read the parameter value from review file
                    stringValue = stringValue.Replace(',', '.');

                    // Parse it according to the string any number and Convert it into number with invariant culture
                    if (double.TryParse(stringValue, NumberStyles.Number, CultureInfo.InvariantCulture, out acutalValue))
                    {
                        traceInfo.SignalValue = acutalValue;
                    }
                }

                // Read trace color
                int decimalValue;
                stringValue = xmlReader.GetAttribute(XmlConstants.ColorAttribute);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Convert the stringvalue to decimal value & change it to color
                    if (int.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out decimalValue))
                    {
                        traceInfo.Style.LineColor = System.Drawing.Color.FromArgb(decimalValue);
                    }
                }

                // Read trace line style
                stringValue = xmlReader.GetAttribute(XmlConstants.LineStyleAttribute);                
                if (!string.IsNullOrEmpty(stringValue))
                {
                    int intValue;

                    // Read trace line style. First try to parse it as a number, which is the case for older saved review files
                    if (int.TryParse(stringValue, out intValue))
                    {
                        if (Enum.IsDefined(typeof(LineStyleOption), intValue))
                        {
                            traceInfo.Style.LineStyle = (LineStyleOption)intValue;
                        }
                    }

                    // Then try to parse it as a string value, which is the case for newer saved review files
                    else
                    {
                        // Read all enum values from trace line style
                        var lisLineStyle = new System.Collections.Generic.List<string>(Enum.GetNames(typeof(LineStyleOption)));

                        // Read the string from the review file and map it to the real token value
                        if (lisLineStyle.Contains(stringValue))
                        {
                            var linestle = (LineStyleOption)Enum.Parse(typeof(LineStyleOption), stringValue, true);
                            traceInfo.Style.LineStyle = linestle;
                        }
                    }
                }

                // Read trace line width
                stringValue = xmlReader.GetAttribute(XmlConstants.LineWidthAttribute);               
                if (!string.IsNullOrEmpty(stringValue))
                {
                    int intValue;

                    // Convert the string to number
                    if (int.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue))
                    {
                        traceInfo.Style.LineWidth = intValue;
                    }
                }

                // Read trace point style
                stringValue = xmlReader.GetAttribute(XmlConstants.PointStyleAttribute);                
                if (!string.IsNullOrEmpty(stringValue))
                {
                    int intValue;

                    // Read trace line style. First try to parse it as a number, which is the case for older saved review files
                    if (int.TryParse(stringValue, out intValue))
                    {
                        if (Enum.IsDefined(typeof(PointStyleOption), intValue))
                        {
                            traceInfo.Style.PointStyle = (PointStyleOption)intValue;
                        }
                    }

                    // Then try to parse it as a string value, which is the case for newer saved review files
                    else
                    {
                        var pointStyle = new System.Collections.Generic.List<string>(Enum.GetNames(typeof(PointStyleOption)));

                        if (pointStyle.Contains(stringValue))
                        {
                            var pstyle = (PointStyleOption)Enum.Parse(typeof(PointStyleOption), stringValue, true);
                            traceInfo.Style.PointStyle = pstyle;
                        }
                    }
                }

                // Read trace IsSelected
                bool isSelected;
                stringValue = xmlReader.GetAttribute(XmlConstants.IsSelectedAttribute);
                if (!string.IsNullOrEmpty(stringValue) && bool.TryParse(stringValue, out isSelected))
                {
                    // Convert the string to bool
                    traceInfo.Style.IsSelected = isSelected;
                }

                // Read trace IsSelectedLeft
                bool isSelectedLeft;
                stringValue = xmlReader.GetAttribute(XmlConstants.IsSelectedLeftAttribute);
                if (!string.IsNullOrEmpty(stringValue) && bool.TryParse(stringValue, out isSelectedLeft))
                {
                    // Convert the string to bool
                    traceInfo.Style.IsSelectedLeft = isSelectedLeft;
                }

                // Read trace IsSelectedRight                
                bool isSelectedRight;
                stringValue = xmlReader.GetAttribute(XmlConstants.IsSelectedRightAttribute);
                if (!string.IsNullOrEmpty(stringValue) && bool.TryParse(stringValue, out isSelectedRight))
                {
                    // Convert the string to bool
                    traceInfo.Style.IsSelectedRight = isSelectedRight;
                }

                // Read Offset Minimum
                long longValue;
                stringValue = xmlReader.GetAttribute(XmlConstants.OffsetMinimumAttribute);
                if (!string.IsNullOrEmpty(stringValue) && long.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out longValue))
                {
                    traceInfo.Style.OffsetMinimum = longValue;
                }

                // Read Offset Maximum 
                stringValue = xmlReader.GetAttribute(XmlConstants.OffsetMaximumAttribute);
                if (!string.IsNullOrEmpty(stringValue) && long.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out longValue))
                {
                    traceInfo.Style.OffsetMaximum = longValue;
                }

                // Read Offset Default              
                stringValue = xmlReader.GetAttribute(XmlConstants.OffsetDefaultAttribute);
                if (!string.IsNullOrEmpty(stringValue) && long.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out longValue))
                {
                    traceInfo.Style.OffsetDefault = longValue;
                }

                // Read Offset
                stringValue = xmlReader.GetAttribute(XmlConstants.OffsetAttribute);
                if (!string.IsNullOrEmpty(stringValue) && long.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out longValue))
                {                    
                    traceInfo.Style.Offset = longValue;
                }

                // Read Scale Minimum
                double doubleValue;
                stringValue = xmlReader.GetAttribute(XmlConstants.ScaleMinimumAttribute);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Read the parameter value from review file
                    stringValue = stringValue.Replace(',', '.');
                    if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
                    {
                        traceInfo.Style.ScaleMinimum = doubleValue;
                    }
                }

                // Read Scale Maximum
                stringValue = xmlReader.GetAttribute(XmlConstants.ScaleMaximumAttribute);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Read the parameter value from review file
                    stringValue = stringValue.Replace(',', '.');
                    if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
                    {
                        traceInfo.Style.ScaleMaximum = doubleValue;
                    }
                }

                // Read Scale Default
                stringValue = xmlReader.GetAttribute(XmlConstants.ScaleDefaultAttribute);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Read the parameter value from review file
                    stringValue = stringValue.Replace(',', '.');
                    if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
                    {
                        traceInfo.Style.ScaleDefault = doubleValue;
                    }
                }

                // Read Scale
                stringValue = xmlReader.GetAttribute(XmlConstants.ScaleAttribute);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Read the parameter value from review file
                    stringValue = stringValue.Replace(',', '.');
                    if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
                    {
                        traceInfo.Style.Scale = doubleValue;
                    }
                }
            }
        }

        /// <summary>
        /// Read the trace Style, which is Trace style info, and trace style item
        /// </summary>
        private void ReadTraceStyle()
        {
            // Check if this is the begining of trace style collection element
            if (IsStartElement(XmlConstants.TraceStyleCollectionNodeName) && !IsEmptyElement)
            {
                // By default history index is 0
                var historyIndex = 0;

                // Get the history index from the review file
                var historyIndexString = GetAttribute(XmlConstants.TraceHistoryIdAttribute);
                if (!string.IsNullOrEmpty(historyIndexString))
                {
                    // Conver the history index from string to int
                    int.TryParse(historyIndexString, out historyIndex);
                }

                var finished = false;
                while (!finished && Read())
                {
                    // Check if this is the begining of trace style item node
                    if (NodeType == XmlNodeType.Element && Name == XmlConstants.TraceStyleItemNodeName)
                    {
                        ReadTraceStyleItem(historyIndex, this);
                    }

                    // Check if this is the end of trace style collection node
                    finished = (NodeType == XmlNodeType.EndElement && Name == XmlConstants.TraceStyleCollectionNodeName);
                }
            }
        }

        /// <summary>
        /// Read the trace style info
        /// </summary>
        private void ReadTraceStyleItem()
        {
            // Check if this is the begining of trace style item node
            if (IsStartElement(XmlConstants.TraceInfoNodeName))
            {
                // Read the parameter index
                var parameterIndex = GetAttribute(XmlConstants.ParameterIndexNodeName);

                // Get the trace info corresponding to the parameter index
                var tracePlot = this.GetTraceInfo(0, parameterIndex);
                ReadTraceProperties(tracePlot, this);
            }
        }

        /// <summary>
        /// Read the trace info of specific history
        /// </summary>
        /// <param name="historyIndex">Index of the history.</param>
        /// <param name="reader">The reader.</param>
        private void ReadTraceStyleItem(int historyIndex, XmlReader reader)
        {
            // Check if this is the begining of trace style item node
            var xmlReader = reader ?? this;
            if (xmlReader.IsStartElement(XmlConstants.TraceStyleItemNodeName))
            {
                // Read the parameter index
                var parameterIndex = xmlReader.GetAttribute(XmlConstants.ParameterIndexNodeName);

                // Get the trace info corresponding to the parameter index
                var tracePlot = this.GetTraceInfo(historyIndex, parameterIndex);
                ReadTraceProperties(tracePlot, xmlReader);
            }
        }       

        #endregion

        #endregion        
    }
}
