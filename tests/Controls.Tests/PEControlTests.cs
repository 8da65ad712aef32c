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
    /// The parameter grid loading a drive's parameters and editing a value through the grid.
    /// The drive's own parameter class (part 041) does not build yet, so the parameters are the
    /// smallest honest implementation of the data model's interfaces.
    /// </summary>
    public class PEControlTests
    {
        private sealed class Address : ICAAddress
        {
            public bool IsDigital { get { return false; } }
            public string HexAddress { get; set; }
            public string DeviceAddress { get; set; }
            public string MaskAddress { get { return string.Empty; } }
        }

        private sealed class Option : ICAOption
        {
            public int Value { get; set; }
            public string Caption { get; set; }
        }

        private sealed class Parameter : ICAParameter
        {
            public Parameter(string index, double value, double min, double max)
            {
                Index = index;
                CurrentValue = DefaultValue = value;
                DriveValue = double.NaN;
                Minimum = min;
                Maximum = max;
                Address = new Address { HexAddress = "2000", DeviceAddress = "2000" };
                ShortDescription = index + " description";
                Unit = "r/min";
                Options = new List<ICAOption>();
            }

            public ICADevice Device { get { return null; } }
            public ParameterType Type { get { return ParameterType.Numeric; } }
            public string Index { get; private set; }
            public ICAAddress Address { get; private set; }
            public double DefaultValue { get; private set; }
            public double CurrentValue { get; set; }
            public double DriveValue { get; set; }
            public double Minimum { get; private set; }
            public double Maximum { get; private set; }
            public int Precision { get { return 0; } }
            public bool IsHidden { get { return false; } }
            public bool IsVisible { get { return true; } }
            public bool IsEditable { get { return true; } }
            public bool IsDownloadable { get { return true; } }
            public bool IsUploadable { get { return true; } }
            public bool IsValid { get { return CurrentValue >= Minimum && CurrentValue <= Maximum; } }
            public bool IsUserOnly { get { return false; } }
            public bool NeedsRestart { get { return false; } }
            public ICACategory Category { get { return null; } }
            public ICAGraph Graph { get { return null; } }
            public string MoreInfo { get { return null; } }
            public string ShortDescription { get; private set; }
            public string LongDescription { get { return ShortDescription; } }
            public ICollection<ICAOption> Options { get; private set; }
            public string Unit { get; set; }
            public ICollection<string> Roles { get { return new List<string>(); } }
        }

        private readonly Parameter speed = new Parameter("Pn100", 40, 0, 500);
        private readonly Parameter mode = new Parameter("Pn001", 0, 0, 2);
        private readonly Parameter limit = new Parameter("Pn200", 100, 0, 300);
        private readonly List<ICAParameter> changed = new List<ICAParameter>();

        private PEControl Load(Form form)
        {
            mode.Options.Add(new Option { Value = 0, Caption = "Position" });
            mode.Options.Add(new Option { Value = 1, Caption = "Speed" });
            mode.Options.Add(new Option { Value = 2, Caption = "Torque" });
            mode.Unit = string.Empty;

            PEControl editor = new PEControl { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            editor.ParameterChanged += (s, e) => changed.Add(e.Parameter);
            editor.LoadParameter(new ICAParameter[] { speed, mode, limit });
            return editor;
        }

        private static DataGridView Grid(Control control)
        {
            return control as DataGridView ?? control.Controls.Cast<Control>().Select(Grid).FirstOrDefault(g => g != null);
        }

        /// <summary>Types a value into a row's value cell as the user does, and leaves the cell.</summary>
        private static void Edit(DataGridView grid, int row, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells["CurrentValue"];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void EditedValueReachesTheParameter()
        {
            using (Form form = new Form())
            {
                PEControl editor = Load(form);
                DataGridView grid = Grid(editor);

                Assert.Equal(3, editor.ParameterCount);
                Assert.Equal(new[] { "Pn100", "Pn001", "Pn200" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Index"].Value));
                Assert.Equal("40 ", grid.Rows[0].Cells["CurrentValue"].Value);

                Edit(grid, 0, "250");

                Assert.Equal(250, speed.CurrentValue);
                Assert.Equal(new ICAParameter[] { speed }, changed);
                Assert.Equal("250 ", grid.Rows[0].Cells["CurrentValue"].Value);
            }
        }

        [Fact]
        public void OptionChosenByItsTextSetsTheOptionValue()
        {
            using (Form form = new Form())
            {
                DataGridView grid = Grid(Load(form));

                Assert.Equal("0: Position", grid.Rows[1].Cells["CurrentValue"].Value);
                Edit(grid, 1, "2: Torque");

                Assert.Equal(2, mode.CurrentValue);
                Assert.Equal("2: Torque", grid.Rows[1].Cells["CurrentValue"].Value);
            }
        }

        [Fact]
        public void ValueOutOfRangeIsRefusedUnlessAllowed()
        {
            using (Form form = new Form())
            {
                PEControl editor = Load(form);
                DataGridView grid = Grid(editor);

                Edit(grid, 2, "900");
                grid.CancelEdit();
                grid.EndEdit();
                Assert.Equal(100, limit.CurrentValue);
                Assert.Empty(changed);

                editor.AllowOutOfRange = true;
                Edit(grid, 2, "900");
                Assert.Equal(900, limit.CurrentValue);
            }
        }
    }
}
