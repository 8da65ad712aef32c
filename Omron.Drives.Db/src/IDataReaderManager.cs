using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	/// <summary>
	/// Typed reads of the current row of a provider's reader, and the lookups (names, units, options, help)
	/// that go with it.
	/// </summary>
	public interface IDataReaderManager
	{
		#region Current row

		int GetInt32(string column);

		long GetInt64(string column);

		double GetDouble(string column);

		bool GetBool(string column);

		/// <summary>
		/// The column's text; "" for NULL.
		/// </summary>
		string GetString(string column);

		bool IsNull(string column);

		/// <summary>
		/// The name of the row in the query's language.
		/// </summary>
		string GetName(ExternalQueriesName query, string language);

		/// <summary>
		/// The unit of the row.
		/// </summary>
		ICAUnitExtRecord GetUnits(ExternalQueriesName query, string language);

		#endregion

		#region Lookups

		string GetUnitText(int unitId, string language);

		ICAUnitExtRecord GetUnitFromID(int unitId, string language);

		IEnumerable<ICAOptionExtRecord> GetParameterOptions(int optionId, string language);

		string GetHelp(int helpId, string language);

		string GetNameFromID(string language, int nameId);

		#endregion
	}
}
