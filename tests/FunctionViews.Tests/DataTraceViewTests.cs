using Omron.Common.DataModel;
using Omron.Drives.Views.DataTrace;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Job 5: the trace views open on the drive whose trace manager they serve (055 on 011).</summary>
	public class DataTraceViewTests
	{
		[Fact(Skip = "011 under Mono: UtilityFunctions.PopulateRowButtonColor sets FlatStyle.Popup on a DataGridViewButtonCell, which Mono refuses")]
		public void TraceViewsOpenOnTheirManagers()
		{
			ICADevice g5 = Drives.Create(Drives.Database, Drives.G5, 0);
			ICADevice mx2 = Drives.Create(Drives.Database, Drives.Mx2, 0);
			foreach (var pair in new[] { new { View = (CXTraceCtrlView)new DataTraceView(), Drive = g5 }, new { View = (CXTraceCtrlView)new FFTView(), Drive = g5 }, new { View = (CXTraceCtrlView)new RealTimeTraceView(), Drive = mx2 } })
			{
				var context = new TestContext(pair.Drive);
				pair.View.Initialize(context);
				((Omron.Drives.Views.IView)pair.View).Open();
				Assert.True(context.Actions["File.Print"].Enabled);
				Assert.True(pair.View.Close());
				pair.View.Dispose();
			}
		}
	}
}
