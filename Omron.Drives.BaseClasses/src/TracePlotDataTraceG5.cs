/*
 * For digital signals, labels come from the parameter's selected option and from the function
 * description instead of the base text; analog plots keep the base values.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
    public class TracePlotDataTraceG5 : TracePlotDataTrace
    {
        public TracePlotDataTraceG5(ICAParameter monitorParameter) : base(monitorParameter)
        { }
        public override string SignalDescription
        {
            get
            {
                string result = base.SignalDescription;
                if (IsDigital)
                {
                    result = FunctionDescription;
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "--";
                    }
                }
                return result;
            }
        }
        public override string SignalName
        {
            get
            {
                string result = base.SignalName;
                if (IsDigital)
                {
                    result = TraceHelper.GetSelectedOption(MonitoredParameter);
                    if (result.Contains(":"))
                    {
                        // Only the text before the first colon is kept, so an option "A:B" yields
                        // "A"; text without a colon is returned whole.
                        result = result.Substring(0, result.IndexOf(":"));
                    }
                }
                return result;
            }
        }
    }
}
