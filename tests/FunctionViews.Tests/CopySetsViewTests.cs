using System;
using System.ComponentModel;
using System.Reflection;
using Omron.Common.DataModel;
using Omron.Drives.Views.CopySets;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Job 4: copy parameter sets (053 on 009).</summary>
	public class CopySetsViewTests
	{
		[Fact]
		public void OfflineCopyWritesSetAIntoSetBOfTheDocument()
		{
			// The catalog has no drive of the SX series, the only one with copy sets: the MX2 is taken as one.
			ICADevice sx = Drives.Create(Drives.JobDatabase, Drives.Mx2, 0);
			ICADeviceFamily family = sx.Connection.Firmware.Model.Family;
			family.GetType().GetField("seriesName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(family, "SX");
			using (var view = new CopySetsView())
			{
				view.Initialize(new TestContext(sx));
				view.Open();
			}

			sx.Parameters["A020-A"].CurrentValue = 123;
			ICACopySetsManager manager = CopySetsFactory.Create(sx);
			manager.Initialize();
			Assert.Equal(new[] { "A to B", "A to C", "A to D", "B to A" }, manager.CopyOptions);

			Assert.True(manager.DoCopyParameters(0, null, new BackgroundWorker { WorkerReportsProgress = true }));
			Assert.Equal(123, sx.Parameters["A020-B"].CurrentValue);
		}

		[Fact]
		public void ADriveWithoutCopySetsIsRefused()
		{
			ICADevice g5 = Drives.Create(Drives.Database, Drives.G5, 0);
			using (var view = new CopySetsView())
			{
				Assert.Throws<NotSupportedException>(() => view.Initialize(new TestContext(g5)));
			}
		}
	}
}
