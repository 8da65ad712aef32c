/*
 * Exercise the parameter grid against parameters created from the catalog. Load hosts the editor
 * in a shown form, records each ParameterChanged parameter into changed, and loads the device's
 * parameters. Grid digs the DataGridView out of the control tree, Row finds a row by its Index
 * cell, and Edit types into a CurrentValue cell and commits it. The tests then check the device's
 * parameter values, the cell texts and the changed list. xUnit builds a new class instance for
 * each test, so each test gets its own device and list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Controls.PE4NET;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The parameter grid loading the parameters of the catalog's G5 servo, as the parameter editor view loads them,
	/// and editing a value through the grid into the drive document.
	/// </summary>
	public class PEControlTests
	{
		/// <summary>
		/// Created per test instance, so a value edited in one test never carries into another.
		/// </summary>
		private readonly ICADevice g5 = CatalogDrives.Create(CatalogDrives.G5, 4096, 0);
		/// <summary>
		/// Filled only from the editor's ParameterChanged event; tests compare it with the
		/// parameters an edit should change, or expect it empty when the edit is refused.
		/// </summary>
		private readonly List<ICAParameter> changed = new List<ICAParameter>();

		private PEControl Load(Form form)
		{
			PEControl editor = new PEControl { Dock = DockStyle.Fill };
			form.Controls.Add(editor);
			form.Show();
			// The handler is attached before LoadParameter, so any change raised by the load
			// itself would also land in changed.
			editor.ParameterChanged += (s, e) => changed.Add(e.Parameter);
			editor.LoadParameter(g5.Parameters.Values);
			return editor;
		}

		private static DataGridView Grid(Control control)
		{
			// Depth-first search: returns the control itself when it is a grid, otherwise the
			// first non-null result from its children in order, or null when no grid exists
			// anywhere below.
			return control as DataGridView ?? control.Controls.Cast<Control>().Select(Grid).FirstOrDefault(g => g != null);
		}

		private static DataGridViewRow Row(DataGridView grid, string index)
		{
			// Single throws when no row, or more than one row, has that Index text, so a missing
			// or duplicated parameter fails the test here.
			return grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Index"].Value == index);
		}

		/// <summary>Types a value into a parameter's value cell as the user does, and leaves the cell.</summary>
		private static void Edit(DataGridView grid, string index, string text)
		{
			// BeginEdit works on the current cell, so the target cell is made current first; the
			// true argument selects the existing text.
			grid.CurrentCell = Row(grid, index).Cells["CurrentValue"];
			Assert.True(grid.BeginEdit(true));
			grid.EditingControl.Text = text;
			// EndEdit commits the typed text through the grid's validation and parsing; the tests
			// look for the outcome on the drive parameter and on the row.
			grid.EndEdit();
		}

		[Fact]
		public void EditedValueReachesTheDriveParameter()
		{
			using (Form form = new Form())
			{
				PEControl editor = Load(form);
				DataGridView grid = Grid(editor);
				ICAParameter inertia = g5.Parameters["Pn004"];
				// Checks the starting value, so the later 1234 shows that the edit took effect
				// rather than a preset value.
				Assert.Equal(250, inertia.CurrentValue);
				Assert.Contains("Pn004", grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Index"].Value));

				Edit(grid, "Pn004", "1234");

				Assert.Equal(1234, inertia.CurrentValue);
				Assert.Equal(new[] { inertia }, changed);
				// Only the start is compared, so the cell may show more text after the number.
				Assert.StartsWith("1234", (string)Row(grid, "Pn004").Cells["CurrentValue"].Value);
			}
		}

		[Fact]
		public void OptionChosenByItsTextSetsTheOptionValue()
		{
			using (Form form = new Form())
			{
				DataGridView grid = Grid(Load(form));

				// Option cells show the number, a colon and the text; choosing '2: Torque control'
				// stores 2 in CurrentValue.
				Assert.Equal("0: Position control", Row(grid, "Pn001").Cells["CurrentValue"].Value);
				Edit(grid, "Pn001", "2: Torque control");

				Assert.Equal(2, g5.Parameters["Pn001"].CurrentValue);
				Assert.Equal("2: Torque control", Row(grid, "Pn001").Cells["CurrentValue"].Value);
			}
		}

		[Fact]
		public void ValueOutOfRangeIsRefusedWithItsReasonInTheRowHeader()
		{
			using (Form form = new Form())
			{
				DataGridView grid = Grid(Load(form));

				Edit(grid, "Pn008", "20000000");
				Assert.True(grid.RowHeadersVisible);
				// The row error is the index, the rejected text, then the limits 0 and 1048576 in
				// parentheses, with the spacing exactly as written here.
				Assert.Equal("Pn008: 20000000 (0  to 1048576 )", Row(grid, "Pn008").ErrorText);
				// Cancelling and moving to another row clears the error, leaves the value at 1 and
				// raises no ParameterChanged.
				grid.CancelEdit();
				grid.CurrentCell = Row(grid, "Pn004").Cells["CurrentValue"];

				Assert.Equal(string.Empty, Row(grid, "Pn008").ErrorText);
				Assert.Equal(1, g5.Parameters["Pn008"].CurrentValue);
				Assert.Empty(changed);
			}
		}

		[Fact]
		public void OptionNeverReadFromTheDriveShowsNoValue()
		{
			using (Form form = new Form())
			{
				DataGridView grid = Grid(Load(form));

				// A DriveValue of NaN means the value was never read from the drive, and the grid
				// shows it as three dashes.
				Assert.True(double.IsNaN(g5.Parameters["Pn000"].DriveValue));
				Assert.Equal("---", Row(grid, "Pn000").Cells["DriveValue"].Value);
			}
		}
	}
}
