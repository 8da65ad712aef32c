// Stand-in for DevExpress.Skins.SkinManager and SkinContainer: the list of registered skin names.
namespace DevExpress.Skins
{
	using System.Collections.Generic;

	/// <summary>A registered skin.</summary>
	public class SkinContainer
	{
		public SkinContainer(string skinName)
		{
			SkinName = skinName;
		}

		public string SkinName { get; private set; }
	}

	/// <summary>The registered skins, looked up by name.</summary>
	public class SkinContainerCollection : List<SkinContainer>
	{
		public SkinContainer this[string name]
		{
			get { return Find(s => s.SkinName == name); }
		}
	}

	/// <summary>Keeps the registered skins.</summary>
	public class SkinManager
	{
		internal const string DefaultSkinName = "Caramel";
		private static readonly SkinManager defaultManager = new SkinManager();

		private SkinManager()
		{
			Skins = new SkinContainerCollection();
			foreach (string name in new[] { DefaultSkinName, "Money Twins", "Lilian", "The Asphalt World", "iMaginary", "Black", "Blue" })
			{
				Skins.Add(new SkinContainer(name));
			}
		}

		public static SkinManager Default
		{
			get { return defaultManager; }
		}

		public SkinContainerCollection Skins { get; private set; }
	}
}
