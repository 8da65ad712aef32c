/*
 * Serializes a device's trace data as XML, writing one Review element per trace manager. Each
 * Review holds a style section with every plot's display settings, then a history section with
 * device information, parameters and sampled points. The manager being written sits in a field
 * that every helper reads, so the helpers only work inside WriteReview. The current capture is
 * written under history id 0 and each stored capture under ids 1 to n. For data trace and FFT
 * types, device and parameter elements go straight into this writer; for any other type they are
 * built in a side writer over a string buffer and embedded as CDATA.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Drawing;
using Omron.Common.DataModel;
using Omron.Drives;
using System.IO;

namespace Omron.Drives.Persistence
{
    public class ReviewWriter : BaseWriter, ICAWriter
    {
        /// <summary>
        /// Each trace point becomes "[timestamp:value];", and the pieces are concatenated as the
        /// text of one Trace element.
        /// </summary>
        const string PointFormat = "[{0}:{1}];";
        //---------------------------------------------------------
        public ReviewWriter(XmlWriter writer)
            : base(writer)
        {
            // A null writer raises CAException wrapping ArgumentNullException.
            if (writer == null)
                throw new CAException("Argument cannot be null",
                    new ArgumentNullException("writer"));

            // All three trace kinds are written by default; clearing a flag skips that manager's
            // Review element.
            WriteDataTrace = true;
            WriteFFT = true;
            WriteRTT = true;
        }
        //---------------------------------------------------------
        public bool WriteDataTrace { get; set; }
        public bool WriteFFT { get; set; }
        public bool WriteRTT { get; set; }

        //---------------------------------------------------------
        #region "Methods"

        ICADataTraceManager traceManager;

        /// <summary>
        /// Resets the shared manager, then writes Review elements in the fixed order data trace,
        /// FFT, real-time trace. A null device, or a null manager, writes nothing for that part.
        /// </summary>
        public virtual void WriteDevice(ICADevice dev)
        {            
            traceManager = null;            
            if (dev != null)
            {
                if (WriteDataTrace)
                    WriteReview(dev.DataTraceManager);
                if (WriteFFT)
                    WriteReview(dev.FFTManager);
                if (WriteRTT)
                    WriteReview(dev.RealTimeTraceManager);
            }
        }

		private void WriteDescription(ICATraceCapture capture)
		{
			base.WriteStartElement("Description");
			WriteString(capture.Description);
			base.WriteEndElement();
		}
		
        private void WriteDeviceInformation()
        {
            // Data trace and FFT types write Device inline. Any other type starts a new buffer and
            // side writer, which WriteParameterCollection later fills, closes and embeds, so for
            // each history this must run before that call.
            if ((traceManager.TraceType & TraceFunctionType.DataTrace) != 0 || (traceManager.TraceType & TraceFunctionType.FFT) != 0)
            {
                WriteDeviceInformation(this);
            }
            else
            {
                // A fresh buffer per history keeps one history's device text out of the next one's
                // CDATA.
                cDataString = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.ConformanceLevel = ConformanceLevel.Auto;
                cDataWriter = XmlWriter.Create(cDataString, settings);
                WriteDeviceInformation(cDataWriter);
            }
        }

        private void WriteHistoryCollection()
        {
            WriteStartElement("HistoryCollection");
			
			// The id-0 history for the current capture comes first; stored captures follow,
			// numbered from 1.
			WriteHistoryElement();

            for (int i = 0; i < traceManager.TraceCaptureCollection.Count; i++)
            {
                WriteHistoryElement(traceManager.TraceCaptureCollection[i], i + 1);
            }            
            
			WriteEndElement();
            Flush();
        }
		
		/// <summary>
		/// Unlike the numbered histories, this one has no Description and wraps its points in
		/// TracePointCollection. That collection also holds the traces of the first stored capture,
		/// so those points appear both here and under history 1.
		/// </summary>
		private void WriteHistoryElement()
        {
			WriteStartElement("History");
			WriteAttributeString("TraceHistoryId", "0");
				WriteDeviceInformation();
				WriteParameterCollection(traceManager.CurrentTraceCapture);
					WriteStartElement("TracePointCollection");
						WriteTraces(traceManager.CurrentTraceCapture);
						if (traceManager.TraceCaptureCollection != null && traceManager.TraceCaptureCollection.Count > 0)
						{
							WriteTraces(traceManager.TraceCaptureCollection[0]);
						}
					WriteEndElement();
			Flush();
			WriteEndElement();
        }

        /// <summary>
        /// A numbered history writes its description, device info and parameters, then puts Trace
        /// elements directly in History with no TracePointCollection wrapper.
        /// </summary>
        private void WriteHistoryElement(ICATraceCapture capture, int historyIndex)
        {
            WriteStartElement("History");
            WriteAttributeString("TraceHistoryId", historyIndex.ToString());
				WriteDescription(capture);
				WriteDeviceInformation();
                WriteParameterCollection(capture);
                    WriteTraces(capture);
            WriteEndElement();
        }

        private void WriteParameter(ICAParameter par, XmlWriter writer)
        {
            writer.WriteStartElement("Parameter");
            writer.WriteAttributeString("Index", par.Index);

            // Hex units, in the listed localized spellings, and user-only parameters are truncated
            // to int and written as uppercase hex with no prefix: 255.0 gives "FF", 10.9 gives
            // "A", -1 gives "FFFFFFFF".
            if (par.Unit == "Hex" || par.Unit == "16 進" || par.Unit == "16진수" || par.Unit == "16進位" || par.Unit == "16进制" || par.IsUserOnly)
            {
                int val = (int)par.CurrentValue;
                writer.WriteAttributeString("Value", val.ToString("X"));                
            }
            else
            {
                // Invariant culture keeps the decimal separator a dot, so 1.5 is written as "1.5"
                // on any locale.
                writer.WriteAttributeString("Value", par.CurrentValue.ToString(CultureInfo.InvariantCulture));
            }

            writer.WriteEndElement();
        }

        private void WriteParameterCollection(ICATraceCapture capture)
        {
            if ((traceManager.TraceType & TraceFunctionType.DataTrace) != 0 || (traceManager.TraceType & TraceFunctionType.FFT) != 0)
            {
                WriteParameterCollection(capture, this);
            }
            else
            {
                // The side writer is closed so its text is complete before the buffer is copied
                // into CDATA; the next WriteDeviceInformation call makes a new one.
                WriteParameterCollection(capture, cDataWriter);
                cDataWriter.Close();
                WriteCDataDeviceInfo();
            }
        }

        private void WriteReview(ICADataTraceManager dataTraceManager)
        {
            if (dataTraceManager != null)
            {
                // Sets the shared manager that every helper below reads; it stays set after this
                // Review until WriteDevice resets it.
                traceManager = dataTraceManager;

                WriteStartElement("Review");
                // Type holds the enum name of the manager's trace type.
                WriteAttributeString("Type", traceManager.TraceType.ToString());

                WriteStyleConfiguration();
                WriteHistoryCollection();

                WriteEndElement();
                Flush();                
            }
        }

        private void WriteStyleConfiguration()
        {
            WriteStartElement("StyleConfiguration");
            
            WriteTracesStyle();
            
            WriteEndElement();
            Flush();
        }

        private void WriteTrace(ICATracePlot trace)
        {
            // A null plot writes no Trace element at all.
            if (trace == null) return;

            WriteStartElement("Trace");
            WriteAttributeString("TraceInfoParameterIndex", trace.MonitoredParameter.Index);

            foreach (ICATracePoint point in trace)
            {
                if (point != null)
                {
                    // For example, timestamp 0.5 and value 12 give "[0.5:12];". Null points are
                    // skipped without leaving a gap marker.
                    string val = string.Format(PointFormat, point.Timestamp.ToString(CultureInfo.InvariantCulture), point.Value.ToString(CultureInfo.InvariantCulture));
                    WriteString(val);
                }
            }
           
            WriteEndElement();
        }

        private void WriteTraceStyle(ICATracePlot traceInfo)
        {
            if (traceInfo == null) return;

            WriteStartElement("TraceStyleItem");
            WriteAttributeString("ParameterIndex", traceInfo.MonitoredParameter.Index);
            WriteAttributeString("ParameterValue", traceInfo.SignalValue.ToString(CultureInfo.InvariantCulture));
            
            // Color is omitted when unset; otherwise it is the signed 32-bit ARGB value in
            // decimal, so opaque red gives -65536.
            if (traceInfo.Style.LineColor != Color.Empty)
            {
                WriteAttributeString("Color", traceInfo.Style.LineColor.ToArgb().ToString(CultureInfo.InvariantCulture));
            }
            
            // Enum styles are stored as their integer values, and the booleans below as "True" or
            // "False".
            WriteAttributeString("LineStyle", Convert.ToInt32(traceInfo.Style.LineStyle).ToString());
            WriteAttributeString("LineWidth", traceInfo.Style.LineWidth.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("PointStyle", Convert.ToInt32(traceInfo.Style.PointStyle).ToString());
            WriteAttributeString("IsSelected", traceInfo.Style.IsSelected.ToString());
            WriteAttributeString("IsSelectedLeft", traceInfo.Style.IsSelectedLeft.ToString());
            WriteAttributeString("IsSelectedRight", traceInfo.Style.IsSelectedRight.ToString());
            WriteAttributeString("OffsetMinimum", traceInfo.Style.OffsetMinimum.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("OffsetMaximum", traceInfo.Style.OffsetMaximum.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("OffsetDefault", traceInfo.Style.OffsetDefault.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("Offset", traceInfo.Style.Offset.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("ScaleMinimum", traceInfo.Style.ScaleMinimum.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("ScaleMaximum", traceInfo.Style.ScaleMaximum.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("ScaleDefault", traceInfo.Style.ScaleDefault.ToString(CultureInfo.InvariantCulture));
            WriteAttributeString("Scale", traceInfo.Style.Scale.ToString(CultureInfo.InvariantCulture));
            
            WriteEndElement();
        }	

        /// <summary>
        /// The id-0 style collection mirrors history 0: the current capture's plots followed by the
        /// first stored capture's plots.
        /// </summary>
        private void WriteTraceStyleCollection()
        {
            WriteStartElement("TraceStyleCollection");
            WriteAttributeString("TraceHistoryId", "0");
            foreach (ICATracePlot trace in traceManager.CurrentTraceCapture.Traces)
            {
                WriteTraceStyle(trace);
            }
            if (traceManager.TraceCaptureCollection != null && traceManager.TraceCaptureCollection.Count > 0)
            {
                foreach (ICATracePlot trace in traceManager.TraceCaptureCollection[0].Traces)
                {
                    WriteTraceStyle(trace);
                }
            }

            WriteEndElement();
        }

        private void WriteTraces(ICATraceCapture capture)
        {
            foreach (ICATracePlot trace in capture.Traces)
            {
                WriteTrace(trace);
            }
        }
		
        private void WriteTracesStyle()
        {
            WriteStartElement("TracesStyle");   
            
            WriteTraceStyleCollection();            
                         
            // One numbered collection per stored capture, matching the ids of the numbered
            // histories.
            for (int i = 0; i < traceManager.TraceCaptureCollection.Count; i++)
            {
                ICATraceCapture capture = traceManager.TraceCaptureCollection[i];
                WriteTraceStyleCollection(capture, i + 1);
            }

            WriteEndElement();
            Flush();
        }

        private void WriteTraceStyleCollection(ICATraceCapture capture, int historyIndex)
        {
            WriteStartElement("TraceStyleCollection");
            WriteAttributeString("TraceHistoryId", historyIndex.ToString());
            foreach (ICATracePlot trace in capture.Traces)
            {
                WriteTraceStyle(trace);
            }

            WriteEndElement();
        }

        /// <summary>
        /// Family and ModelName are written only when the device has a connection with firmware;
        /// otherwise Device is an empty element.
        /// </summary>
        private void WriteDeviceInformation(XmlWriter writer)
        {
            writer.WriteStartElement("Device");

            if (traceManager.Device.Connection != null && traceManager.Device.Connection.Firmware != null)
            {
				writer.WriteAttributeString("Family", traceManager.Device.Connection.Firmware.Model.Family.Caption);
				writer.WriteAttributeString("ModelName", traceManager.Device.Connection.Firmware.Model.Caption);
			}

            writer.WriteEndElement();
        }

        /// <summary>
        /// Parameters follow the capture's order; the flush pushes them into whichever writer was
        /// passed, the side writer's buffer included.
        /// </summary>
        private void WriteParameterCollection(ICATraceCapture capture, XmlWriter writer)
        {
            writer.WriteStartElement("ParameterCollection");
            foreach (ICAParameter par in capture.Parameters)
            {
                WriteParameter(par, writer);
            }
            writer.WriteEndElement();
            writer.Flush();
        }

        /// <summary>
        /// Embeds the side writer's text, holding the Device and ParameterCollection markup, as one
        /// CDATA block, so readers see it as text rather than as child elements.
        /// </summary>
        void WriteCDataDeviceInfo()
        {
            WriteStartElement("DeviceInfo");
            WriteCData(cDataString.ToString());
            WriteEndElement();
        }       
        #endregion

        /// <summary>
        /// Side writer and its buffer, used only for trace types other than data trace and FFT:
        /// WriteDeviceInformation creates them, and WriteParameterCollection closes and reads them.
        /// </summary>
        XmlWriter cDataWriter;
        StringBuilder cDataString;
    }
}
