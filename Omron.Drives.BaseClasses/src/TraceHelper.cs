/*
 * Static queries over trace data. One maps a parameter's current value to the caption of its
 * matching option. The others report whether the current capture, or the first stored capture,
 * holds any trace items. For a null argument, each returns an empty string or false.
 */
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    public class TraceHelper
    {
        #region Methods

        public static string GetSelectedOption(ICAParameter parameter)
        {
            string selected = string.Empty;

            if (parameter != null)
            {
                // The short description is kept when the parameter has no options or none of them
                // matches.
                selected = parameter.ShortDescription;
                if (parameter.Options.Count > 0)
                {
                    foreach (ICAOption option in parameter.Options)
                    {
                        // Each option value is cast to double and compared with a tolerance. The
                        // first match wins.
                        if (GeneralConstants.AreAlmostEqual((double)option.Value, parameter.CurrentValue))
                        {
                            selected = option.Caption;
                            break;
                        }
                    }
                }
            }
            return selected;
        }

        public static bool HasCurrentData(ICADataTraceManager traceManager)
        {
            bool result = false;
            if (traceManager != null)
            {
                result = traceManager.CurrentTraceCapture.Traces.Any(tracePlot 
                    => tracePlot.NumberOfTraceItems > 0);
            }
            return result;
        }

        public static bool HasCurrentDigitalData(ICADataTraceManager traceManager)
        {
            bool result = false;
            if (traceManager != null)
            {
                // Only digital traces count, so non-digital traces with items leave the result
                // false.
                result = traceManager.CurrentTraceCapture.Traces.Any(tracePlot 
                    => tracePlot.IsDigital && tracePlot.NumberOfTraceItems > 0);
            }
            return result;
        }

        public static bool HasHistoryData(ICADataTraceManager traceManager)
        {
            bool result = false;
            // Only the first stored capture is checked. The Count guard keeps index 0 from being
            // read on an empty collection.
            if (traceManager != null && traceManager.TraceCaptureCollection.Count > 0)
            {
                result = traceManager.TraceCaptureCollection[0].Traces.Any(tracePlot 
                    => tracePlot.NumberOfTraceItems > 0);
            }
            return result;
        }

        #endregion
    }
}
