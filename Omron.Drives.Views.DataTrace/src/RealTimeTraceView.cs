/*
 * Connects a trace control view to the device's real-time trace manager, storing it as
 * DataTraceManager before base initialization.
 */
using System;
using Omron.Controls.DataTrace;
using Omron.Common.DataModel;

namespace Omron.Drives.Views.DataTrace
{
    public class RealTimeTraceView : CXTraceCtrlView, IView, IDisposable
    {
        public override string Id { get { return "Omron.Drives.Views.DataTrace.RealTimeTraceView"; } }
        public override string Caption { get { ; return "RealTimeTraceView"; } }

        public override void Initialize(IContext ctx) 
        {
            // Without a context, device or real-time manager, the control closes, Context stays
            // unassigned and base initialization never runs.
            if (ctx == null || ctx.Device == null || ctx.Device.RealTimeTraceManager == null)
            {
                dtControl.Close();
                return;
            }
            Context = ctx;
            DataTraceManager = Context.Device.RealTimeTraceManager;

            base.Initialize(ctx);
        }
    }
}
