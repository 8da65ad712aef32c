using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Omron.Common.DataModel;
using Omron.Drives.Catalog;
using Omron.Drives.Core;
using Omron.Drives.Views;

namespace FunctionViews.Tests
{
	/// <summary>
	/// The smallest host the views ask for, until the program's start (Omron.Drives.Framework) has its main
	/// window: the device, every action id of ActionConstants and the Properties the start sets.
	/// </summary>
	internal sealed class TestContext : IContext, IActionManager
	{
		private sealed class TestAction : IAction
		{
			public string Id { get; set; }
			public string Text { get { return Id; } }
			public bool Enabled { get; set; }
			public bool Visible { get; set; }
			public bool Checked { get; set; }
		}

		public TestContext(ICADevice device)
		{
			Device = device;
			Actions = typeof(ActionConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
				.Select(f => (string)f.GetValue(null)).ToDictionary(id => id, id => (IAction)new TestAction { Id = id });
			Properties = new Dictionary<string, object> { { "Language", 0 }, { "Application", ApplicationType.CXDrive }, { "Zone", ZoneType.Europe } };
			Executed = new List<string>();
		}

		public ICADevice Device { get; private set; }
		public ICALogger Logger { get { return null; } }
		public ICAProgressMonitor Monitor { get { return null; } }
		public IActionManager ActionManager { get { return this; } }
		public Dictionary<string, object> Properties { get; private set; }
		public IDictionary<string, IAction> Actions { get; private set; }
		public List<string> Executed { get; private set; }

		public void Execute(IAction action, params object[] args)
		{
			Executed.Add(action.Id);
		}

		public void ShowHelp(int helpId)
		{
			Executed.Add("Help " + helpId);
		}

		public void ShowExternalHelp(string helpStr)
		{
			Executed.Add("Help " + helpStr);
		}
	}

	/// <summary>Answers every question of the drive with Yes, never showing a dialog.</summary>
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

	/// <summary>The drives of the catalog (Catalog.db beside the tests), made by DeviceFactory as the start makes them.</summary>
	internal static class Drives
	{
		public static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.db");

		private static string jobDatabase;

		public const string G5 = "R88D-KN01H-ECT";

		/// <summary>A copy of the catalog with the rows of JobRows.sql (an SX drive, the G5's damping parameters).</summary>
		public static string JobDatabase
		{
			get
			{
				if (jobDatabase == null)
				{
					string path = Path.Combine(Path.GetTempPath(), "FunctionViews.Tests." + Guid.NewGuid().ToString("N") + ".db");
					File.Copy(Database, path);
					using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + path))
					{
						connection.Open();
						using (var command = connection.CreateCommand())
						{
							command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JobRows.sql"));
							command.ExecuteNonQuery();
						}
					}
					jobDatabase = path;
				}
				return jobDatabase;
			}
		}

		public const string Mx2 = "3G3MX2-AB001";

		/// <summary>Creates a drive of the given model; a port other than 0 points its connection at a drive stand-in.</summary>
		public static ICADevice Create(string database, string model, int port, ICAMessageBox messages = null)
		{
			CatalogManager catalog = new CatalogManager(DataProviderType.SQLite, LanguageType.English) { Database = database };
			catalog.Open();
			catalog.CurrentZone = catalog.FindZone(ZoneType.Europe);
			catalog.GetDevices();
			DeviceFactory factory = (DeviceFactory)DeviceFactory.Instance;
			factory.CatalogManager = catalog;
			factory.Database = database;
			factory.CurrentLanguage = catalog.CurrentLanguage;
			factory.CurrentZone = catalog.CurrentZone;
			factory.CurrentApplication = catalog.CurrentApplication;
			factory.CurrentProviderType = DataProviderType.SQLite;
			factory.Logger = new Omron.Drives.Core.TraceLogger();
			factory.InitializeDriveRules = false;
			ICADeviceConnection connection = model == G5
				? catalog.FindConnectionByPlateName(G5, 4096, ProtocolType.EtherCat_Tcp_MPI)
				: catalog.FindConnection(Mx2, "10611060", ProtocolType.EtherCat_Tcp_MPI);
			if (port != 0)
			{
				connection.ConfigString = connection.ConfigString.Replace("PORT:9600;", "PORT:" + port + ";");
			}
			return factory.Create(connection, null, messages);
		}
	}
}
