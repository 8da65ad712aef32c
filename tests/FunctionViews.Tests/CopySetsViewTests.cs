/*
 * Checks the copy-sets view in the main window on two catalog drives. The SX lists it in the View
 * menu, and its manager copies set A into set B of the device document: option 0 moves 123 from
 * A020-A to A020-B. The G5 lists no such view, and opening one throws NotSupportedException.
 */
using System;
using System.ComponentModel;
using Omron.Common.DataModel;
using Omron.Drives.Framework;
using Omron.Drives.Views.CopySets;
using Xunit;

namespace FunctionViews.Tests
{
	/// <summary>Job 4: copy parameter sets (053 on 009), offered by the main window for the catalog's SX drive.</summary>
	public class CopySetsViewTests
	{
		[Fact]
		public void OfflineCopyWritesSetAIntoSetBOfTheDocument()
		{
			using (MainForm form = Shell.Open(Shell.Sx, 9600))
			{
				Assert.Contains("Copy Parameter Sets", Shell.ViewMenu(form));
				form.OpenView(new CopySetsView());

				form.Device.Parameters["A020-A"].CurrentValue = 123;
				ICACopySetsManager manager = CopySetsFactory.Create(form.Device);
				manager.Initialize();
				// Index 0 of CopyOptions is "A to B", which is the option DoCopyParameters is
				// given below.
				Assert.Equal(new[] { "A to B", "A to C", "A to D", "B to A" }, manager.CopyOptions);

				Assert.True(manager.DoCopyParameters(0, form.Monitor, new BackgroundWorker { WorkerReportsProgress = true }));
				Assert.Equal(123, form.Device.Parameters["A020-B"].CurrentValue);
			}
		}

		[Fact]
		public void ADriveWithoutCopySetsIsRefused()
		{
			using (MainForm form = Shell.Open(Shell.G5, 9600))
			{
				Assert.DoesNotContain("Copy Parameter Sets", Shell.ViewMenu(form));
				Assert.Throws<NotSupportedException>(() => form.OpenView(new CopySetsView()));
			}
		}
	}
}
