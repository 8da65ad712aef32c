using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	/// <summary>
	/// Creates the catalog data providers. Every provider type is served by the SQLite provider: the Access,
	/// OleDb, Mdb and CSV catalogs are kept as SQLite files.
	/// </summary>
	public sealed class ProviderFactory
	{
		private static readonly ProviderFactory instance = new ProviderFactory();

		private ProviderFactory()
		{
		}

		public static ProviderFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A new provider, not yet open.
		/// </summary>
		public IDataProvider Create(DataProviderType type)
		{
			switch (type)
			{
				case DataProviderType.AccessSql:
				case DataProviderType.SQLite:
				case DataProviderType.OleDb:
				case DataProviderType.Mdb:
				case DataProviderType.CSV:
					return new SqliteDataProvider();
				default:
					throw new ArgumentOutOfRangeException("type", type, "Unknown data provider type.");
			}
		}
	}
}
