namespace MotorSetup.Tests
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using DriveStandIn;
	using Omron.Common.DataModel;
	using Omron.Controls.MotorSetup;
	using Omron.Controls.PE4NET;
	using Omron.Drives.Catalog;
	using Omron.Drives.Core;
	using Omron.Drives.Core.OnlineMotorSetupManagers.Commands;
	using Xunit;

	/// <summary>
	/// The linear motor setup (wizard model, setup manager, online tuning) on the catalog's G5 linear drive.
	/// </summary>
	public class MotorSetupTests
	{
		private const string Model = "R88D-KN01H-ECT-L";

		private static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		/// <summary>
		/// Opens the catalog, picks the Europe zone and loads its devices, then copies the
		/// catalog's language, zone, application and provider into the factory singleton before
		/// calling Create; each call overwrites the settings the previous test left.
		/// </summary>
		private static ICADevice CreateLinear(ProtocolType protocol)
		{
			var catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English) { Database = Database };
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = catalog;
			factory.Database = Database;
			factory.CurrentLanguage = catalog.CurrentLanguage;
			factory.CurrentZone = catalog.CurrentZone;
			factory.CurrentApplication = catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			return factory.Create(catalog.FindConnectionByPlateName(Model, 4112, protocol), null, null);
		}

		/// <summary>
		/// The linear drive on its USB port, online against the stand-in's port (the USB library finds it through
		/// DRIVE_USB_PORT).
		/// </summary>
		private static Device GoOnlineOverUsb(UsbServer server)
		{
			// The variable is process-wide and is set before the drive is created, so each test
			// that calls this points the USB library at its own server's port; the invariant
			// culture keeps the port plain digits.
			Environment.SetEnvironmentVariable("DRIVE_USB_PORT", server.Port.ToString(CultureInfo.InvariantCulture));
			var drive = (Device)CreateLinear(ProtocolType.EtherCat_G5ControlDevice_Direct);
			drive.IsOnline = true;
			return drive;
		}

		private static OnlineMotorSetupFinishedEventArgs RunOnlineTuning(ICADevice drive)
		{
			ICAOnlineMotorSetupManager tuning = drive.MotorManager.OnlineMotorSetupManager;
			OnlineMotorSetupFinishedEventArgs finished = null;
			var done = new ManualResetEvent(false);
			// The handler is attached before Start so a finish raised right away is not missed;
			// finished is stored before the event is set, so it can be read after the wait, and a
			// wait past 60 s fails the assert instead of hanging.
			tuning.Finished += (sender, e) => { finished = e; done.Set(); };
			tuning.Start(new DefaultProgressMonitor());
			Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
			return finished;
		}

		[Fact]
		public void SelectedLinearMotorIsWrittenToTheDriveParametersAndReverted()
		{
			ICADevice drive = CreateLinear(ProtocolType.EtherCat_Tcp_MPI);
			ICAMotorSetupManager manager = drive.MotorManager.MotorSetupManager;
			manager.Initialize();
			ICADeviceCurrent current = manager.GetDeviceInfos().Single();
			ICADeviceMotor motor = current.Motors.Single();

			// Writing the motor sets Pn902 to 24; reverting puts it back to 0, after which
			// TryGetDeviceInfo finds no motor.
			manager.SetMotorParameters(current, motor);
			ICADeviceCurrent foundCurrent;
			ICADeviceMotor foundMotor;
			Assert.True(manager.TryGetDeviceInfo(out foundCurrent, out foundMotor));
			Assert.Equal(((DeviceMotor)motor).ID, ((DeviceMotor)foundMotor).ID);
			Assert.Equal(24, drive.Parameters["Pn902"].CurrentValue);
			Assert.True(manager.CheckParametersCompatibility());

			manager.RevertParameters();
			Assert.Equal(0, drive.Parameters["Pn902"].CurrentValue);
			Assert.False(manager.TryGetDeviceInfo(out foundCurrent, out foundMotor));
		}

		[Fact]
		public void WizardModelResolutionIsTheDrivesScaleResolution()
		{
			ICADevice drive = CreateLinear(ProtocolType.EtherCat_Tcp_MPI);
			var model = new LinearMotorSetupWizardModel(null) { MotorSetupManager = drive.MotorManager.MotorSetupManager, Device = drive };
			string changed = null;
			model.PropertyChanged += (sender, e) => changed = e.PropertyName;

			// The model has no value of its own: setting Resolution writes Pn901 and raises
			// PropertyChanged, and a direct write to Pn901 is what the model reads back.
			model.Resolution = 0.5;
			Assert.Equal(0.5, drive.Parameters["Pn901"].CurrentValue);
			Assert.Equal("Resolution", changed);
			drive.Parameters["Pn901"].CurrentValue = 2;
			Assert.Equal(2, model.Resolution);
		}

		[Fact]
		public void OnlineTuningOverUsbWritesTheCalculatedCurrentLoopGains()
		{
			// The catalog's linear motor (48 N): rated current 1.1 A, inductance 4.50 mH, resistance 5.20 ohm. The
			// winding's current answers the excitation with its corner (phase -45 degrees) near 190 Hz, from which
			// the calculation takes the current loop gains.
			Drive standIn = Drive.FromCatalog(Database, Model, null);
			// The values are in the drive's units: 11 is 1.1 A, 450 is 4.50 mH, 520 is 5.20 ohm;
			// the winding's corner R/(2πL) = 5.20/(2π×0.00450) ≈ 184 Hz.
			standIn.Objects[Drive.Key(0x3906, 0)] = BitConverter.GetBytes(11);
			standIn.Objects[Drive.Key(0x3908, 0)] = BitConverter.GetBytes(450);
			standIn.Objects[Drive.Key(0x3909, 0)] = BitConverter.GetBytes(520);
			using (var server = new UsbServer(standIn, 0, standIn.AnswerGCommand))
			{
				Device drive = GoOnlineOverUsb(server);

				OnlineMotorSetupFinishedEventArgs finished = RunOnlineTuning(drive);
				Assert.Equal(OnlineMotorSetupFinishedEventArgs.FinishReason.FinishedSuccessfully, finished.Result);
				Assert.Equal(38, BitConverter.ToInt32(standIn.Objects[Drive.Key(0x3913, 0)], 0));
				Assert.Equal(75, BitConverter.ToInt32(standIn.Objects[Drive.Key(0x3914, 0)], 0));
				Assert.Equal(38, drive.Parameters["Pn913"].CurrentValue);
				Assert.Equal(75, drive.Parameters["Pn914"].CurrentValue);
				drive.IsOnline = false;
			}
		}

		[Fact]
		public void FailedOnlineTuningRestoresTheGainsItChanged()
		{
			Drive standIn = Drive.FromCatalog(Database, Model, null);
			using (var server = new UsbServer(standIn, 0, standIn.AnswerGCommand))
			{
				Device drive = GoOnlineOverUsb(server);

				// A drive without motor data fails the lock of the magnetic pole, after Pn912 was set to 0.
				OnlineMotorSetupFinishedEventArgs finished = RunOnlineTuning(drive);
				Assert.Equal(OnlineMotorSetupFinishedEventArgs.FinishReason.AbnormalFinished, finished.Result);
				// The upload reads Pn912 back from the drive, so the 1 checked is the drive's
				// restored value and not only the document's.
				drive.ParameterManager.UploadParameter(new[] { "Pn912" }, null);
				Assert.Equal(1, drive.Parameters["Pn912"].CurrentValue);
				drive.IsOnline = false;
			}
		}

		[Fact]
		public void FftWithoutDataFromTheDriveIsRefused()
		{
			Drive standIn = Drive.FromCatalog(Database, Model, null);
			using (var server = new UsbServer(standIn, 0, standIn.AnswerGCommand))
			{
				Device drive = GoOnlineOverUsb(server);
				var fft = new ExecuteFFTCommand(drive, new GainOperationCommand(drive, GainOperationHelper.GainSettingMode.SetGain, null));

				Assert.Throws<OnlineMotorSetupException>(() => fft.Execute());
				Assert.Null(fft.Value);
				drive.IsOnline = false;
			}
		}

		[Fact]
		public void FftBlockTheDriveKeepsBusyFailsTheTransfer()
		{
			// The drive starts the FFT but answers every block with the transfer state busy (its last data byte).
			Drive standIn = Drive.FromCatalog(Database, Model, null);
			Func<byte[], byte[]> answer = frame =>
			{
				if (frame[2] == Drive.GExecuteFft)
				{
					return new byte[] { 1, Drive.Axis, frame[2], Drive.GDone };
				}

				byte[] reply = standIn.AnswerGCommand(frame);
				if (frame[2] == Drive.GFftTransfer)
				{
					reply = new byte[3 + Drive.FftBlockBytes + 3];
					reply[0] = (byte)(reply.Length - 2);
					reply[1] = Drive.Axis;
					reply[2] = frame[2];
					reply[3] = frame[3];
					reply[reply.Length - 2] = Drive.GBusy;
				}

				return reply;
			};
			using (var server = new UsbServer(standIn, 0, answer))
			{
				Device drive = GoOnlineOverUsb(server);
				var fft = new ExecuteFFTCommand(drive, new GainOperationCommand(drive, GainOperationHelper.GainSettingMode.SetGain, null));

				// Execute runs on a task so that a transfer that loops on busy is bounded by the
				// 60-second Wait; a failed Assert.Throws inside it comes out of Wait as an
				// exception.
				var transfer = System.Threading.Tasks.Task.Run(() => Assert.Throws<OnlineMotorSetupException>(() => fft.Execute()));
				Assert.True(transfer.Wait(TimeSpan.FromSeconds(60)));
				Assert.Null(fft.Value);
				drive.IsOnline = false;
			}
		}
	}
}
