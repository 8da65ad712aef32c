/*
 * Checks two of the main window's tool windows. The output window takes log lines and compiler
 * results: info lines go to its text box as "source - message", while compilation results fill an
 * error grid labelled by block. The properties window follows the active view through its
 * SelectedBlocks property change. It lists the selected block's argument parameters in a vertical
 * grid and passes an edit back to that view as a block change. Local Descriptor and FlowchartView
 * types supply only the members the windows read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Omron.Common.DataModel;
using Omron.Drives.Framework;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.Views;
using Omron.Drives.Windows.OutputWindow;
using Omron.Drives.Windows.PropertiesWindow;
using Xunit;

namespace Views.Tests
{
	/// <summary>
	/// The main window's output window logging what the views and the compiler send it, and its properties window
	/// showing the block the active flowchart view selects.
	/// </summary>
	public class WindowTests
	{
		[Fact]
		public void OutputWindowLogsMessagesAndLabelsCompilationResultsByBlock()
		{
			// The form is not shown and no drive is made, so the logger is checked with no device
			// at all.
			using (MainForm form = new MainForm(new ShellSettings { CatalogDatabase = Shell.Database, DriveAddress = "127.0.0.1", DrivePort = 9600 }))
			{
				OutputWindow output = Shell.Find<OutputWindow>(form, o => true);
				// The main window's logger is the output window itself, so logging through
				// form.Logger writes into the controls found below.
				Assert.Same(output, form.Logger);
				TextBox text = Shell.Find<TextBox>(output, t => true);
				DataGridView errors = Shell.Find<DataGridView>(output, g => true);

				form.Logger.LogInfo("Drive", "Connected");
				form.Logger.LogDebug("Drive", "Frame sent");
				Assert.EndsWith("Drive - Connected" + Environment.NewLine, text.Text);
				// Debug lines are not written to the text box, while info lines are.
				Assert.DoesNotContain("Frame sent", text.Text);

				// A block made without a descriptor still gives its number and name to the error
				// label below: 12 and "Init" give "Program Editor Block 12 (Init)".
				ICAAtomicBlock block = new AtomicBlock("Init", null, 12);
				output.LogCompilationResult(new CompilationResult(SeverityType.Error, block, "Unknown label", null));
				output.LogCompilationResult(new CompilationResult(SeverityType.Warning, null, "Unused variable", null));

				Assert.Equal(2, errors.Rows.Count);
				Assert.Contains(errors.Rows[0].Cells.Cast<DataGridViewCell>(), c => "Program Editor Block 12 (Init)".Equals(c.Value));
				// A result with no block is labelled "Program Editor" alone.
				Assert.Contains(errors.Rows[1].Cells.Cast<DataGridViewCell>(), c => "Program Editor".Equals(c.Value));
				Assert.Contains("Program Editor - Unknown label", text.Text);

				output.ClearCompilationResults();
				Assert.Equal(0, errors.Rows.Count);
				// Clearing empties only the error grid. The text log keeps the line written for
				// the error.
				Assert.Contains("Unknown label", text.Text);
			}
		}

		/// <summary>
		/// A fixed block descriptor: ShortDescription, Token and OperatorDisplay all return Name,
		/// "MOVE", and Arguments returns a new empty list on each call.
		/// </summary>
		private sealed class Descriptor : ICABlockDescriptor
		{
			public string Index { get { return "1"; } }
			public string SeriesName { get { return "MX2"; } }
			public string Category { get { return "Motion"; } }
			public string ShortDescription { get { return Name; } }
			public string Token { get { return Name; } }
			public string LongDescription { get { return "Moves to a position."; } }
			public string OperatorDisplay { get { return Name; } }
			public string HelpIndex { get { return null; } }
			public string Snippet { get { return null; } }
			public string Autocomplete { get { return null; } }
			public IndentationType Indentation { get { return default(IndentationType); } }
			public ReadOnlyCollection<byte> LargeIcon { get { return null; } }
			public ReadOnlyCollection<byte> SmallIcon { get { return null; } }
			public string Name { get { return "MOVE"; } }
			public int Length { get { return 1; } }
			public BlockType Type { get { return default(BlockType); } }
			public ICollection<ICABlockArgumentDescriptor> Arguments { get { return new List<ICABlockArgumentDescriptor>(); } }
		}

		/// <summary>A flowchart view as the properties window reads it: SelectedBlocks and the block listener.</summary>
		private sealed class FlowchartView : UserControl, IView, INotifyPropertyChanged, IBlockListener
		{
			/// <summary>
			/// Records every block the window reports as changed, in the order it reports them.
			/// </summary>
			public readonly List<ICABlock> Changed = new List<ICABlock>();
			public event PropertyChangedEventHandler PropertyChanged;
			public string Id { get { return "Flowchart"; } }
			public string Caption { get { return Id; } }
			public ICollection<ICAAtomicBlock> SelectedBlocks { get; private set; }
			public void Initialize(IContext context) { }
			public void Open() { }
			public bool Close() { return true; }
			public void OnBlockChanged(ICollection<ICABlock> blocks) { Changed.AddRange(blocks); }

			/// <summary>
			/// Replaces the selection with the one block and raises PropertyChanged for
			/// SelectedBlocks, the property the window reads. The event is raised without a null
			/// check, so Select needs at least one handler attached.
			/// </summary>
			public void Select(ICAAtomicBlock block)
			{
				SelectedBlocks = new List<ICAAtomicBlock> { block };
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedBlocks"));
			}
		}

		/// <summary>
		/// OnMouseDown is protected, so it is called through reflection. The point lies 5 pixels
		/// inside the grid's right edge and assumes rows 20 pixels high: row 1 gives y = 25.
		/// </summary>
		private static void Click(VGridControl grid, int row)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grid.ClientSize.Width - 5, row * 20 + 5, 0) });
		}

		[Fact]
		public void PropertiesWindowShowsTheSelectedBlockAndReportsAnEditedArgument()
		{
			using (MainForm form = Shell.OpenG5(9600, new ScriptedMessages()))
			{
				ICAParameter parameter = form.Device.Parameters["Pn100"];
				AtomicBlock block = new AtomicBlock("Move1", new Descriptor(), 3);
				block.Arguments.Add(new BlockArgument(parameter));

				Shell.Click(form, "View", "Function Block Properties");
				PropertiesWindow window = Shell.Find<PropertiesWindow>(form, w => true);
				FlowchartView view = new FlowchartView();
				form.OpenView(view);
				Assert.True(window.WindowVisible);
				view.Select(block);

				VGridControl grid = Shell.Find<VGridControl>(window, g => true);
				// The block has one argument, so the grid holds one category row with one editor
				// row beneath it.
				EditorRow row = (EditorRow)grid.Rows.Single().ChildRows.Single();
				Assert.Equal(parameter.Category.Caption, grid.Rows[0].Properties.Caption);
				Assert.Equal(parameter.ShortDescription, row.Properties.Caption);
				// Value and unit are joined with a space and trimmed, so a value of 0 with an
				// empty unit shows as "0".
				Assert.Equal((parameter.CurrentValue + " " + parameter.Unit).Trim(), row.Properties.Value);

				// Clicking row 1 opens the argument's editor. Clicking row 0, the category row,
				// leaves it and commits the typed value.
				Click(grid, 1);
				grid.ActiveEditor.Text = "5";
				Click(grid, 0);

				Assert.Equal(5, parameter.CurrentValue);
				// The active view's block listener hears of the edit once, with the block whose
				// argument changed.
				Assert.Equal(new ICABlock[] { block }, view.Changed);
			}
		}

		[Fact]
		public void PropertiesWindowLeavesAViewThatIsNoLongerActive()
		{
			using (MainForm form = Shell.OpenG5(9600, new ScriptedMessages()))
			{
				ICAParameter parameter = form.Device.Parameters["Pn100"];
				AtomicBlock first = new AtomicBlock("Move1", new Descriptor(), 3);
				first.Arguments.Add(new BlockArgument(parameter));
				AtomicBlock second = new AtomicBlock("Move2", new Descriptor(), 4);
				second.Arguments.Add(new BlockArgument(parameter));

				Shell.Click(form, "View", "Function Block Properties");
				PropertiesWindow window = Shell.Find<PropertiesWindow>(form, w => true);
				FlowchartView old = new FlowchartView();
				// An empty handler lets Select on this view raise its event whether or not the
				// window still listens to it.
				old.PropertyChanged += delegate { };
				form.OpenView(old);
				old.Select(first);
				FlowchartView active = new FlowchartView();
				form.OpenView(active);
				active.Select(second);

				// The view left behind changes its selection; the window keeps following the active one.
				old.Select(first);
				VGridControl grid = Shell.Find<VGridControl>(window, g => true);
				Click(grid, 1);
				grid.ActiveEditor.Text = "5";
				Click(grid, 0);

				// The edit goes only to the active view, even though the old view raised a
				// selection change after it.
				Assert.Empty(old.Changed);
				Assert.Equal(new ICABlock[] { second }, active.Changed);
			}
		}
	}
}
