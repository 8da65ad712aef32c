/*
 * Tests the G5 quick setup's drive model without its pages. Each test opens the SQLite catalog for
 * the Europe zone, builds a device through the shared DeviceFactory and asks DriveModelFactory for
 * a model. Wizard values stay in the model until ApplyWizardParametersToDocumentParameters copies
 * them into the device's parameters. If any value is rejected, that call changes no document
 * value. Restrictions are added in batches, and a batch that names an index already restricted
 * adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Controls.ParameterSetup;
using Omron.Drives.Catalog;
using Omron.Drives.Core;
using Xunit;

namespace Wizard.Tests
{
	/// <summary>
	/// The quick parameter setup (G5) below its WPF pages: the drive model DriveModelFactory picks for a
	/// catalog drive made by DeviceFactory, its restrictions, and the finish applying the wizard values
	/// to the document's parameters (FinishPageViewModel.ApplyWizardsParameterToDocumentParameters).
	/// </summary>
	public class ParameterSetupTests : IDisposable
	{
		/// <summary>
		/// Opened in the constructor and closed in Dispose, so each test gets its own open catalog.
		/// </summary>
		private readonly CatalogManager catalog;

		public ParameterSetupTests()
		{
			this.catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English);
			this.catalog.Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");
			this.catalog.Open();
			// The zone is chosen before GetDevices loads the catalog's devices.
			this.catalog.CurrentZone = this.catalog.FindZone(ZoneType.Europe);
			this.catalog.GetDevices();
		}

		public void Dispose()
		{
			this.catalog.Close();
		}

		private ICADevice CreateDevice(ICADeviceConnection connection)
		{
			// DeviceFactory.Instance is shared. Every call writes this test's catalog settings
			// into it again before Create, so a device is never built with settings left by
			// another catalog.
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = this.catalog;
			factory.Database = this.catalog.Database;
			factory.CurrentLanguage = this.catalog.CurrentLanguage;
			factory.CurrentZone = this.catalog.CurrentZone;
			factory.CurrentApplication = this.catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			factory.InitializeDriveRules = false;
			return factory.Create(connection, null, null);
		}

		private ICADevice CreateG5()
		{
			return this.CreateDevice(this.catalog.FindConnectionByPlateName("R88D-KN01H-ECT", 4096, ProtocolType.EtherCat_Tcp_MPI));
		}

		[Fact]
		public void FinishAppliesTheWizardValuesToTheDocumentParameters()
		{
			ICADevice device = this.CreateG5();
			IDriveModel model = DriveModelFactory.CreateDriveModel(device, new CultureInfo("en"), 1);
			Assert.IsType<R88D_KN_ECT_DriveModel>(model);
			Assert.Contains(model.WizardParameters, p => p.Index == "Pn001");

			ReadOnlyCollection<ErrorInfo> errors;
			Assert.True(model.SetWizardParameterValue("Pn001", 2, out errors));
			Assert.True(model.SetWizardParameterValue("Pn000", 0, out errors));
			Assert.True(model.WizardParameterValuesModified);
			// The document still holds 0 after both wizard values are set: nothing reaches the
			// device before the apply.
			Assert.Equal(0, device.Parameters["Pn001"].CurrentValue);

			Assert.True(model.ApplyWizardParametersToDocumentParameters(out errors));
			Assert.Empty(errors);
			Assert.Equal(2, device.Parameters["Pn001"].CurrentValue);
			Assert.Equal(0, device.Parameters["Pn000"].CurrentValue);
			// A successful apply clears the modified flag.
			Assert.False(model.WizardParameterValuesModified);
		}

		[Fact]
		public void AnOutOfRangeWizardValueKeepsEveryDocumentValue()
		{
			ICADevice device = this.CreateG5();
			IDriveModel model = DriveModelFactory.CreateDriveModel(device, new CultureInfo("en"), 1);

			ReadOnlyCollection<ErrorInfo> errors;
			model.SetWizardParameterValue("Pn000", 0, out errors);
			model.SetWizardParameterValue("Pn001", 9, out errors);

			// Pn001's 9 is rejected, so the apply fails with a single error. Pn000 keeps its
			// document value of 1 even though its wizard value 0 was accepted.
			Assert.False(model.ApplyWizardParametersToDocumentParameters(out errors));
			Assert.Equal("Pn001: Invalid value", Assert.Single(errors).Message);
			Assert.Equal(1, device.Parameters["Pn000"].CurrentValue);
			Assert.Equal(0, device.Parameters["Pn001"].CurrentValue);
		}

		[Fact]
		public void ARestrictionBatchWithAKnownIndexAddsNothing()
		{
			IDriveModel model = DriveModelFactory.CreateDriveModel(this.CreateG5(), new CultureInfo("en"), 1);
			int changes = 0;
			model.ParameterRestrictionChanged += (s, e) => changes++;

			var first = new ParameterRestriction("Pn001", 0, "fixed by the controller");
			model.AddParameterRestrictions(new List<ParameterRestriction> { first });
			// The second batch names Pn001, which is already restricted, so neither of its
			// restrictions is added and no second change event fires.
			model.AddParameterRestrictions(new List<ParameterRestriction>
			{
				new ParameterRestriction("Pn000", 1, "fixed"),
				new ParameterRestriction("Pn001", 2, "clash"),
			});

			Assert.Equal(1, changes);
			Assert.Same(first, Assert.Single(model.ParameterRestrictions).Value);
			ReadOnlyCollection<ErrorInfo> errors;
			model.SetWizardParameterValue("Pn001", 2, out errors);
			// After Pn001's wizard value becomes 2, which differs from the 0 in the first
			// restriction, a value model carrying that restriction is reported as unsatisfied.
			Assert.False(model.IsParameterRestrictionSatisfied(new ParameterValueModel(1, "mode", new List<ParameterRestriction> { first })));
		}

		[Fact]
		public void ADriveWithoutAG5ModelGetsNoDriveModel()
		{
			ICADevice mx2 = this.CreateDevice(this.catalog.FindConnection("3G3MX2-AB001", "10611060", ProtocolType.EtherCat_Tcp_MPI));

			// The MX2 has no G5 drive model, so the factory returns null instead of throwing.
			Assert.Null(DriveModelFactory.CreateDriveModel(mx2, new CultureInfo("en"), 1));
		}
	}
}
