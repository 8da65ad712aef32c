using Omron.Drives.Catalog;

// The catalog database version; on Windows it names the folder DBPath\DriveDB\<version> of the catalog.
[assembly: DBVersion("1.0")]
