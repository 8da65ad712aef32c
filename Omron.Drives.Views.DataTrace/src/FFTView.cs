/*
 * Works like the data-trace view, but feeds the trace control from the device's FFT manager, held
 * in the same DataTraceManager property.
 */
using System;
using Omron.Controls.DataTrace;
using Omron.Common.DataModel;

namespace Omron.Drives.Views.DataTrace
{
    public class FFTView : CXTraceCtrlView, IView, IDisposable
    {
        public override string Id { get { return "Omron.Drives.Views.DataTrace.FFTView"; } }
        public override string Caption { get { ; return "FFTView"; } }

        public override void Initialize(IContext ctx) 
        {
            // A null context, device or FFT manager closes the control and skips base
            // initialization.
            if (ctx == null || ctx.Device == null || ctx.Device.FFTManager == null)
            {
                dtControl.Close();
                return;
            }
            Context = ctx;
            DataTraceManager = Context.Device.FFTManager;

            base.Initialize(ctx);
        }

    }
}
