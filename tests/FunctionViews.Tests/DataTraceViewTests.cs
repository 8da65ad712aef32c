using Omron.Drives.Framework;
using Omron.Drives.Views;
using Omron.Drives.Views.DataTrace;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Job 5: the trace views open in the main window on the drive whose trace manager they serve (055 on 011).</summary>
	public class DataTraceViewTests
	{
		[Fact]
		public void TraceViewsOpenOnTheirManagers()
		{
			using (MainForm g5 = Shell.Open(Shell.G5, 9600))
			using (MainForm mx2 = Shell.Open(Shell.Mx2, 9600))
			{
				g5.ActionManager.Execute(g5.ActionManager.Actions[ActionConstants.FunctionDataTrace]);
				Assert.IsType<DataTraceView>(g5.ActiveView);
				g5.ActionManager.Execute(g5.ActionManager.Actions[ActionConstants.FunctionFFT]);
				Assert.IsType<FFTView>(g5.ActiveView);
				mx2.OpenView(new RealTimeTraceView());
				foreach (MainForm form in new[] { g5, mx2 })
				{
					Assert.True(form.ActionManager.Actions["File.Print"].Enabled);
					Assert.True(form.CloseView(form.ActiveView));
				}
			}
		}
	}
}
