using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	/// <summary>
	/// An upgrade applied to the catalog database.
	/// </summary>
	public class UpgradeVerBase
	{
		public UpgradeVerBase(int id)
		{
			Id = id;
		}

		public int Id { get; private set; }
	}

	/// <summary>
	/// Reads the version of a catalog database.
	/// </summary>
	public class UpgradeManager
	{
		/// <summary>
		/// Gives the major and minor version of the database and appends the upgrades applied to it.
		/// </summary>
		public void GetDatabaseVersionData(string database, ref int major, ref int minor, ref IList<UpgradeVerBase> upgrades, DataProviderType providerType)
		{
			SqliteDataProvider provider = (SqliteDataProvider)ProviderFactory.Instance.Create(providerType);
			List<int> upgradeIds = new List<int>();

			provider.Open(database);
			try
			{
				provider.GetVersion(ref major, ref minor, upgradeIds);
			}
			finally
			{
				provider.Close();
			}

			if (upgrades == null)
			{
				upgrades = new List<UpgradeVerBase>();
			}

			foreach (int id in upgradeIds)
			{
				upgrades.Add(new UpgradeVerBase(id));
			}
		}
	}
}
