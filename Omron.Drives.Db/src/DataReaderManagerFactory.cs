using System;
using System.Data.Common;
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	/// <summary>
	/// Creates the reader managers of the providers made by ProviderFactory.
	/// </summary>
	public sealed class DataReaderManagerFactory
	{
		private static readonly DataReaderManagerFactory instance = new DataReaderManagerFactory();

		private DataReaderManagerFactory()
		{
		}

		public static DataReaderManagerFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A manager for lookups only (names, units, options, help).
		/// </summary>
		public IDataReaderManager Create(IDataProvider provider, DataProviderType type)
		{
			return Create(null, provider, type);
		}

		/// <summary>
		/// A manager of the rows of a reader of the provider.
		/// </summary>
		public IDataReaderManager Create(DbDataReader reader, IDataProvider provider, DataProviderType type)
		{
			SqliteDataProvider sqliteProvider = provider as SqliteDataProvider;
			if (sqliteProvider == null)
			{
				throw new ArgumentException("The provider was not made by ProviderFactory.", "provider");
			}

			return new SqliteDataReaderManager(reader, sqliteProvider);
		}
	}
}
