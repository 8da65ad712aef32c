/*
 * A captured trace: a settable description, the parameters traced, and a List of plots.
 */
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    public interface ICATraceCapture
    {
        string Description { get; set; }
        ICollection<ICAParameter> Parameters { get; }
        List< ICATracePlot > Traces { get; }
    }
}
