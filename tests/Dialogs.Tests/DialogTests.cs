/*
 * Show each dialog or view without a modal loop in a form and drive it as a user would. The drive
 * selection view works on a catalog opened from Catalog.db beside the test assembly, with the
 * Europe zone chosen and devices loaded before any view is built. Find locates a named child
 * control anywhere below a parent and requires exactly one match. Field reads private fields, such
 * as error providers, through reflection. Results are checked on the views' public properties, the
 * dialogs' DialogResult and the error texts on those fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using Xunit;

namespace Dialogs.Tests
{
	/// <summary>
	/// The dialogs of part 043, each shown without a modal loop in a form of its own.
	/// </summary>
	public class DialogTests
	{
		/// <summary>
		/// Controls.Find with true searches all descendants, and Single throws on zero or several
		/// matches.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void NewDriveDialogWalksTheCatalogToTheG5AndItsConnection()
		{
			// The catalog is opened, given a zone and asked for its devices before a view takes
			// it; the type combo then holds one item per catalog type.
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			using (Form form = new Form())
			{
				DriveSelectionView view = new DriveSelectionView { CatalogManager = catalog };
				// A second view on the same catalog shows that each view gets its own drive name.
				DriveSelectionView second = new DriveSelectionView { CatalogManager = catalog };
				form.Controls.Add(view);
				form.Controls.Add(second);
				form.Show();

				ComboBox types = Find<ComboBox>(view, "m_typeComboBox");
				ComboBox families = Find<ComboBox>(view, "m_familyComboBox");
				ComboBox connections = Find<ComboBox>(view, "m_connectionComboBox");
				Assert.Equal(catalog.Types.Count, types.Items.Count);
				// A model is already chosen as soon as the form is shown, before any selection.
				Assert.NotNull(view.DeviceModel);

				// Choosing the Servo type cascades: a family, model and firmware are picked, the
				// name label is built as model, ' - PRG', firmware, and the connection list is
				// filled.
				types.SelectedItem = types.Items.Cast<ICADeviceType>().Single(t => t.Caption == "Servo");
				Assert.Equal("R88D-KN", ((ICADeviceFamily)families.SelectedItem).Code);
				Assert.Equal("R88D-KN01H-ECT", view.DeviceModel.Caption);
				Assert.Equal("1.0x", view.DeviceFirmware.Caption);
				Assert.Equal("R88D-KN01H-ECT - PRG1.0x", Find<Label>(view, "m_driveNameLbl").Text);
				Assert.Equal(new[] { "EtherCAT", "EtherCAT (absolute encoder)", "EtherCAT over NEX" }, connections.Items.Cast<ICADeviceConnection>().Select(c => c.Caption));

				connections.SelectedIndex = 0;
				// 200 is the Id of the first connection listed for this drive.
				Assert.Equal(200, view.DeviceConnection.Id);
				// Each new drive gets the next number as its name.
				Assert.StartsWith("Drive", view.DeviceName);
				Assert.NotEqual(view.DeviceName, second.DeviceName);
			}
			catalog.Close();
		}

		[Fact]
		public void AnotherDriveTypeDropsTheConnectionChosenForThePreviousOne()
		{
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			using (Form form = new Form())
			{
				DriveSelectionView view = new DriveSelectionView { CatalogManager = catalog };
				form.Controls.Add(view);
				form.Show();

				ComboBox types = Find<ComboBox>(view, "m_typeComboBox");
				types.SelectedItem = types.Items.Cast<ICADeviceType>().Single(t => t.Caption == "Servo");
				Find<ComboBox>(view, "m_connectionComboBox").SelectedIndex = 0;
				Assert.Equal(200, view.DeviceConnection.Id);

				types.SelectedItem = types.Items.Cast<ICADeviceType>().Single(t => t.Caption == "Inverter");
				// Switching to another type clears the connection chosen for the previous one.
				Assert.Null(view.DeviceConnection);
			}
			catalog.Close();
		}

		[Fact]
		public void ExportProgramDialogFlagsEveryBadFieldAndClosesWhenAllPass()
		{
			using (ExportProgramDialog dialog = new ExportProgramDialog())
			{
				dialog.Show();
				Button export = Find<Button>(dialog, "exportButton");
				TextBox roPwd = Find<TextBox>(dialog, "roPwdTextBox");
				TextBox roVerify = Find<TextBox>(dialog, "roVerifyTextBox");
				TextBox rwPwd = Find<TextBox>(dialog, "rwPwdTextBox");
				TextBox rwVerify = Find<TextBox>(dialog, "rwVerifyTextBox");
				// With security on, the password pairs are validated along with the file name.
				Find<CheckBox>(dialog, "securityCheckBox").Checked = true;
				roPwd.Text = "read";
				roVerify.Text = "reed";

				// First click: the missing file name, 'reed' not matching 'read' and the empty
				// read-write password each get an error, and DialogResult stays None, so the
				// dialog stays open.
				export.PerformClick();
				Assert.Equal(DialogResult.None, dialog.DialogResult);
				Assert.NotEmpty(Field<ErrorProvider>(dialog, "fileNameErrorProvider").GetError(Find<TextBox>(dialog, "fileNameTextBox")));
				Assert.NotEmpty(Field<ErrorProvider>(dialog, "roVerifyErrorProvider").GetError(roVerify));
				Assert.NotEmpty(Field<ErrorProvider>(dialog, "rwPwdErrorProvider").GetError(rwPwd));

				Find<TextBox>(dialog, "fileNameTextBox").Text = "program.xml";
				roVerify.Text = "read";
				rwPwd.Text = rwVerify.Text = "write";
				// With every field valid, the click sets DialogResult to OK, and the file name and
				// read-write password are exposed as properties.
				export.PerformClick();
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				Assert.Equal("program.xml", dialog.FileName);
				Assert.Equal("write", dialog.ReadWritePassword);
			}
		}

		[Fact]
		public void PasswordDialogAbortsOnAWrongAccessCode()
		{
			AccessCodePasswordManager manager = new AccessCodePasswordManager();
			manager.SetDevicePassword("1234");
			// Each attempt uses a fresh dialog on the same manager: a code other than the device
			// password aborts, and the matching code gives OK.
			foreach (var attempt in new[] { Tuple.Create("4321", DialogResult.Abort), Tuple.Create("1234", DialogResult.OK) })
			{
				using (ProgramPasswordDialog dialog = new ProgramPasswordDialog())
				{
					dialog.Operation = ProgramPasswordDialogOperation.ConfirmAccessCode;
					dialog.SetPasswordManager(manager);
					dialog.Show();
					Field<TextBox>(dialog, "passwordTextBox").Text = attempt.Item1;
					Field<Button>(dialog, "okButton").PerformClick();
					Assert.Equal(attempt.Item2, dialog.DialogResult);
				}
			}
		}

		[Fact]
		public void PrintPreviewOpensUnderThisFramework()
		{
			// Only checks that the preview dialog can be shown and becomes visible.
			using (CXDrivePrintPreviewDialog dialog = new CXDrivePrintPreviewDialog())
			{
				dialog.Show();
				Assert.True(dialog.Visible);
			}
		}
	}
}
