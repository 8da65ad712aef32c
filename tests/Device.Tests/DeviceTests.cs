/*
 * Tests that drives built from the SQLite catalog beside the test binaries get their managers,
 * rules and parameters, and check range checks, rule effects, cloning and changing connections.
 * Each test opens its own catalog with OpenCatalog, hands it to Factory, which copies the
 * catalog's settings onto the object DeviceFactory.Instance returns, and then looks connections up
 * by plate name and firmware or by model and version string. The catalog must be opened, given its
 * zone and loaded with GetDevices before any connection lookup, and each test closes it when done.
 * The last test uses a ScriptEngine on its own, with no catalog.
 */
using System;
using System.IO;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Core;
using Omron.Drives.Scripting;
using Xunit;

namespace Device.Tests
{
	/// <summary>
	/// Drives made from the catalog (Catalog.db beside the tests) through DeviceFactory, as the shell makes them.
	/// </summary>
	public class DeviceTests
	{
		/// <summary>
		/// Steps go in a fixed order: Open before FindZone, and the zone is set before GetDevices
		/// is called.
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

		/// <summary>
		/// Unlike CatalogDrives.Create, this leaves InitializeDriveRules as it is, and the first
		/// test asserts that created drives have Rules.
		/// </summary>
		private static DeviceFactory Factory(CatalogManager catalog)
		{
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = catalog;
			factory.Database = catalog.Database;
			factory.CurrentLanguage = catalog.CurrentLanguage;
			factory.CurrentZone = catalog.CurrentZone;
			factory.CurrentApplication = catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			return factory;
		}

		/// <summary>
		/// Several tests share this servo connection, found by plate name and firmware number over
		/// EtherCat_Tcp_MPI.
		/// </summary>
		private static ICADeviceConnection G5(CatalogManager catalog)
		{
			return catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI);
		}

