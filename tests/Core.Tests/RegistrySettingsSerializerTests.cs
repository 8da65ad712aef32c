/*
 * Round-trip a view's settings through the registry serializer. View hands its dictionary to
 * Serialize through OnSettingsSave and gets the stored values back through OnSettingsLoad. The
 * load uses a fresh serializer opened after the first one is closed. The product name carries a
 * new GUID, so each run writes its own registry subtree, and the finally block deletes it even
 * when an assertion fails.
 */
namespace Core.Tests
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Win32;
	using Omron.Drives;
	using Omron.Drives.Views;
	using Xunit;

	public class RegistrySettingsSerializerTests
	{
		private class View : ISettingsSerializable
		{
			public Dictionary<string, object> Settings = new Dictionary<string, object>();

			public string Id { get { return "AlarmsView"; } }

			public void OnSettingsSave(IDictionary<string, object> props)
			{
				foreach (var setting in Settings)
				{
					props[setting.Key] = setting.Value;
				}
			}

			public void OnSettingsLoad(IDictionary<string, object> props)
			{
				Settings = new Dictionary<string, object>(props);
			}
		}

		[Fact]
		public void ViewSettingsComeBackFromTheRegistry()
		{
			string product = "CoreTests" + Guid.NewGuid().ToString("N");
			try
			{
				var saved = new View();
				saved.Settings["AlarmTraceIndexColumn.Width"] = 120;
				saved.Settings["Caption"] = "Alarms";
				var serializer = new RegistrySettingsSerializer("1.0", product);
				serializer.Serialize(saved);
				serializer.Close();

				var loaded = new View();
				serializer = new RegistrySettingsSerializer("1.0", product);
				serializer.Deserialize(loaded);
				serializer.Close();

				// The width must come back as the integer 120, so the stored value keeps its type.
				Assert.Equal(120, loaded.Settings["AlarmTraceIndexColumn.Width"]);
				Assert.Equal("Alarms", loaded.Settings["Caption"]);
			}
			finally
			{
				Registry.CurrentUser.OpenSubKey(@"Software\Omron", true).DeleteSubKeyTree(product);
			}
		}
	}
}
