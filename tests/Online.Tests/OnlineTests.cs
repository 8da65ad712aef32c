namespace Online.Tests
{
	using System;
	using System.IO;
	using DriveStandIn;
	using Omron.Common.DataModel;
	using Omron.Drives.Catalog;
	using Omron.Drives.Core;
	using Xunit;

	/// <summary>
	/// A drive of the catalog going online against the drive stand-in, as the program takes it.
	/// </summary>
	public class OnlineTests
	{
		private static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		private static DeviceFactory Factory(CatalogManager catalog)
		{
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = catalog;
			factory.Database = Database;
			factory.CurrentLanguage = catalog.CurrentLanguage;
			factory.CurrentZone = catalog.CurrentZone;
			factory.CurrentApplication = catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			return factory;
		}

		private static ICADevice CreateG5(CatalogManager catalog, int port)
		{
			ICADeviceConnection connection = catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI);
			connection.ConfigString = connection.ConfigString.Replace("PORT:9600;", "PORT:" + port + ";");
			return Factory(catalog).Create(connection, null, null);
		}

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
			using (var server = new Server(Drive.FromCatalog(Database, "R88D-KN01H-ECT", null), 0))
			{
				ICADevice g5 = CreateG5(catalog, server.Port);
				g5.IsOnline = true;
				Assert.True(g5.IsOnline);

				ICAParameter parameter = g5.Parameters["Pn004"];
				parameter.CurrentValue = 1234;
				g5.ParameterManager.DownloadParameter(new[] { parameter.Index }, null);
				parameter.CurrentValue = 0;
				g5.ParameterManager.UploadParameter(new[] { parameter.Index }, null);
				Assert.Equal(1234, parameter.CurrentValue);

				// An alarm (A11) the drive holds in its alarm status object is read, and the clear empties it.
				server.Drive.Objects[Drive.Key(0x4001, 0)] = new byte[] { 0x11, 0 };
				Assert.Equal(11, g5.AlarmManager.CurrentAlarm.Value);
				g5.Messages = new YesMessages();
				g5.AlarmManager.ClearAlarm();
				Assert.Equal(0, g5.AlarmManager.CurrentAlarm.Value);

				g5.IsOnline = false;
				Assert.False(g5.IsOnline);
			}

			catalog.Close();
		}

		[Fact]
		public void MX2GoesOnlineOverUsbAsTheDriveItReportsAndAnotherDriveIsRefused()
		{
			CatalogManager catalog = OpenCatalog();
			ICADevice mx2 = Factory(catalog).Create(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), null, null);
			Drive drive = Drive.FromCatalog(Database, "3G3MX2-AB001", null);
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
				Assert.Throws<WrongDeviceModelException>(() => mx2.IsOnline = true);
				Assert.False(mx2.IsOnline);
			}

			catalog.Close();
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
