using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using Omron.Common.DataModel;
using Omron.Drives.Db.Catalog;
using Omron.Drives.Db.Mdb;

namespace Omron.Drives.Db
{
	/// <summary>
	/// The catalog database in an SQLite file, read through Mono.Data.Sqlite and the system libsqlite3. Open only
	/// keeps the path: every command runs on a connection of its own that closes with its reader, so readers can
	/// be nested and used from several threads. The extension (texts, units, options, help) is in the same file
	/// unless LoadDbExtension names another one, and can be read while the provider is closed.
	/// </summary>
	public class SqliteDataProvider : IExtDataProvider
	{
		#region Private data

		private volatile bool isOpen;
		private string databasePath = string.Empty;
		private string extensionPath = string.Empty;
		private int extensionLanguage = (int)LanguageType.English;

		#endregion

		#region Connection

		/// <summary>
		/// True between Open and Close.
		/// </summary>
		public bool IsOpen
		{
			get { return isOpen; }
		}

		/// <summary>
		/// Opens the catalog file; throws when it is missing or is no database.
		/// </summary>
		public void Open(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentException("The database path cannot be null or empty.", "path");
			}

			using (SqliteConnection connection = CreateConnection(path))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master", connection))
				{
					command.ExecuteScalar();
				}
			}

