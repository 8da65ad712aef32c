/*
 * Check the alarms control against a list-backed manager and an online drive stub. Initialize
 * binds the control to both, UpdateData fills the label and grids from the manager, and the reset
 * and clear buttons are clicked with PerformClick so that their handlers call the manager. Field
 * reads the control's private fields by name through reflection, so renaming one breaks these
 * tests at run time rather than at compile time. The manager's Concurrency and Occurrence flags
 * set what the drive reports, and CurrentAlarm throws a TimeoutException when no alarm is set,
 * which the first test uses as a failed read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Controls.Alarms;
using Xunit;

namespace Dialogs.Tests
{
	/// <summary>
	/// The alarms control of the alarms view on an alarm manager. The drive's own alarm managers
	/// (part 041) are not in the build yet, so the drive and its manager are the smallest honest
	/// implementations of the data model's interfaces: the manager keeps its alarms in lists and
	/// its clear commands empty them.
	/// </summary>
	public class AlarmsControlTests
	{
		private sealed class Alarm : ICAAlarm
		{
			public string Index { get; set; }
			public string Caption { get; set; }
			public string Description { get; set; }
			public long Value { get; set; }
			public string Unit { get; set; }
			public AlarmType Type { get; set; }
			public double Occurrence { get; set; }
		}

		private sealed class AlarmManager : ICAAlarmManager
		{
			public event EventHandler AlarmChanged;
			/// <summary>
			/// Null means no active alarm: CurrentAlarm then throws and IsAlarmClearable is false,
			/// which the test sees as a disabled reset button after ClearAlarm.
			/// </summary>
			public ICAAlarm Current;
			public ICAAlarm CurrentAlarm { get { return Current ?? throw new TimeoutException(); } }
			public ICollection<ICAAlarm> AlarmHistory { get; } = new List<ICAAlarm>();
			public ICollection<ICAAlarm> AlarmTrace { get; } = new List<ICAAlarm>();
			public ICollection<ICAAlarm> AlarmConcurrency { get; } = new List<ICAAlarm>();
			public ICollection<ICAAlarm> AlarmLifeInfo { get; } = new List<ICAAlarm>();
			public bool IsAlarmClearable { get { return Current != null; } }
			public bool IsHistoryClearable { get { return true; } }
			public bool IsTraceClearable { get { return false; } }
			/// <summary>
			/// Concurrency is off and Occurrence on by default; the second test flips both.
			/// </summary>
			public bool Concurrency;
			public bool Occurrence = true;
			public bool HasConcurrencyInfo { get { return Concurrency; } }
			public bool HasOccurrenceInfo { get { return Occurrence; } }
			public bool HasLifeInfo { get { return true; } }
			public bool IsMonitoringEnabled { get; set; }
			public void UpdateAlarmHistoryTrace() { }
			public void ClearAlarm() { Current = null; }
			public void ClearAlarmHistory() { AlarmHistory.Clear(); }
			public void ClearAlarmTrace() { AlarmTrace.Clear(); }
		}

		/// <summary>
		/// The tests set only IsOnline on this stub.
		/// </summary>
		private sealed class Drive : ICADevice
		{
			public event EventHandler<CommunicationErrorEventArgs> CommunicationErrorDetected;
			public event PropertyChangedEventHandler PropertyChanged;
			public ConnectionType ConnectionState { get; set; }
			public ICADeviceConnection Connection { get; set; }
			public ICAMessageBox Messages { get; set; }
			public ICADeviceOptions Options { get; set; }
			public bool IsOnline { get; set; }
			public bool CanGoOnline { get; set; }
			public ICAZone Zone { get; set; }
			public IDictionary<string, ICAParameter> Parameters { get; set; }
			public ICAParameterManager ParameterManager { get; set; }
			public DeviceStateType DeviceState { get; set; }
			public ICAAlarmManager AlarmManager { get; set; }
			public ICADataTraceManager DataTraceManager { get; set; }
			public ICAAutoTuneManager AutoTuneManager { get; set; }
			public ICADataTraceManager FFTManager { get; set; }
			public ICADataTraceManager RealTimeTraceManager { get; set; }
			public ICAMotorManager MotorManager { get; set; }
			public ICAFunctionManager FunctionManager { get; set; }
			public ICADeviceManager DeviceManager { get; set; }
			public ICAEncoderManager EncoderManager { get; set; }
			public ICAStatusManager StatusManager { get; set; }
			public void Dispose() { }
		}

		/// <summary>
		/// Looks up a non-public instance field on the owner's runtime type; a wrong name makes
		/// GetField return null, and the GetValue call then throws.
		/// </summary>
		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void AlarmsAreShownAndClearedThroughTheManager()
		{
			AlarmManager manager = new AlarmManager { Current = new Alarm { Index = "16", Caption = "Overcurrent" } };
			manager.AlarmHistory.Add(new Alarm { Index = "1", Description = "Overcurrent", Caption = "16", Occurrence = 12, Unit = "h" });
			manager.AlarmHistory.Add(new Alarm { Index = "2", Description = "Overload", Caption = "18", Occurrence = 3, Unit = "h" });
			Drive drive = new Drive { IsOnline = true };
			using (Form form = new Form())
			{
				AlarmsControl control = new AlarmsControl();
				form.Controls.Add(control);
				form.Show();
				control.Initialize(drive, manager);

				control.UpdateData();
				DataGridView history = Field<DataGridView>(control, "historyDataGridView");
				Assert.Equal("Overcurrent", Field<Label>(control, "currentAlarmLabel").Text);
				// IsNewRow rows are skipped because a grid that allows adding rows shows an extra
				// empty row at the end.
				Assert.Equal(2, history.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
				// Occurrence 12 with unit h appears in the fourth column as '12 h'.
				Assert.Equal("12 h", history.Rows[0].Cells[3].Value);

				// PerformClick raises Click only on an enabled, visible button, so the null
				// Current that follows shows that reset was enabled while an alarm was set.
				Field<Button>(control, "resetAlarmButton").PerformClick();
				Assert.Null(manager.Current);
				Assert.False(Field<Button>(control, "resetAlarmButton").Enabled);
				// A failed read of the current alarm keeps the last caption instead of throwing.
				Assert.Equal("Overcurrent", Field<Label>(control, "currentAlarmLabel").Text);

				// History is clearable, so the click empties the list, and the grid is left with
				// no data rows.
				Field<Button>(control, "clearHistoryButton").PerformClick();
				Assert.Empty(manager.AlarmHistory);
				Assert.Equal(0, history.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
			}
		}

		[Fact]
		public void ConcurrentAlarmsAreShownOnTheirTab()
		{
			// A drive that reports concurrent alarms but no occurrence times.
			AlarmManager manager = new AlarmManager { Concurrency = true, Occurrence = false };
			manager.AlarmConcurrency.Add(new Alarm { Index = "1", Description = "Overcurrent", Caption = "16" });
			manager.AlarmConcurrency.Add(new Alarm { Index = "2", Description = "Overvoltage", Caption = "12" });
			Drive drive = new Drive { IsOnline = true };
			using (Form form = new Form())
			{
				AlarmsControl control = new AlarmsControl();
				form.Controls.Add(control);
				form.Show();
				control.Initialize(drive, manager);

				control.UpdateData();
				TabControl tabs = Field<TabControl>(control, "tabControl");
				// With Concurrency true, the concurrency page is among the tab control's pages.
				Assert.Contains(Field<TabPage>(control, "concurrencyTabPage"), tabs.TabPages.Cast<TabPage>());
				DataGridView concurrency = Field<DataGridView>(control, "concurrencyDataGridView");
				// Column 1 holds each concurrent alarm's Description, in list order.
				Assert.Equal(new[] { "Overcurrent", "Overvoltage" },
					concurrency.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[1].Value));
			}
		}
	}
}
