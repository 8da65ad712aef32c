/*
 * Hooks a trace control view to the device's data-trace manager, or closes its embedded control
 * when the context lacks a device or manager.
 */
using System;
using Omron.Common.DataModel;
using Omron.Controls.DataTrace;

namespace Omron.Drives.Views.DataTrace
{
    public class DataTraceView : CXTraceCtrlView, IView, IDisposable
    {
        public override string Id { get { return "Omron.Drives.Views.DataTrace.DataTraceView"; } }
        public override string Caption { get {; return "DataTraceView"; } }

        public override void Initialize(IContext ctx) 
        {
            if (ctx == null || ctx.Device == null || ctx.Device.DataTraceManager == null)
            {
                dtControl.Close();
                return;
            }
            // Both are set before base initialization runs, so it sees them.
            Context = ctx;
            DataTraceManager = Context.Device.DataTraceManager;

            base.Initialize(ctx);
        }
    }
}
