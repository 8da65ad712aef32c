using System;
using System.IO;
using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Core;

namespace Controls.Tests
{
	/// <summary>The drives of the catalog (Catalog.db beside the tests), made by DeviceFactory as the start makes them.</summary>
	internal static class CatalogDrives
	{
		public static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		public const string G5 = "R88D-KN01H-ECT";

		public const string LinearG5 = "R88D-KN01H-ECT-L";

		/// <summary>Creates a servo of the given model; a port other than 0 points its connection at a drive stand-in.</summary>
		public static ICADevice Create(string plate, int firmware, int port)
		{
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English) { Database = Database };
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
			// The drive rules (compiled by the VB compiler) play no part in these controls' jobs.
			factory.InitializeDriveRules = false;
			ICADeviceConnection connection = catalog.FindConnectionByPlateName(plate, firmware, ProtocolType.EtherCat_Tcp_MPI);
			if (port != 0)
			{
				connection.ConfigString = connection.ConfigString.Replace("PORT:9600;", "PORT:" + port + ";");
			}
			return factory.Create(connection, null, null);
		}
	}
}