		[Fact]
		public void CatalogDrivesAreCreatedWithTheirManagersAndDriveRules()
		{
			CatalogManager catalog = OpenCatalog();
			DeviceFactory factory = Factory(catalog);

			// Each drive is checked against a parameter key from its own family: Pn100 here, Pn900
			// for the linear drive and A001 for the third model.
			ICADevice g5 = factory.Create(G5(catalog), null, null);
			Assert.NotNull(g5.ParameterManager);
			Assert.NotNull(g5.AlarmManager);
			Assert.NotNull(((ICoreDevice)g5).Rules);
			Assert.True(g5.Parameters.ContainsKey("Pn100"));

			ICADevice linear = factory.Create(catalog.FindConnectionByPlateName("R88D-KN01H-ECT-L", 4112, ProtocolType.EtherCat_Tcp_MPI), null, null);
			Assert.NotNull(((ICoreDevice)linear).Rules);
			Assert.True(linear.Parameters.ContainsKey("Pn900"));

			// This model is looked up with FindConnection by model and version string, not by
			// plate name and firmware number.
			ICADevice mx2 = factory.Create(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI), null, null);
			Assert.NotNull(mx2.ParameterManager);
			Assert.NotNull(mx2.RealTimeTraceManager);
			Assert.NotNull(((ICoreDevice)mx2).Rules);
			Assert.True(mx2.Parameters.ContainsKey("A001"));
			catalog.Close();
		}

		[Fact]
		public void G5GetsItsEncoderMonitorOverEtherCatAndItsStatusMonitorOverNex()
		{
			CatalogManager catalog = OpenCatalog();
			DeviceFactory factory = Factory(catalog);

			// The same plate and firmware with ProtocolType.EtherCat and then G5Nex gives two
			// different connections. Single also asserts that the encoder manager reports exactly
			// one monitor category.
			ICADevice g5 = factory.Create(catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat), null, null);
			string category = g5.EncoderManager.SupportedMonitorCategories.Single();
			Assert.Equal(4, g5.EncoderManager.GetMonitorContext(category).Properties.Count);

			g5 = factory.Create(catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.G5Nex), null, null);
			Assert.Equal(3, g5.StatusManager.GetMonitorContext("DIGITALINPUTS").Properties.Count);
			catalog.Close();
		}

		[Fact]
		public void AParameterChangeIsRangeCheckedAndRunsTheDriveRule()
		{
			CatalogManager catalog = OpenCatalog();
			ICADevice g5 = Factory(catalog).Create(G5(catalog), null, null);
			ICAParameter positionGain = g5.Parameters["Pn100"];
			ICAParameter speedGain = g5.Parameters["Pn101"];

			// The setter rejects an out-of-range value by throwing CAException.
			Assert.Throws<CAException>(() => speedGain.CurrentValue = 3276.8);

			// The catalog's rule on Pn100 keeps Pn101 at or above half of it: the value is raised.
			positionGain.CurrentValue = 100;
			// Worked value: Pn100 = 100, and half of it is 50, so the rule sets Pn101 to 50.
			Assert.Equal(50, speedGain.CurrentValue);
			catalog.Close();
		}

		[Fact]
		public void AParameterIsStillFoundAsAKeyAfterItsValueChanges()
		{
			// As the tuning monitors keep their rows by parameter.
			CatalogManager catalog = OpenCatalog();
			ICADevice g5 = Factory(catalog).Create(G5(catalog), null, null);
			ICAParameter positionGain = g5.Parameters["Pn100"];
			// The parameter is a dictionary key while its value changes. ContainsKey after the
			// change passes only if the parameter's equality and hash code do not follow
			// CurrentValue.
			var rows = new System.Collections.Generic.Dictionary<ICAParameter, string> { { positionGain, "row 1" } };

			positionGain.CurrentValue = positionGain.CurrentValue + 1;
			Assert.True(rows.ContainsKey(positionGain));
			catalog.Close();
		}

		[Fact]
		public void AFactoryGivenItsLanguageButNoCatalogCreatesADrive()
		{
			// As the drive factory of the drive library sets it up.
			CatalogManager catalog = OpenCatalog();
			DeviceFactory factory = Factory(catalog);
			// CatalogManager is cleared for the Create call only. The finally block restores it,
			// so the factory from Instance is not left without a catalog.
			factory.CatalogManager = null;
			try
			{
				Assert.True(factory.Create(G5(catalog), null, null).Parameters.ContainsKey("Pn100"));
			}
			finally
			{
				factory.CatalogManager = catalog;
			}

			catalog.Close();
		}

		[Fact]
		public void CloneAndChangeCarryTheChangedValues()
		{
			CatalogManager catalog = OpenCatalog();
			DeviceFactory factory = Factory(catalog);
			ICADevice g5 = factory.Create(G5(catalog), null, null);
			g5.Parameters["Pn100"].CurrentValue = 100;

			// The clone is a separate object. It still has Pn101 at 50, the value the rule set on
			// the original.
			ICADevice clone = factory.Clone(g5);
			Assert.NotSame(g5, clone);
			Assert.Equal(100, clone.Parameters["Pn100"].CurrentValue);
			Assert.Equal(50, clone.Parameters["Pn101"].CurrentValue);

			// A drive of another family is refused.
			ICADeviceConnection linear = catalog.FindConnectionByPlateName("R88D-KN01H-ECT-L", 4112, ProtocolType.EtherCat_Tcp_MPI);
			// A connection from another drive family is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => factory.Change(linear, g5));

			ICADevice mx2 = factory.Create(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI), null, null);
			mx2.Parameters["A003"].CurrentValue = 50;
			// Moving this model to its USB connection keeps the changed A003 value, and the new
			// device reports ProtocolType.USB.
			ICADevice usb = factory.Change(catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.USB), mx2);
			Assert.Equal(ProtocolType.USB, usb.Connection.Type);
			Assert.Equal(50, usb.Parameters["A003"].CurrentValue);
			catalog.Close();
		}

		[Fact]
		public void TheIOFactoryCreatesClonesAndChangesWithoutAMessageBox()
		{
			CatalogManager catalog = OpenCatalog();
			// The IO factory is built directly and disposed by the using block. It gets the same
			// catalog settings as Factory gives, but no Logger.
			using (IODeviceFactory factory = new IODeviceFactory())
			{
				factory.CatalogManager = catalog;
				factory.Database = catalog.Database;
				factory.CurrentLanguage = catalog.CurrentLanguage;
				factory.CurrentZone = catalog.CurrentZone;
				factory.CurrentApplication = catalog.CurrentApplication;
				factory.CurrentProviderType = DataProviderType.SQLite;

				// A drive that no other test here creates: Mono would hand this factory the rules that
				// DeviceFactory loaded from bytes, which have no file path to cache.
				ICADeviceConnection connection = catalog.FindConnectionByPlateName("SX-D40P7-EF", 4096, ProtocolType.EtherCat_Tcp_MPI);
				ICABaseDevice sx = factory.Create(connection);
				sx.Parameters["A020-A"].CurrentValue = 50;
				Assert.Equal(50, factory.Clone(sx).Parameters["A020-A"].CurrentValue);
				// Both Clone and Change must carry the A020-A value of 50 set just before.
				Assert.Equal(50, factory.Change(connection, sx).Parameters["A020-A"].CurrentValue);
			}

			catalog.Close();
		}

		[Fact]
		public void ACompileErrorOutsideEveryRuleFailsWithItsErrors()
		{
			// "A-B" and "AB" give the same rule name, so the error lies in the shared part of the rule set.
			using (ScriptEngine engine = new ScriptEngine())
			{
				// The two indexes differ only by the hyphen. Success must be false, because
				// Assert.All would also pass on an empty Errors list.
				engine.Parameters.Add(new LocalScriptParameter("A-B"));
				engine.Parameters.Add(new LocalScriptParameter("AB"));
				ScriptCompilerResults results = engine.Compile();

				Assert.False(results.Success);
				Assert.All(results.Errors, error => Assert.Equal("GLOBAL", error.Parameter.Index));
			}
		}
	}
}
