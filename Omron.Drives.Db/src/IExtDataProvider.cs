using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	/// <summary>
	/// A provider with a database extension: texts, units and options read in the language it was loaded with.
	/// </summary>
	public interface IExtDataProvider : IDataProvider
	{
		/// <summary>
		/// Sets the extension database and its language; an empty path means the extension lives in the
		/// database given to Open.
		/// </summary>
		void LoadDbExtension(string path, LanguageType language);

		string GetExtText(int textId, ExtTableName table);

		ICAUnitExtRecord GetExtUnit(int unitId);

		IEnumerable<ICAOptionExtRecord> GetExtOptions(int optionId);
	}
}
