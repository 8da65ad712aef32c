using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Omron.Common.DataModel;
using Omron.Controls.Flowchart;
using Omron.Drives.Framework;
using Omron.Drives.Views;
using Omron.Drives.Windows.PositioningParameterWindow;
using Omron.Drives.Windows.ToolboxWindow;
using Xunit;

namespace Views.Tests
{
	/// <summary>
	/// The toolbox and positioning parameter windows of the main window on the catalog's MX2 over USB, whose function
	/// manager the device factory gives it.
	/// </summary>
	public class FunctionBlockWindowTests
	{
		/// <summary>A program view as the windows read it: the parameter listener.</summary>
		private sealed class ProgramView : UserControl, IView, IParameterListener
		{
			public readonly List<ICAParameter> Changed = new List<ICAParameter>();
			public string Id { get { return "Program"; } }
			public string Caption { get { return Id; } }
			public void Initialize(IContext context) { }
			public void Open() { }
			public bool Close() { return true; }
			public void OnParameterChanged(ICollection<ICAParameter> parameters) { Changed.AddRange(parameters); }
		}

		private static void Main()
		{
		}

		private static MainForm OpenMX2()
		{
			// The function manager reads the entry assembly's name; the test domain has none until an assembly runs in it.
			if (Assembly.GetEntryAssembly() == null)
			{
				System.AppDomain.CurrentDomain.ExecuteAssembly(typeof(FunctionBlockWindowTests).Assembly.Location);
			}

			MainForm form = new MainForm(new ShellSettings { CatalogDatabase = Shell.Database, DriveAddress = "127.0.0.1", DrivePort = 9600 });
			form.Show();
			form.NewDrive(form.Catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), "MX2");
			form.Device.Messages = new ScriptedMessages();
			return form;
		}

		private static void Click(VGridControl grid, int row)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grid.ClientSize.Width - 5, row * 20 + 5, 0) });
		}

		[Fact]
		public void ToolboxShowsTheDrivesSupportedFunctionsForTheActiveView()
		{
			using (MainForm form = OpenMX2())
			{
				ToolboxWindow window = (ToolboxWindow)form.ShowWindow(new ToolboxWindow());
				form.OpenView(new ProgramView());
				Assert.True(window.WindowVisible);

				FlowchartToolbox toolbox = Shell.Find<FlowchartToolbox>(window, t => true);
				string[] categories = form.Device.FunctionManager.SupportedFunctions.Select(f => f.Category).Distinct().ToArray();
				string[] tabs = Enumerable.Range(0, toolbox.TabCount).Select(i => toolbox[i].Caption).ToArray();
				Assert.NotEmpty(tabs);
				Assert.Subset(new HashSet<string>(categories), new HashSet<string>(tabs));
				Assert.True(tabs.Sum(t => toolbox.GetTab(t).ItemCount) > 0);
			}
		}

		[Fact]
		public void ToolboxLoadsTheBlocksAgainWhenTheDriveIsBackAfterAViewWithoutIt()
		{
			using (MainForm form = OpenMX2())
			{
				ToolboxWindow window = (ToolboxWindow)form.ShowWindow(new ToolboxWindow());
				FlowchartToolbox toolbox = Shell.Find<FlowchartToolbox>(window, t => true);
				Assert.NotEqual(0, toolbox.TabCount);

				// A host tells the window its active view has no device, then activates a view of the same drive.
				window.OnActiveViewChanged(null, false);
				Assert.Equal(0, toolbox.TabCount);
				form.OpenView(new ProgramView());
				Assert.NotEqual(0, toolbox.TabCount);
			}
		}

		[Fact]
		public void PositioningWindowListsTheFbvarParametersAndPassesAnEditOn()
		{
			using (MainForm form = OpenMX2())
			{
				PositioningParameterWindow window = (PositioningParameterWindow)form.ShowWindow(new PositioningParameterWindow());
				ProgramView view = new ProgramView();
				form.OpenView(view);

				VGridControl grid = Shell.Find<VGridControl>(window, g => true);
				IList<ICAParameter> variables = form.Device.ParameterManager.FindParametersByRole("FBVAR");
				Assert.Equal(40, variables.Count);
				ICAParameter[] shown = grid.Rows.Cast<BaseRow>().SelectMany(r => r.ChildRows.Cast<BaseRow>()).Select(r => (ICAParameter)r.Tag).ToArray();
				Assert.Equal(variables.OrderBy(p => p.Index), shown.OrderBy(p => p.Index));

				ICAParameter parameter = shown[0];
				Click(grid, 1);
				grid.ActiveEditor.Text = "5";
				Click(grid, 2);

				Assert.Equal(5, parameter.CurrentValue);
				// The active view hears of the edit from the window and from the drive's parameter event the main window forwards.
				Assert.Equal(new[] { parameter, parameter }, view.Changed);
			}
		}

		[Fact]
		public void PositioningWindowFollowsANewDrive()
		{
			using (MainForm form = OpenMX2())
			{
				PositioningParameterWindow window = (PositioningParameterWindow)form.ShowWindow(new PositioningParameterWindow());
				VGridControl grid = Shell.Find<VGridControl>(window, g => true);
				Assert.NotEmpty(grid.Rows);

				// The G5 has no program variables: the window lists none once it is the drive.
				form.NewDrive(form.Catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI), "G5");
				Assert.Empty(form.Device.ParameterManager.FindParametersByRole("FBVAR"));
				Assert.Empty(grid.Rows);
			}
		}
	}
}
