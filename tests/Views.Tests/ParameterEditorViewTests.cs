/*
 * Runs the parameter editor view inside the main window against a local drive server built from
 * the catalog's G5 entry. Each test types into the editor's grid through Edit, drives the window
 * through its menu actions or the view's toolbar buttons, and reads results from the parameters,
 * the scripted messages or the output window's text. Tests that go online create the server first
 * and pass its port to the main window, and they switch offline before both are disposed. Tests
 * that never go online give the fixed port 9600 and open no server.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DriveStandIn;
using Microsoft.Win32;
using Omron.Common.DataModel;
using Omron.Controls;
using Omron.Controls.PE4NET;
using Omron.Drives.Framework;
using Omron.Drives.Persistence;
using Omron.Drives.Views.ParameterEditor;
using Omron.Drives.Windows.OutputWindow;
using Xunit;

namespace Views.Tests
{
	/// <summary>
	/// The parameter editor view on the catalog's G5 servo, in the program's main window: edited in its grid,
	/// transferred to and compared with the drive stand-in through the window's actions, exported and its settings kept.
	/// </summary>
	public class ParameterEditorViewTests
	{
		/// <summary>
		/// Picks the first parameter that can be typed into, sent to and read from the drive, and
		/// is shown without a list of options. Because Maximum is above Minimum, switching between
		/// the two is always a visible change. First throws if the catalog's G5 has no such
		/// parameter.
		/// </summary>
		private static ICAParameter Editable(ICADevice device)
		{
			return device.Parameters.Values.First(p => p.IsEditable && p.IsDownloadable && p.IsUploadable && !p.IsHidden && p.Maximum > p.Minimum && p.Options.Count == 0);
		}

		/// <summary>Types a value into the parameter's value cell as the user does, and leaves the cell.</summary>
		private static void Edit(Control view, ICAParameter parameter, double value)
		{
			// The window hosts the editor with its categories closed: all are opened, as the user opens one.
			Shell.Find<PEControl>(view, c => true).ExpandAllCategories = true;
			// Takes the first grid found under the view, which is the editor's parameter list.
			DataGridView grid = Shell.Find<DataGridView>(view, g => true);
			Assert.True(grid.Rows.Count > 0, "The editor lists none of the drive's parameters.");
			// Rows are matched on the text of the Index cell, so the parameter's Index must be
			// shown exactly as stored.
			DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Index"].Value == parameter.Index);
			grid.CurrentCell = row.Cells["CurrentValue"];
			// BeginEdit(true) selects the cell's whole text, so the new text replaces the old
			// value instead of being added to it.
			Assert.True(grid.BeginEdit(true));
			// Formatted with the current culture, as a user would type it, so a value of 2.5
			// becomes "2,5" under a culture that uses a comma.
			grid.EditingControl.Text = value.ToString(CultureInfo.CurrentCulture);
			// EndEdit commits the text to the parameter, as leaving the cell does.
			grid.EndEdit();
		}

		/// <summary>
		/// Returns the text of the first TextBox inside the output window, where the window's log
		/// lines appear.
		/// </summary>
		private static string OutputText(MainForm form)
		{
			return Shell.Find<TextBox>(Shell.Find<OutputWindow>(form, o => true), t => true).Text;
		}

		[Fact]
		public void EditedValueIsDownloadedAndUploadedThroughTheWindowActions()
		{
			// The server is given port 0, and the form then connects through server.Port instead
			// of a fixed number.
			using (Server server = new Server(Drive.FromCatalog(Shell.Database, "R88D-KN01H-ECT", null), 0))
			using (MainForm form = Shell.OpenG5(server.Port, new ScriptedMessages()))
			{
				// Going online before the view opens is what makes the download action enabled
				// when the assertion below checks it.
				form.SetOnline(true);
				Control view = (Control)form.OpenView(new ParameterEditorView());
				Assert.True(form.ActionManager.Actions["Parameter.Download"].Enabled);

				ICAParameter parameter = Editable(form.Device);
				Edit(view, parameter, parameter.Maximum);
				Assert.Equal(parameter.Maximum, parameter.CurrentValue);

				// The download writes Maximum to the drive. Setting Minimum locally and then
				// uploading shows that the value read back comes from the drive and not from the
				// document.
				Shell.Click(form, "Action", "Parameter.Download");
				parameter.CurrentValue = parameter.Minimum;
				Shell.Click(form, "Action", "Parameter.Upload");

				Assert.Equal(parameter.Maximum, parameter.CurrentValue);
				Assert.DoesNotContain("Cannot", OutputText(form));
				form.SetOnline(false);
			}
		}

		[Fact]
		public void CompareFindsTheValueThatDiffersFromTheDrive()
		{
			// Answering Yes accepts the "Show them?" question, which switches the view into
			// compare mode.
			using (Server server = new Server(Drive.FromCatalog(Shell.Database, "R88D-KN01H-ECT", null), 0))
			using (MainForm form = Shell.OpenG5(server.Port, new ScriptedMessages { Answer = CADialogResult.Yes }))
			{
				ScriptedMessages messages = (ScriptedMessages)form.Device.Messages;
				ICAParameter parameter = Editable(form.Device);
				// The value is changed while offline, so after going online the document holds
				// Maximum and the drive keeps its own value.
				parameter.CurrentValue = parameter.Maximum;
				form.SetOnline(true);
				// Both compare tests set the ADVANCED application before pressing compare.
				form.Properties["Application"] = ApplicationType.ADVANCED;
				Control view = (Control)form.OpenView(new ParameterEditorView());

				ToolStripButton compare = Shell.Find<ToolStrip>(view, t => t.Items.ContainsKey("m_compareParams")).Items["m_compareParams"] as ToolStripButton;
				Assert.True(compare.Enabled);
				compare.PerformClick();

				Assert.Equal("Found 1 differences." + Environment.NewLine + "Show them?", messages.Texts.Last());
				Assert.True(compare.Checked);
				// Comparing only reports the difference. Neither value is copied over the other.
				Assert.NotEqual(parameter.CurrentValue, parameter.DriveValue);

				// Going offline reaches the view through the window and switches compare mode off.
				form.SetOnline(false);
				Assert.False(compare.Checked);
				Assert.False(compare.Enabled);
			}
		}

		[Fact]
		public void ResetAllThenDownloadAllWritesEveryParameterAndCompareFindsNoDifference()
		{
			using (Server server = new Server(Drive.FromCatalog(Shell.Database, "R88D-KN01H-ECT", null), 0))
			using (MainForm form = Shell.OpenG5(server.Port, new ScriptedMessages()))
			{
				ScriptedMessages messages = (ScriptedMessages)form.Device.Messages;
				Control view = (Control)form.OpenView(new ParameterEditorView());
				// The drive rule raises Pn101's minimum with Pn100; Reset all puts back the catalog's defaults.
				Edit(view, form.Device.Parameters["Pn100"], 55);
				// Runs while offline, so only the document's values are reset. The download below
				// then sends every parameter.
				Shell.Click(form, "Action", "Parameter.ResetAll");
				form.SetOnline(true);
				Shell.Find<ToolStrip>(view, t => t.Items.ContainsKey("m_downloadAllButton")).Items["m_downloadAllButton"].PerformClick();
				Assert.DoesNotContain("out of range", OutputText(form));

				form.Properties["Application"] = ApplicationType.ADVANCED;
				Shell.Find<ToolStrip>(view, t => t.Items.ContainsKey("m_compareParams")).Items["m_compareParams"].PerformClick();
				// An exact match on the last question asked; a single differing value would give
				// the "Found 1 differences." text instead.
				Assert.Equal("Not found differences", messages.Texts.Last());
				form.SetOnline(false);
			}
		}

		[Fact]
		public void EditIsExportedAsParametersOnlyXmlAndImportedBack()
		{
			using (MainForm form = Shell.OpenG5(9600, new ScriptedMessages()))
			{
				Control view = (Control)form.OpenView(new ParameterEditorView());
				ICAParameter parameter = Editable(form.Device);
				Edit(view, parameter, parameter.Maximum);

				// The writer is closed inside the using block, so the XML is complete before the
				// text is read.
				StringWriter text = new StringWriter();
				using (XmlWriter xml = XmlWriter.Create(text))
				{
					DeviceWriter writer = new DeviceWriter(xml);
					writer.WriteDevice(form.Device, DeviceWriterOptions.ParametersOnly);
					writer.Close();
				}

				XmlDocument document = new XmlDocument();
				document.LoadXml(text.ToString());
				XmlElement drive = document.DocumentElement;
				Assert.Equal("Drive", drive.Name);
				// No program or review section follows the parameters.
				Assert.Equal("ParameterCollection", drive.LastChild.Name);
				// The export writes numbers in the invariant culture, so the value is matched with
				// a point as its decimal separator.
				Assert.Contains(parameter.Maximum.ToString(CultureInfo.InvariantCulture), drive["ParameterCollection"].InnerXml);

				// The editor's import assigns the file's value to the drive's parameter.
				parameter.CurrentValue = parameter.Minimum;
				// The import reads the same exported text back.
				using (XmlReader xml = XmlReader.Create(new StringReader(text.ToString())))
				{
					new DeviceImporter(xml).ImportDevice(form.Device);
				}

				Assert.Equal(parameter.Maximum, parameter.CurrentValue);
			}
		}

		[Fact]
		public void DownloadToALostDriveIsLoggedToTheOutputWindow()
		{
			using (Server server = new Server(Drive.FromCatalog(Shell.Database, "R88D-KN01H-ECT", null), 0))
			using (MainForm form = Shell.OpenG5(server.Port, new ScriptedMessages()))
			{
				form.SetOnline(true);
				Control view = (Control)form.OpenView(new ParameterEditorView());
				Edit(view, Editable(form.Device), Editable(form.Device).Maximum);
				// The drive stops answering.
				server.Dispose();

				Shell.Click(form, "Action", "Parameter.Download");
				Shell.Click(form, "Action", "Help");

				Assert.Contains("Cannot download parameter", OutputText(form));
				Assert.Contains("Help topic 505", OutputText(form));
			}
		}

		[Fact]
		public void FindNextFindsTheFirstParameterOfTheEditor()
		{
			using (MainForm form = Shell.OpenG5(9600, new ScriptedMessages()))
			{
				ScriptedMessages messages = (ScriptedMessages)form.Device.Messages;
				Control view = (Control)form.OpenView(new ParameterEditorView());
				string first = Shell.Find<PEControl>(view, c => true).GetParameter(0).Index;

				Shell.Click(form, "Action", "Edit.Find");
				// The Find action opens a FindDialog, which is looked up among the application's
				// open forms; Single fails if none or more than one is open.
				FindDialog dialog = Application.OpenForms.OfType<FindDialog>().Single();
				try
				{
					dialog.Controls.OfType<TextBox>().Single().Text = first;
					dialog.Controls.OfType<Button>().Single(b => b.Text == "Find Next").PerformClick();

					// No "not found" message: the first parameter is a match.
					Assert.Empty(messages.Texts);
				}
				finally
				{
					// Closed in finally so that a failed assertion does not leave the dialog among
					// the open forms seen by later tests.
					dialog.Close();
				}
			}
		}

		[Fact]
		public void ColumnSettingsComeBackWhenTheViewIsOpenedAgain()
		{
			// The view's settings key is built from the product name, the product version and the
			// view's Id. It is deleted before the test and after it, so the width read back can
			// only come from this run. With false, DeleteSubKeyTree does not throw when the key is
			// missing.
			string viewKey = string.Join(@"\", "Software", "Omron", Application.ProductName, Application.ProductVersion, new ParameterEditorView().Id);
			Registry.CurrentUser.DeleteSubKeyTree(viewKey, false);
			try
			{
				using (MainForm form = Shell.OpenG5(9600, new ScriptedMessages()))
				{
					Shell.Click(form, "View", "Parameter Editor");
					// 321 only needs to differ from the column's default width.
					Shell.Find<DataGridView>((Control)form.ActiveView, g => true).Columns["Description"].Width = 321;
					Shell.Click(form, "File", "Close view");
					// With no views left, the second menu click builds a new view, which must read
					// the width back from the saved settings.
					Assert.Empty(form.Views);

					Shell.Click(form, "View", "Parameter Editor");
					Assert.Equal(321, Shell.Find<DataGridView>((Control)form.ActiveView, g => true).Columns["Description"].Width);
				}
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(viewKey, false);
			}
		}
	}
}
