using System;
using System.Collections.Generic;
using System.Data.Common;
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	/// <summary>
	/// Reads the current row of a reader of the SQLite provider: NULL gives "" for text and 0 or false for
	/// numbers; names and units are the Name, UnitID, UnitType and UnitText columns of the provider's queries.
	/// Lookups go to the provider's extension.
	/// </summary>
	internal class SqliteDataReaderManager : IDataReaderManager
	{
		private readonly DbDataReader reader;
		private readonly SqliteDataProvider provider;

		public SqliteDataReaderManager(DbDataReader reader, SqliteDataProvider provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}

			this.reader = reader;
			this.provider = provider;
		}

		#region Current row

		public int GetInt32(string column)
		{
			object value = GetValue(column);
			return value == DBNull.Value ? 0 : Convert.ToInt32(value);
		}

		public long GetInt64(string column)
		{
			object value = GetValue(column);
			return value == DBNull.Value ? 0L : Convert.ToInt64(value);
		}

		public double GetDouble(string column)
		{
			object value = GetValue(column);
			return value == DBNull.Value ? 0.0 : Convert.ToDouble(value);
		}

		public bool GetBool(string column)
		{
			object value = GetValue(column);
			return value != DBNull.Value && Convert.ToBoolean(value);
		}

		public string GetString(string column)
		{
			object value = GetValue(column);
			return value == DBNull.Value ? string.Empty : Convert.ToString(value);
		}

		public bool IsNull(string column)
		{
			return GetValue(column) == DBNull.Value;
		}

		public string GetName(ExternalQueriesName query, string language)
		{
			return GetString("Name");
		}

		public ICAUnitExtRecord GetUnits(ExternalQueriesName query, string language)
		{
			return new UnitExtRecord(GetInt32("UnitID"), GetInt32("UnitType"), GetString("UnitText"));
		}

		#endregion

		#region Lookups

		/// <summary>
		/// Unit texts are the same in every language.
		/// </summary>
		public string GetUnitText(int unitId, string language)
		{
			ICAUnitExtRecord unit = provider.GetExtUnit(unitId);
			return unit == null ? string.Empty : unit.Text;
		}

		public ICAUnitExtRecord GetUnitFromID(int unitId, string language)
		{
			return provider.GetExtUnit(unitId);
		}

		/// <summary>
		/// Option captions are the same in every language.
		/// </summary>
		public IEnumerable<ICAOptionExtRecord> GetParameterOptions(int optionId, string language)
		{
			return provider.GetExtOptions(optionId);
		}

		public string GetHelp(int helpId, string language)
		{
			return provider.GetHelp(helpId, language);
		}

		public string GetNameFromID(string language, int nameId)
		{
			return provider.GetName(nameId, language);
		}

		#endregion

		private object GetValue(string column)
		{
			if (reader == null)
			{
				throw new InvalidOperationException("This reader manager has no reader.");
			}

			return reader[column];
		}
	}
}
