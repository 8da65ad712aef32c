using System;
using System.IO;
using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Core;
using Xunit;

namespace Device.Tests
{
	/// <summary>
	/// Drives made from the catalog (Catalog.db beside the tests) through DeviceFactory, as the shell makes them.
	/// </summary>
	public class DeviceTests
	{
		private static CatalogManager OpenCatalog()
		{
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			return catalog;
		}

		private static ICADeviceFactory Factory(CatalogManager catalog)
		{
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = catalog;
			factory.Database = catalog.Database;
			factory.CurrentLanguage = catalog.CurrentLanguage;
			factory.CurrentZone = catalog.CurrentZone;
			factory.CurrentApplication = catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			factory.InitializeDriveRules = false;
			return factory;
		}

		[Fact]
		public void CatalogDrivesAreCreatedWithTheirManagers()
		{
			CatalogManager catalog = OpenCatalog();
			ICADeviceFactory factory = Factory(catalog);

			ICADevice g5 = factory.Create(catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI), null, null);
			Assert.NotNull(g5.ParameterManager);
			Assert.NotNull(g5.AlarmManager);
			Assert.True(g5.Parameters.ContainsKey("Pn100"));

			ICADevice mx2 = factory.Create(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI), null, null);
			Assert.NotNull(mx2.ParameterManager);
			Assert.NotNull(mx2.RealTimeTraceManager);
			Assert.True(mx2.Parameters.ContainsKey("A001"));
			catalog.Close();
		}
	}
}