			databasePath = path;
			isOpen = true;
		}

		public void Close()
		{
			isOpen = false;
		}

		public void ForcedClose()
		{
			Close();
		}

		#endregion

		#region Catalog

		public DbDataReader GetTypes()
		{
			return ExecuteReader(CatalogQueries.Types);
		}

		public DbDataReader GetZones()
		{
			return ExecuteReader(CatalogQueries.Zones);
		}

		public DbDataReader GetApplications()
		{
			return ExecuteReader(CatalogQueries.Applications);
		}

		/// <summary>
		/// All languages; their captions are stored once, not per language.
		/// </summary>
		public DbDataReader GetLanguages(LanguageDataRequired required, string language)
		{
			return ExecuteReader(CatalogQueries.Languages);
		}

		public DbDataReader GetFamilies(int deviceType)
		{
			return ExecuteReader(CatalogQueries.Families, "@type", deviceType);
		}

		public DbDataReader GetModels(int deviceType, string configName)
		{
			return ExecuteReader(CatalogQueries.ModelsOfFamily, "@type", deviceType, "@config", configName);
		}

		public DbDataReader GetModels(string modelName)
		{
			return ExecuteReader(CatalogQueries.ModelsByName, "@name", modelName);
		}

		public DbDataReader GetModelsFromOptionBoardName(string optionBoardName)
		{
			return ExecuteReader(CatalogQueries.ModelsByOptionBoard, "@board", optionBoardName);
		}

		public DbDataReader GetVoltages(string seriesName)
		{
			return ExecuteReader(CatalogQueries.VoltagesOfSeries, "@series", seriesName);
		}

		public DbDataReader GetVoltageDescription(string seriesName, long displayType, string voltage)
		{
			return ExecuteReader(CatalogQueries.VoltageDescription, "@series", seriesName, "@display", displayType, "@voltage", voltage);
		}

		public DbDataReader GetMotorCapacityFromVoltageAndCapacity(string seriesName, long displayType, int motorCapacity, string voltage)
		{
			return ExecuteReader(CatalogQueries.CapacityDescription, "@series", seriesName, "@display", displayType,
				"@capacity", motorCapacity, "@voltage", voltage);
		}

		public DbDataReader GetFirmwares(int deviceModelId)
		{
			return ExecuteReader(CatalogQueries.Firmwares, "@model", deviceModelId);
		}

		public DbDataReader GetConnections(string modelName, int variationGroupId)
		{
			return ExecuteReader(CatalogQueries.Connections, "@name", modelName, "@group", variationGroupId);
		}

		/// <summary>
		/// The complete devices of an application (id N is mask bit N-1; 65535 is every application).
		/// </summary>
		public DataTable GetCompleteDevices(int applicationType)
		{
			return Fill(CatalogQueries.CompleteDevices, "@app", applicationType, "@bit", MaskBit(applicationType));
		}

		public DataTable GetVoltages()
		{
			return Fill(CatalogQueries.VoltageTable);
		}

		public DataTable GetMotorCapacities()
		{
			return Fill(CatalogQueries.CapacityTable);
		}

		#endregion

		#region Device

		public DbDataReader GetDeviceFunctions(string functionGroupId)
		{
			return ExecuteReader(DeviceQueries.Functions, "@group", functionGroupId);
		}

		public DbDataReader GetDeviceVariation(int variationGroupId, int firmwareNumber, int caseNumber, int caseVersion)
		{
			return ExecuteReader(DeviceQueries.DeviceBaseVariation, "@group", variationGroupId, "@firmware", firmwareNumber,
				"@caseNumber", caseNumber, "@caseVersion", caseVersion);
		}

		public DbDataReader GetDeviceVariation(int variationId)
		{
			return ExecuteReader(DeviceQueries.DeviceVariation, "@id", variationId);
		}

		public DbDataReader GetOptionBoardVariation(int optionBoardGroupId, int boardFirmware, int baseParameterGroupId)
		{
			return ExecuteReader(DeviceQueries.OptionBoardBaseVariation, "@group", optionBoardGroupId, "@firmware", boardFirmware,
				"@baseGroup", baseParameterGroupId);
		}

		public DbDataReader GetOptionBoardVariation(int variationId)
		{
			return ExecuteReader(DeviceQueries.OptionBoardVariation, "@id", variationId);
		}

		/// <summary>
		/// The editable parameters of a group: those of the model's database zone and of zone 0, visible in the
		/// user's zone.
		/// </summary>
		public DbDataReader GetParameters(int databaseZoneId, long parameterGroupId, long addressType, string language, int userZoneId)
		{
			return GetParameters("E", databaseZoneId, parameterGroupId, addressType, language, userZoneId);
		}

		public DbDataReader GetParametersControl(int zoneId, long parameterGroupId, long addressType)
		{
			return GetParameters("C", -1, parameterGroupId, addressType, DefaultLanguage, zoneId);
		}

		public DbDataReader GetParametersMonitor(int zoneId, long parameterGroupId, long addressType)
		{
			return GetParameters("M", -1, parameterGroupId, addressType, DefaultLanguage, zoneId);
		}

		public DbDataReader GetParametersSpecialVariations(int parameterId, int deviceModelId, string language)
		{
			return ExecuteReader(DeviceQueries.SpecialVariations, "@parameter", parameterId, "@model", deviceModelId);
		}

		public DbDataReader GetParameterCategories(int zoneId, int parameterId, bool isCategory, string language)
		{
			return ExecuteReader(isCategory ? DeviceQueries.Category : DeviceQueries.SubCategory, "@parameter", parameterId,
				"@zone", zoneId, "@zoneBit", MaskBit(zoneId), "@language", language);
		}

		public DbDataReader GetDeviceCurrents(long deviceModelId, string language)
		{
			return ExecuteReader(DeviceQueries.DeviceCurrents, "@model", deviceModelId);
		}

		public DbDataReader GetDeviceMotors(long deviceCurrentId, string language)
		{
			return ExecuteReader(DeviceQueries.DeviceMotors, "@current", deviceCurrentId, "@language", language);
		}

		public DbDataReader GetMotorData(string seriesName, string code, MotorDataType dataType)
		{
			return ExecuteReader(DeviceQueries.MotorData, "@type", (int)dataType, "@series", seriesName ?? string.Empty,
				"@code", code ?? string.Empty);
		}

		#endregion

		#region Function blocks

		public DbDataReader GetFunctionBlocksGroup(int functionBlockGroupId, string language)
		{
			return ExecuteReader(ExtensionQueries.FunctionBlocks, "@group", functionBlockGroupId);
		}

		public DbDataReader GetFunctionBlockArguments(int functionBlockCommandId, int functionBlockGroupId, string language)
		{
			return ExecuteReader(ExtensionQueries.FunctionBlockArguments, "@command", functionBlockCommandId, "@group", functionBlockGroupId);
		}

		#endregion

		#region Extension

		public void LoadDbExtension(string path, LanguageType language)
		{
			extensionPath = path ?? string.Empty;
			extensionLanguage = (int)language;
		}

		/// <summary>
		/// The text in the extension's language; "" when there is none.
		/// </summary>
		public string GetExtText(int textId, ExtTableName table)
		{
			return ExtensionScalar(ExtensionQueries.ExtText, "@table", table.ToString(), "@id", textId, "@lcid", extensionLanguage);
		}

		public ICAUnitExtRecord GetExtUnit(int unitId)
		{
			using (DbDataReader reader = ExecuteExtensionReader(ExtensionQueries.Unit, "@id", unitId))
			{
				if (!reader.Read())
				{
					return null;
				}

				return new UnitExtRecord(Convert.ToInt32(reader["UnitID"]), Convert.ToInt32(reader["UnitType"]), Convert.ToString(reader["Text"]));
			}
		}

		public IEnumerable<ICAOptionExtRecord> GetExtOptions(int optionId)
		{
			List<ICAOptionExtRecord> options = new List<ICAOptionExtRecord>();
			using (DbDataReader reader = ExecuteExtensionReader(ExtensionQueries.Options, "@id", optionId))
			{
				while (reader.Read())
				{
					options.Add(new OptionExtRecord(Convert.ToInt32(reader["OptionID"]), Convert.ToDouble(reader["OptionNumber"]),
						Convert.ToInt32(reader["OptionOrder"]), Convert.ToString(reader["Text"]), Convert.ToString(reader["Misc"])));
				}
			}

			return options;
		}

		/// <summary>
		/// The name of a text id in a language (a Languages caption such as "English"); "" when there is none.
		/// </summary>
		internal string GetName(int nameId, string language)
		{
			return ExtensionScalar(ExtensionQueries.Name, "@id", nameId, "@language", language);
		}

		internal string GetHelp(int helpId, string language)
		{
			return ExtensionScalar(ExtensionQueries.Help, "@id", helpId, "@language", language);
		}

		/// <summary>
		/// The version of the database (table DatabaseVersion) and the ids of the upgrades applied to it.
		/// </summary>
		internal void GetVersion(ref int major, ref int minor, IList<int> upgrades)
		{
			using (DbDataReader reader = ExecuteReader(ExtensionQueries.DatabaseVersion))
			{
				if (reader.Read())
				{
					major = Convert.ToInt32(reader["Major"]);
					minor = Convert.ToInt32(reader["Minor"]);
				}
			}

			using (DbDataReader reader = ExecuteReader(ExtensionQueries.Upgrades))
			{
				while (reader.Read())
				{
					upgrades.Add(Convert.ToInt32(reader["UpgradeID"]));
				}
			}
		}

		#endregion

		#region Private methods

		private const string DefaultLanguage = "English";

		private DbDataReader GetParameters(string kind, int databaseZoneId, long parameterGroupId, long addressType, string language, int userZoneId)
		{
			return ExecuteReader(DeviceQueries.Parameters, "@kind", kind, "@group", parameterGroupId, "@addressType", addressType,
				"@databaseZone", databaseZoneId, "@zone", userZoneId, "@zoneBit", MaskBit(userZoneId), "@language", language ?? string.Empty);
		}

		/// <summary>
		/// Bit of an id in a zone or application mask: id N is bit N-1 (0 when the id has no bit).
		/// </summary>
		private static long MaskBit(int id)
		{
			return (id >= 1 && id <= 62) ? (1L << (id - 1)) : 0;
		}

		private static SqliteConnection CreateConnection(string path)
		{
			return new SqliteConnection("Data Source=" + path + ";Version=3;FailIfMissing=True");
		}

		private DbDataReader ExecuteReader(string sql, params object[] parameters)
		{
			if (!isOpen)
			{
				throw new InvalidOperationException("The catalog database is not open.");
			}

			return ExecuteReader(databasePath, sql, parameters);
		}

		private DbDataReader ExecuteExtensionReader(string sql, params object[] parameters)
		{
			string path = string.IsNullOrEmpty(extensionPath) ? databasePath : extensionPath;
			if (string.IsNullOrEmpty(path))
			{
				throw new InvalidOperationException("The catalog database extension is not loaded.");
			}

			return ExecuteReader(path, sql, parameters);
		}

		private string ExtensionScalar(string sql, params object[] parameters)
		{
			using (DbDataReader reader = ExecuteExtensionReader(sql, parameters))
			{
				return (reader.Read() && !reader.IsDBNull(0)) ? Convert.ToString(reader[0]) : string.Empty;
			}
		}

		/// <summary>
		/// Runs a query on a connection of its own, closed with the reader.
		/// </summary>
		private static DbDataReader ExecuteReader(string path, string sql, object[] parameters)
		{
			SqliteConnection connection = CreateConnection(path);
			try
			{
				connection.Open();
				SqliteCommand command = CreateCommand(connection, sql, parameters);
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}

		private DataTable Fill(string sql, params object[] parameters)
		{
			if (!isOpen)
			{
				throw new InvalidOperationException("The catalog database is not open.");
			}

			using (SqliteConnection connection = CreateConnection(databasePath))
			using (SqliteDataAdapter adapter = new SqliteDataAdapter(CreateCommand(connection, sql, parameters)))
			{
				DataTable table = new DataTable();
				adapter.Fill(table);
				return table;
			}
		}

		/// <summary>
		/// A command with its parameters given as name, value pairs.
		/// </summary>
		private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, object[] parameters)
		{
			SqliteCommand command = new SqliteCommand(sql, connection);
			for (int i = 0; i + 1 < parameters.Length; i += 2)
			{
				command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
			}

			return command;
		}

		#endregion
	}
}
