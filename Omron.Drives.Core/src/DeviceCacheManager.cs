namespace Omron.Drives.Core
{
#region Using Directives

using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Omron.Common.DataModel;
using Omron.Common.Resources.I18N;

#endregion Using Directives

    /// <summary>
    /// DeviceCacheManager class.
    /// </summary>
    internal class DeviceCacheManager
    {
        /// <summary>
        /// The extension for the file that contains the .NET assembly.
        /// </summary>
        private const string DllExtension = ".dll";

        /// <summary>
        /// The extension for the file that contains the IDevice reference.
        /// </summary>
        private const string DevExtension = ".dev";

        /// <summary>
        /// An instance of class <see cref="BinaryFormatter"/> to serialize the objects into the
        /// file system.
        /// </summary>
        private BinaryFormatter binaryFormatter = new BinaryFormatter();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCacheManager"/> class.
        /// </summary>
        public DeviceCacheManager()
        {
            Logger = new TraceLogger();
        }

        /// <summary>
        /// Gets or sets the log.
        /// </summary>
        public ICALogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the output directory.
        /// </summary>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// Gets or sets the database version
        /// </summary>
        public string DatabaseVersion { get; set; }

        /// <summary>
        /// Gets or sets the current language
        /// </summary>
        public string CurrentLanguage { get; set; }

        /// <summary>
        /// Opens the cache.
        /// </summary>
        public void Open()
        {
            string cxdblFolder = Path.GetTempPath() + @"cxdbl\";
            string pchVersion = string.Format("{0}{1}{2}", GetType().Assembly.GetName().Version.Major.ToString(), ".", GetType().Assembly.GetName().Version.Minor.ToString());
            string pchBuild = GetType().Assembly.GetName().Version.Build.ToString();
            try
            {
                OutputDirectory = string.Format(@"{0}{1}\{2}\{3}\{4}\", cxdblFolder, pchVersion, pchBuild, DatabaseVersion, CurrentLanguage);
                if (!Directory.Exists(OutputDirectory))
                {
                    string dblVersionDirectory = cxdblFolder + pchVersion;
                    if (Directory.Exists(dblVersionDirectory))
                    {
                        DeleteCacheFileByFile(dblVersionDirectory);
                        DeleteEmptyDirectories(dblVersionDirectory);
                    }

                    Directory.CreateDirectory(OutputDirectory);
                }

                Logger.LogDebug("DeviceCacheManager", "Opening cache using directory " + OutputDirectory + ".");
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Opening cache using directory {0} failed. Error: {1}.", OutputDirectory, ex.Message);
                Logger.LogDebug("DeviceCacheManager", message);
            }
        }

        /// <summary>
        /// Closes the cache.
        /// </summary>
        public void Close()
        {
            if (string.IsNullOrEmpty(OutputDirectory))
            {
                throw new InvalidOperationException("Cache has not been opened.");
            }

            Logger.LogDebug("DeviceCacheManager", "Closing cache.");
        }

        /// <summary>
        /// Gets the path of the assembly cached for the device.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>The path of the assembly.</returns>
        public string GetAssemblyPath(ICADeviceConnection connection)
        {
            if (string.IsNullOrEmpty(OutputDirectory))
            {
                throw new InvalidOperationException("Cache has not been opened.");
            }

            return OutputDirectory + @"\" + DeviceCacheManager.EncodeName(connection) + DeviceCacheManager.DllExtension;
        }

        /// <summary>
        /// Returns the device if exists in this cache.
        /// </summary>
        /// <param name="connection">The connection information.</param>
        /// <returns>The device if exists in this cache.</returns>
        public Device Get(ICADeviceConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "connection cannot be null.");
            }

            if (string.IsNullOrEmpty(OutputDirectory))
            {
                throw new InvalidOperationException("Cache has not been opened.");
            }

            Device device = null;
            if (Exists(connection))
            {
                string fileName = EncodeFileName(connection);
                device = DeserializeFile(fileName) as Device;
            }

            return device;
        }

        /// <summary>
        /// Puts the device and the assembly with the compiled scripts in this cache.
        /// </summary>
        /// <param name="connection">The connection information.</param>
        /// <param name="device">The device.</param>
        /// <param name="compiledScript">The assembly with the compiled scripts.</param>
        public void Put(ICADeviceConnection connection, Device device, Assembly compiledScript)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "connection cannot be null.");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            if (compiledScript == null)
            {
                throw new ArgumentNullException("compiledScript", "compiledScript cannot be null.");
            }

            if (string.IsNullOrEmpty(OutputDirectory))
            {
                throw new InvalidOperationException("Cache has not been opened.");
            }

            if (!Exists(connection))
            {
                string fileName = EncodeFileName(connection);
                SerializeFile(fileName, device);
            }
        }

        /// <summary>
        /// Returns if the connection exists in the cache.
        /// </summary>
        /// <param name="connection">The connection information.</param>
        /// <returns>True it the connection exists in the cache.</returns>
        public bool Exists(ICADeviceConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "connection cannot be null.");
            }

            var encondedFileName = OutputDirectory + this.EncodeFileName(connection);

            return File.Exists(encondedFileName);
        }

        /// <summary>
        /// Encodes the file name.
        /// It is necessary to identify new firmware by different name from the firmware file name.
        /// </summary>
        /// <param name="connection">The connection</param>
        /// <returns>The encoded file name.</returns>
        private static string EncodeName(ICADeviceConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "connection cannot be null.");
            }

            string family = connection.Firmware.Model.Family.Type.Id.ToString("X", CultureInfo.InvariantCulture);

            string id = connection.Id.ToString("X8", CultureInfo.InvariantCulture);

            string firmwareVersion = connection.Firmware.Version.ToString("X8", CultureInfo.InvariantCulture);

            string type = Convert.ToInt32(connection.Type).ToString("X2");

            return family + id + firmwareVersion + type;
        }

        /// <summary>
        /// Deletes the cache file by file.
        /// </summary>
        /// <param name="dblVersionDirectory">The folder to delete.</param>
        private void DeleteCacheFileByFile(string dblVersionDirectory)
        {
            try
            {
                string[] oldDllFiles = Directory.GetFiles(dblVersionDirectory, string.Format("*{0}", DeviceCacheManager.DllExtension), SearchOption.AllDirectories);
                string filePath = string.Empty;
                foreach (string dllFilePath in oldDllFiles)
                {
                    try
                    {
                        File.Delete(dllFilePath);

                        filePath = dllFilePath.Replace(DeviceCacheManager.DllExtension, DeviceCacheManager.DevExtension);
                        File.Delete(filePath);
                    }
                    catch (Exception ex)
                    {
                        string message = string.Format(CultureInfo.InvariantCulture, "The old file cannot be deleted. Error: {0}.", ex.Message);
                        Logger.LogDebug("DeviceCacheManager", message);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Error deleting old cache. Error: {0}.", ex.Message);
                Logger.LogDebug("DeviceCacheManager", message);
            }
        }

        /// <summary>
        /// Deletes the empty directories.
        /// </summary>
        /// <param name="dblVersionDirectory">The folder to delete.</param>
        private void DeleteEmptyDirectories(string dblVersionDirectory)
        {
            try
            {
                string[] cacheDirectories = Directory.GetDirectories(dblVersionDirectory);
                foreach (string cacheDirectory in cacheDirectories)
                {
                    try
                    {
                        if (Directory.GetFiles(cacheDirectory, "*.*", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(cacheDirectory, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = string.Format(CultureInfo.InvariantCulture, "Error deleting empty directories. Error: {0}.", ex.Message);
                        Logger.LogDebug("DeviceCacheManager", message);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Error deleting old cache. Error: {0}.", ex.Message);
                Logger.LogDebug("DeviceCacheManager", message);
            }
        }

        /// <summary>
        /// Encodes the name adding the .dev extension at the end to identify the file type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>The name encoded.</returns>
        private string EncodeFileName(ICADeviceConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "connection cannot be null.");
            }

            string encodedName = DeviceCacheManager.EncodeName(connection);

            return encodedName + DevExtension;
        }

        /// <summary>
        /// It serializes the object <paramref name="obj"/> with informations about the device to <paramref name="fileName"/>.
        /// </summary>
        /// <param name="fileName">File name to serialize the device and the assembly.</param>
        /// <param name="obj">The object to be serialized.</param>
        private void SerializeFile(string fileName, object obj)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName", "fileName cannot be null.");
            }

            if (obj == null)
            {
                throw new ArgumentNullException("obj", "obj cannot be null.");
            }

            if (string.IsNullOrEmpty(OutputDirectory))
            {
                throw new InvalidOperationException("Cache has not been opened.");
            }

            Logger.LogDebug("DeviceCacheManager", "Putting file " + OutputDirectory + fileName + " to cache.");
            FileStream fileStream = new FileStream(OutputDirectory + fileName, FileMode.Create, FileAccess.Write);
            this.binaryFormatter.Serialize(fileStream, obj);
            fileStream.Close();
        }

        /// <summary>
        /// It deserializes the file <paramref name="fileName"/> into an object that represents a device.
        /// </summary>
        /// <param name="fileName">File to obtain the device from.</param>
        /// <returns>
        /// The device.
        /// </returns>
        private object DeserializeFile(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName", "fileName cannot be null.");
            }

            if (string.IsNullOrEmpty(OutputDirectory))
            {
                throw new InvalidOperationException("Cache has not been opened.");
            }

            object device = null;
            try
            {
                Logger.LogDebug("DeviceCacheManager", "Getting file " + OutputDirectory + fileName + " from cache.");
                FileStream fileStream = new FileStream(OutputDirectory + fileName, FileMode.Open, FileAccess.Read);
                device = this.binaryFormatter.Deserialize(fileStream);
                fileStream.Close();
            }
            catch (FileNotFoundException ex)
            {
                Logger.LogError("DeviceCacheManager", ex.Message);
                Logger.LogError("DeviceCacheManager", ex.FileName);
                Logger.LogError("DeviceCacheManager", ex.FusionLog);
            }

            return device;
        }
    }
}
