using System;
using System.IO;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Discovery;
using Xunit;

namespace Catalog.Tests
{
	/// <summary>
	/// The catalog job on the database built from Catalog.sql (copied beside the tests as Catalog.db).
	/// </summary>
	public class CatalogTests
	{
		/// <summary>
		/// Each test opens its own catalog and closes it at its end. The Europe zone is set before
		/// GetDevices, and the model and connection lookups below are checked against that zone's
		/// data.
		/// </summary>
		private static CatalogManager OpenCatalog()
		{
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			return catalog;
		}

		[Fact]
		public void CatalogWalksToTheDrivesAndFindsTheirConnections()
		{
			CatalogManager catalog = OpenCatalog();

			var connections = (from type in catalog.Types
							   from family in type.Families
							   from model in family.Models
							   from firmware in model.Firmwares
							   from connection in firmware.Connections
							   select new { Type = type.Caption, Model = model.Caption, Firmware = firmware.Caption, Connection = connection }).ToList();
			Assert.Contains(connections, c => c.Type == "Inverter" && c.Model == "3G3MX2-A2/B001" && c.Firmware == "41934192");
			Assert.Contains(connections, c => c.Type == "Servo" && c.Model == "R88D-KN01H-ECT" && c.Firmware == "1.0x");
			Assert.Contains(connections, c => c.Type == "Servo" && c.Model == "R88D-KN01H-ECT-L" && c.Firmware == "1.1x");
			// Relies on the query order: the first row walked from the first type must have an
			// EtherCAT connection.
			Assert.Equal("EtherCAT", connections[0].Connection.Caption);

			Assert.Equal("R88D-KN", catalog.FindFamily("R88D-KN").Code);
			// FindModel takes the model code, which differs from the caption: code 3G3MX2-AB001
			// gives caption 3G3MX2-A2/B001.
			ICADeviceModel mx2 = catalog.FindModel("3G3MX2-AB001");
			Assert.Equal("3G3MX2-A2/B001", mx2.Caption);
			Assert.Equal("200 V single or three phase", ((DeviceModel)mx2).Voltage.Description);

			// The firmware is given as a number here: 4096 is 0x1000, the same value the discovery
			// test passes as the hexadecimal text "1000".
			ICADeviceConnection g5 = catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI);
			Assert.NotNull(g5);
			Assert.Equal(200, g5.Id);
			// The inverter reports its firmware as two hex groups: 0x1061, 0x1060 is the catalog's 41934192.
			ICADeviceConnection inverter = catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI);
			Assert.NotNull(inverter);
			Assert.Equal(100, inverter.Id);
			// Only one model of the catalog carries product code 200.
			Assert.Equal(new[] { "R88D-KN01H-ECT" }, catalog.FindModelsNameByProductCode("200"));
			catalog.Close();
		}

		[Fact]
		public void DiscoveryIdentifiesModelAndFirmware()
		{
			CatalogManager catalog = OpenCatalog();
			ModelIdentificator identificator = new ModelIdentificator(catalog.CurrentApplication, catalog.CurrentZone,
				ProtocolType.EtherCat_Tcp_MPI, DeviceFirmwareFormat.Hexadecimal);

			ICompleteDeviceDetails g5 = identificator.GetCompatibleDeviceDetails("R88D-KN01H-ECT", "1000", CompatibilityDetail.Exact);
			Assert.Equal(2000, g5.DeviceVariations_VariationID);
			Assert.Equal("3G3MX2-AB001", identificator.GetCompatibleModelName("3G3MX2-AB001"));
			catalog.Close();
		}

		[Fact]
		public void UnknownModelCodeHasAnEmptyName()
		{
			CatalogManager catalog = OpenCatalog();

			// An unknown code gives an empty string, not null.
			Assert.Equal(string.Empty, catalog.FindModelName("XYZ-123"));
			catalog.Close();
		}

		[Fact]
		public void HexadecimalFirmwareOnALinkTheDriveLacksFindsNoConnection()
		{
			CatalogManager catalog = OpenCatalog();

			// The MX2 has no connection of the G5's USB link, so the candidate models are scanned for the firmware.
			Assert.Null(catalog.FindConnection("3G3MX2-AB001", "10AB10AA", ProtocolType.EtherCat_G5ControlDevice_Direct));
			catalog.Close();
		}

		[Fact]
		public void SevenGenFirmwareIsParsedOrRefusedWithoutThrowing()
		{
			SettingsProvider7Gen provider = new SettingsProvider7Gen();
			CompleteFirmware firmware = new CompleteFirmware();

			// A null firmware string returns false instead of throwing, so callers can test the
			// result.
			Assert.False(provider.GetFWSettings(null, DeviceFirmwareFormat.Decimal, ref firmware));
			// A catalog firmware number passed back as text is shorter than the drive's eight digits.
			Assert.True(provider.GetFWSettings("21020", DeviceFirmwareFormat.Decimal, ref firmware));
			Assert.Equal(21020, firmware.FirmwareNumber);
		}
	}
}
