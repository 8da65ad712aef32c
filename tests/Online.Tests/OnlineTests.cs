/*
 * Builds catalog drives through the shared DeviceFactory and switches them online against a local
 * Server or UsbServer, which answers for a Drive loaded from the same Catalog.db. The tests then
 * check parameter transfer, alarms and their history, encoder setup, auto-tuning, FFT and the
 * model check by reading that Drive's objects or registers. Each test opens the catalog, creates
 * the device, does its work online and closes the catalog at the end. Message boxes are answered
 * by YesMessages or RecordedMessages, so no dialog waits for a user.
 */
namespace Online.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using DriveStandIn;
	using Omron.Common.DataModel;
	using Omron.Drives.BaseClasses;
	using Omron.Drives.Catalog;
	using Omron.Drives.Core;
	using Xunit;

	/// <summary>
	/// A drive of the catalog going online against the drive stand-in, as the program takes it.
	/// </summary>
	public class OnlineTests
	{
		/// <summary>
		/// Both OpenCatalog and Drive.FromCatalog read this one file beside the test binaries, so
		/// the server's drive and the device built by Create come from the same catalog entries.
		/// </summary>
		private static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		private static ICADevice CreateG5(CatalogManager catalog, int port)
		{
			return Create(catalog, catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI), port);
		}

		/// <summary>
		/// Fills DeviceFactory.Instance from the catalog before each device is made. Because the
		/// factory is one shared object, every call overwrites the settings the previous test left,
		/// so the catalog must already be open with its zone and application chosen.
		/// </summary>
		private static ICADevice Create(CatalogManager catalog, ICADeviceConnection connection, int port)
		{
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = catalog;
			factory.Database = Database;
			factory.CurrentLanguage = catalog.CurrentLanguage;
			factory.CurrentZone = catalog.CurrentZone;
			factory.CurrentApplication = catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			// Points the connection at the local server by rewriting its port: with port 51000,
			// "PORT:9600;" becomes "PORT:51000;". A string without that exact text is left as it
			// was, and the catalog's connection object itself is changed.
			connection.ConfigString = connection.ConfigString.Replace("PORT:9600;", "PORT:" + port + ";");
			return factory.Create(connection, null, null);
		}

		/// <summary>
		/// Opens the catalog in English over SQLite and selects its Europe zone and CXDrive
		/// application, which Create then copies into the factory.
		/// </summary>
		private static CatalogManager OpenCatalog()
		{
			var catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English) { Database = Database };
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.CurrentApplication = catalog.FindApplication(ApplicationType.CXDrive);
			catalog.GetDevices();
			return catalog;
		}

		[Fact]
		public void G5GoesOnlineTransfersAParameterAndClearsAnAlarm()
		{
			CatalogManager catalog = OpenCatalog();
			// The Server is given port 0, and the port it actually listens on is read back through
			// server.Port for the device's connection string.
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			{
				ICADevice g5 = CreateG5(catalog, server.Port);
				g5.IsOnline = true;
				Assert.True(g5.IsOnline);

				ICAParameter parameter = g5.Parameters["Pn004"];
				parameter.CurrentValue = 1234;
				// Downloading, then zeroing the document's value and uploading again, shows that
				// 1234 came back from the server's drive rather than from the document.
				g5.ParameterManager.DownloadParameter(new[] { parameter.Index }, null);
				parameter.CurrentValue = 0;
				g5.ParameterManager.UploadParameter(new[] { parameter.Index }, null);
				Assert.Equal(1234, parameter.CurrentValue);

				// An alarm (A11) the drive holds in its alarm status object is read, and the clear empties it.
				server.Drive.Objects[Drive.Key(0x4001, 0)] = new byte[] { 0x11, 0 };
				// The byte 0x11 written at 4001:00 is expected to read back as alarm 11, its hex
				// digits taken as the number.
				Assert.Equal(11, g5.AlarmManager.CurrentAlarm.Value);
				// Set before ClearAlarm, which asks a question first; YesMessages answers Yes, so
				// the clear goes ahead.
				g5.Messages = new YesMessages();
				g5.AlarmManager.ClearAlarm();
				Assert.Equal(0, g5.AlarmManager.CurrentAlarm.Value);

				g5.IsOnline = false;
				Assert.False(g5.IsOnline);
			}

			catalog.Close();
		}

		[Fact]
		public void G5AlarmHistoryHoldsTheClearedAlarm()
		{
			CatalogManager catalog = OpenCatalog();
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			{
				ICADevice g5 = CreateG5(catalog, server.Port);
				g5.IsOnline = true;
				g5.Messages = new YesMessages();
				server.Drive.Objects[Drive.Key(0x4001, 0)] = new byte[] { 0x16, 0 };
				// The value in 606C:00 at the moment of the clear, -1500, is what AlarmTrace is
				// expected to hold for that alarm below.
				server.Drive.Objects[Drive.Key(0x606C, 0)] = BitConverter.GetBytes(-1500);
				g5.AlarmManager.ClearAlarm();

				// As the Alarms view reads it: the newest entry first, then the empty ones.
				g5.AlarmManager.UpdateAlarmHistoryTrace();
				// Fourteen history slots: the cleared alarm 16 at the front and thirteen zero
				// entries behind it.
				Assert.Equal(14, g5.AlarmManager.AlarmHistory.Count);
				Assert.Equal(16, g5.AlarmManager.AlarmHistory.First().Value);
				Assert.All(g5.AlarmManager.AlarmHistory.Skip(1), a => Assert.Equal(0, a.Value));
				Assert.Equal(-1500, g5.AlarmManager.AlarmTrace.Single().Value);
				Assert.Equal(0, g5.AlarmManager.AlarmLifeInfo.Single().Value);
				g5.IsOnline = false;
			}

			catalog.Close();
		}

		[Fact]
		public void G5AbsoluteEncoderIsSeenByItsIdSetUpAndItsBatteryAlarmCleared()
		{
			CatalogManager catalog = OpenCatalog();
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			{
				ICADevice g5 = Create(catalog, catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat), server.Port);
				g5.IsOnline = true;
				g5.Messages = new YesMessages();
				var encoder = (Omron.Controls.ParameterSetup.IParameterSetupEncoderManager)g5.EncoderManager;

				// The encoder monitor object (complete access): the encoder id, the status, the one-turn and multi-turn data.
				server.Drive.Objects[Drive.Key(0x420C, 1)] = new byte[9];
				// Nine zero bytes in 420C:01 are not taken as an absolute encoder, but the same
				// object starting 0x21, 0x12 is. The device is unchanged between the two reads, so
				// the answer follows the object's contents.
				Assert.False(encoder.IsPhysicalAbsoluteEncoder);
				server.Drive.Objects[Drive.Key(0x420C, 1)] = new byte[] { 0x21, 0x12, 0, 0, 0, 0, 0, 0, 0 };
				Assert.True(encoder.IsPhysicalAbsoluteEncoder);
				Assert.True(encoder.ShowAbsoluteEncoderDialog());
				// Accepting the dialog leaves 1 in the first byte of 430C:01 on the drive.
				Assert.Equal(1, server.Drive.Objects[Drive.Key(0x430C, 1)][0]);

				server.Drive.Objects[Drive.Key(0x4001, 0)] = new byte[] { 0x40, 0 };
				encoder.ClearBattery();
				// ClearBattery is expected to reset the alarm object 4001:00 from 0x40 to two zero
				// bytes.
				Assert.Equal(new byte[] { 0, 0 }, server.Drive.Objects[Drive.Key(0x4001, 0)]);
				g5.IsOnline = false;
			}

			catalog.Close();
		}

		[Fact]
		public void Mx2DownloadsEachParameterAndCommitsIt()
		{
			CatalogManager catalog = OpenCatalog();
			using (var server = new Server(Drive.FromCatalog(Database, "3G3MX2-AB001", null), 0))
			{
				ICADevice mx2 = Create(catalog, catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI), server.Port);
				mx2.IsOnline = true;
				mx2.Parameters["A003"].CurrentValue = 50;
				mx2.Parameters["A004"].CurrentValue = 120;
				mx2.ParameterManager.DownloadParameter(new[] { "A003", "A004" }, null);

				// Each MX2 parameter lands in its own object, A003 in 3003:00 and A004 in 3004:00,
				// read here as Int16 values.
				Assert.Equal(50, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3003, 0)], 0));
				Assert.Equal(120, BitConverter.ToInt16(server.Drive.Objects[Drive.Key(0x3004, 0)], 0));
				// After the download, object 1010:01 holds the ASCII text "save".
				Assert.Equal("save", System.Text.Encoding.ASCII.GetString(server.Drive.Objects[Drive.Key(0x1010, 1)]));
				mx2.IsOnline = false;
			}

			catalog.Close();
		}

		[Fact]
		public void G5AutoTuningRaisesTheRigidityTillATrialSettlesInTime()
		{
			CatalogManager catalog = OpenCatalog();
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			{
				ICADevice g5 = CreateG5(catalog, server.Port);
				g5.IsOnline = true;
				g5.Messages = new YesMessages();
				g5.Parameters["TUNE08"].CurrentValue = 40;
				ICAAutoTuneManager tune = g5.AutoTuneManager;
				var finished = new ManualResetEvent(false);
				// The handler is attached before StartMonitoring so a Finished state cannot pass
				// unseen; WaitOne allows the run 30 seconds.
				tune.StateChanged += (sender, e) => { if (e.State == StateType.Finished) finished.Set(); };

				// As the simple page's Start does, with its stop on the criteria.
				tune.StopWithCriteria = true;
				tune.StartMonitoring(true);
				Assert.True(finished.WaitOne(30000));

				// The drive's gains of rigidity 13 settle in 44 ms and of 14 in 41 ms: after a set of three trials at
				// each, rigidity 15 (position loop gain 64.0/s) settles in 39 ms.
				Assert.Equal(15, g5.Parameters["Pn003"].CurrentValue);
				// The position loop gain is stored in tenths, so 64.0/s appears in 3100:00 as 640.
				Assert.Equal(640, BitConverter.ToInt32(server.Drive.Objects[Drive.Key(0x3100, 0)], 0));
				// TUN01 holds the settling time in ms of the chosen trial: 39 for rigidity 15.
				Assert.Equal(39, g5.Parameters["TUN01"].CurrentValue);
				Assert.True(g5.Parameters["TUNOVERSHOOT"].CurrentValue < 1);
				g5.IsOnline = false;
			}

			catalog.Close();
		}

		[Fact]
		public void G5FftGainFallsAboveTheSpeedLoopsBandwidth()
		{
			CatalogManager catalog = OpenCatalog();
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			{
				ICADevice g5 = CreateG5(catalog, server.Port);
				g5.IsOnline = true;
				ICADataTraceManager fft = g5.FFTManager;
				var finished = new ManualResetEvent(false);
				fft.StateChanged += (sender, e) => { if (e.State == StateType.TraceFinished) finished.Set(); };
				fft.StartTrace();
				Assert.True(finished.WaitOne(30000));

				// Speed loop 27 Hz with the load ratio 250 %: about 8 Hz. At 8 Hz (bin 1) the gain is some 40 dB above 2 kHz's.
				double[] gain = fft.CurrentTraceCapture.Traces.Cast<TracePlotFFT>().Single(t => t.MonitoredParameter.Index == "FFTMON1").OriginalData;
				Assert.Equal(512, gain.Length);
				// Bin 256 is the 2 kHz point. The test asks for only a 30 dB gap, so a difference
				// somewhat under the expected 40 dB still passes.
				Assert.True(gain[1] > gain[256] + 30);
				g5.IsOnline = false;
			}

			catalog.Close();
		}

		[Fact]
		public void MX2GoesOnlineOverUsbAsTheDriveItReportsAndAnotherDriveIsRefused()
		{
			CatalogManager catalog = OpenCatalog();
			// For a USB connection, Create still runs its port rewrite with 0. The port the device
			// reaches comes instead from DRIVE_USB_PORT, which is set before IsOnline is switched
			// on.
			ICADevice mx2 = Create(catalog, catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), 0);
			Drive drive = Drive.FromCatalog(Database, "3G3MX2-AB001", null);
			// drive.AnswerModbus answers the USB requests from the same Drive object whose
			// Registers the tests read.
			using (var usb = new UsbServer(drive, 0, drive.AnswerModbus))
			{
				Environment.SetEnvironmentVariable("DRIVE_USB_PORT", usb.Port.ToString(System.Globalization.CultureInfo.InvariantCulture));
				mx2.IsOnline = true;
				Assert.True(mx2.IsOnline);
				mx2.IsOnline = false;
			}

			// A drive of another model on the port reports its own model, and the MX2 stays offline.
			drive = Drive.FromCatalog(Database, "SX-D40P7-EF", null);
			using (var usb = new UsbServer(drive, 0, drive.AnswerModbus))
			{
				Environment.SetEnvironmentVariable("DRIVE_USB_PORT", usb.Port.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// The same mx2 object tries again against a drive built for the SX model: going
				// online throws WrongDeviceModelException, and IsOnline stays false.
				Assert.Throws<WrongDeviceModelException>(() => mx2.IsOnline = true);
				Assert.False(mx2.IsOnline);
			}

			catalog.Close();
		}

		[Fact]
		public void Mx2OverUsbDownloadsAndSavesStaysOnlineAndClearsItsAlarmHistory()
		{
			CatalogManager catalog = OpenCatalog();
			ICADevice mx2 = Create(catalog, catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), 0);
			Drive drive = Drive.FromCatalog(Database, "3G3MX2-AB001", null);
			using (var usb = new UsbServer(drive, 0, drive.AnswerModbus))
			{
				Environment.SetEnvironmentVariable("DRIVE_USB_PORT", usb.Port.ToString(System.Globalization.CultureInfo.InvariantCulture));
				mx2.IsOnline = true;
				mx2.Messages = new YesMessages();
				mx2.Parameters["A003"].CurrentValue = 55;
				mx2.Parameters["A004"].CurrentValue = 120;
				mx2.ParameterManager.DownloadParameter(new[] { "A003", "A004" }, null);

				// Each write is saved (1 in the register of the catalog's SAVE, 1010), and the drive stays online.
				Assert.True(mx2.IsOnline);
				Assert.Equal(1, BitConverter.ToInt16(drive.Registers[0x1010], 0));
				// The local values are changed to 60, so the upload below must bring 55 and 120
				// back from the drive.
				mx2.Parameters["A003"].CurrentValue = 60;
				mx2.Parameters["A004"].CurrentValue = 60;
				mx2.ParameterManager.UploadParameter(new[] { "A003", "A004" }, null);
				Assert.Equal(55, mx2.Parameters["A003"].CurrentValue);
				Assert.Equal(120, mx2.Parameters["A004"].CurrentValue);

				// Three faults in the drive's history (d080); Clear history, as the Alarms view's button does, empties it.
				drive.Registers[0x0011] = new byte[] { 3, 0 };
				Assert.True(mx2.AlarmManager.IsHistoryClearable);
				mx2.AlarmManager.ClearAlarmHistory();
				mx2.AlarmManager.UpdateAlarmHistoryTrace();
				// After ClearAlarmHistory and a fresh read, the history holds a single entry of
				// value 0.
				Assert.Equal(0, mx2.AlarmManager.AlarmHistory.Single().Value);
				mx2.IsOnline = false;
			}

			catalog.Close();
		}

		[Fact]
		public void Mx2OverUsbResetsItsTripOnlyWhenTheUserSaysYes()
		{
			CatalogManager catalog = OpenCatalog();
			ICADevice mx2 = Create(catalog, catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), 0);
			Drive drive = Drive.FromCatalog(Database, "3G3MX2-AB001", null);
			using (var usb = new UsbServer(drive, 0, drive.AnswerModbus))
			{
				Environment.SetEnvironmentVariable("DRIVE_USB_PORT", usb.Port.ToString(System.Globalization.CultureInfo.InvariantCulture));
				mx2.IsOnline = true;
				// Starts with No, so the first ClearAlarm must leave trip 5 in register 0012.
				var messages = new RecordedMessages(CADialogResult.No);
				mx2.Messages = messages;

				// Trip 5 (overload) in d081; No keeps it, Yes resets it and the program says so.
				drive.Registers[0x0012] = new byte[] { 5, 0 };
				Assert.Equal(5, mx2.AlarmManager.CurrentAlarm.Value);
				mx2.AlarmManager.ClearAlarm();
				Assert.Equal(new byte[] { 5, 0 }, drive.Registers[0x0012]);
				messages.Answer = CADialogResult.Yes;
				mx2.AlarmManager.ClearAlarm();
				Assert.Equal(new byte[] { 0, 0 }, drive.Registers[0x0012]);
				// The last recorded text is the reset notice from the resources, shown after the
				// Yes answer.
				Assert.Equal(Omron.Common.Resources.Resources.Core_TextBoxAlarmReset, messages.Texts.Last());
				mx2.IsOnline = false;
			}

			catalog.Close();
		}
	}

	/// <summary>The user's answers to the program's questions, and the texts it showed.</summary>
	internal sealed class RecordedMessages : ICAMessageBox
	{
		public RecordedMessages(CADialogResult answer)
		{
			this.Answer = answer;
		}

		/// <summary>
		/// Settable, so a test can switch the answer from No to Yes between two clears.
		/// </summary>
		public CADialogResult Answer { get; set; }

		public System.Collections.Generic.List<string> Texts { get; } = new System.Collections.Generic.List<string>();

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
		{
			return this.Show(title, text, buttons, icon, null);
		}

		/// <summary>
		/// Every text is recorded; only YesNo boxes get Answer, and any other box is answered OK.
		/// </summary>
		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
		{
			this.Texts.Add(text);
			return buttons == CAMessageBoxButtons.YesNo ? this.Answer : CADialogResult.OK;
		}
	}

	/// <summary>The user's answer to the clear-alarm question: yes.</summary>
	internal sealed class YesMessages : ICAMessageBox
	{
		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon)
		{
			return CADialogResult.Yes;
		}

		public CADialogResult Show(string title, string text, CAMessageBoxButtons buttons, CAMessageBoxIcon icon, CADialogResult? defaultResult)
		{
			return CADialogResult.Yes;
		}
	}
}
