using System.Reflection;

// The view settings (049 RegistrySettingsSerializer) are kept under the entry assembly's title and version, and a
// compiled drive program carries them in 12 characters each (045 EzSQCodeParser).
[assembly: AssemblyTitle("Drive Config")]
[assembly: AssemblyProduct("Drive Configuration")]
[assembly: AssemblyCompany("Omron")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0")]
