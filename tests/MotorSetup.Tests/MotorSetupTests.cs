namespace MotorSetup.Tests
{
	using System;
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

		private static ICADevice CreateLinear(int port)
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
			ICADeviceConnection connection = catalog.FindConnectionByPlateName(Model, 4112, ProtocolType.EtherCat_Tcp_MPI);
			connection.ConfigString = connection.ConfigString.Replace("PORT:9600;", "PORT:" + port + ";");
			return factory.Create(connection, null, null);
		}

		[Fact]
		public void SelectedLinearMotorIsWrittenToTheDriveParametersAndReverted()
		{
			ICADevice drive = CreateLinear(9600);
			ICAMotorSetupManager manager = drive.MotorManager.MotorSetupManager;
			manager.Initialize();
			ICADeviceCurrent current = manager.GetDeviceInfos().Single();
			ICADeviceMotor motor = current.Motors.Single();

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
			ICADevice drive = CreateLinear(9600);
			var model = new LinearMotorSetupWizardModel(null) { MotorSetupManager = drive.MotorManager.MotorSetupManager, Device = drive };
			string changed = null;
			model.PropertyChanged += (sender, e) => changed = e.PropertyName;

			model.Resolution = 0.5;
			Assert.Equal(0.5, drive.Parameters["Pn901"].CurrentValue);
			Assert.Equal("Resolution", changed);
			drive.Parameters["Pn901"].CurrentValue = 2;
			Assert.Equal(2, model.Resolution);
		}

		[Fact]
		public void FailedOnlineTuningRestoresTheGainsItChanged()
		{
			using (var server = new Server(Drive.FromCatalog(Database, Model, null), 0))
			{
				ICADevice drive = CreateLinear(server.Port);
				drive.IsOnline = true;
				ICAOnlineMotorSetupManager tuning = drive.MotorManager.OnlineMotorSetupManager;
				OnlineMotorSetupFinishedEventArgs finished = null;
				var done = new ManualResetEvent(false);
				tuning.Finished += (sender, e) => { finished = e; done.Set(); };

				// The socket provider answers no gain operation, so the job stops after setting Pn912 to 0.
				tuning.Start(new DefaultProgressMonitor());
				Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
				Assert.Equal(OnlineMotorSetupFinishedEventArgs.FinishReason.AbnormalFinished, finished.Result);
				drive.ParameterManager.UploadParameter(new[] { "Pn912" }, null);
				Assert.Equal(1, drive.Parameters["Pn912"].CurrentValue);
				drive.IsOnline = false;
			}
		}

		[Fact]
		public void FftWithoutDataFromTheDriveIsRefused()
		{
			using (var server = new Server(Drive.FromCatalog(Database, Model, null), 0))
			{
				var drive = (Device)CreateLinear(server.Port);
				drive.IsOnline = true;
				var fft = new ExecuteFFTCommand(drive, new GainOperationCommand(drive, GainOperationHelper.GainSettingMode.SetGain, null));

				Assert.Throws<OnlineMotorSetupException>(() => fft.Execute());
				Assert.Null(fft.Value);
				drive.IsOnline = false;
			}
		}
	}
}
