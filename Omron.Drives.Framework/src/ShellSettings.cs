/*
 * Reads start-up settings from the application's appSettings and uses a default for each missing
 * key.
 */
namespace Omron.Drives.Framework
{
	#region using

	using System;
	using System.Configuration;
	using System.Globalization;
	using System.IO;

	#endregion

	/// <summary>
	/// The settings of the start: the catalog database and where the drives answer.
	/// </summary>
	public class ShellSettings
	{
		public string CatalogDatabase { get; set; }

		public string DriveAddress { get; set; }

		public int DrivePort { get; set; }

		public static ShellSettings FromConfiguration()
		{
			var settings = ConfigurationManager.AppSettings;
			// A DrivePort value that is not an integer throws instead of falling back to the
			// default, and an absolute CatalogDatabase path replaces the base directory.
			return new ShellSettings
			{
				CatalogDatabase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["CatalogDatabase"] ?? "Catalog.db"),
				DriveAddress = settings["DriveAddress"] ?? "127.0.0.1",
				DrivePort = int.Parse(settings["DrivePort"] ?? "9600", CultureInfo.InvariantCulture)
			};
		}
	}
}
