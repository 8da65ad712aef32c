/*
 * Creates ICADevice instances by handing each request to a device factory loaded at runtime from
 * an assembly in this assembly's folder. Create checks the settings and the connection. On the
 * first call it builds the inner factory and copies the four settings into it once, so reassigning
 * them later does not reach that factory. Dispose releases the inner factory if Create has built
 * one.
 */
using System;
using System.Reflection;

namespace Omron.Drives.Dbl
{
    using Omron.Common.DataModel;

    public class DriveFactory : IDisposable
    {
        #region "Constructor"
        public DriveFactory()
        { }
        #endregion

        #region "IDisposable Members"
        /// <summary>
        /// Does nothing before the first Create. The direct cast requires the loaded factory to
        /// implement IDisposable.
        /// </summary>
        public void Dispose()
        {
            if (this.factory != null)
            {
                ((IDisposable)this.factory).Dispose();
            }
        }
        #endregion

        #region "Public Properties"
        public ICAApplication CurrentApplication { get; set; }
        public ICALanguage CurrentLanguage { get; set; }
        public ICAZone CurrentZone { get; set; }
        public string Database { get; set; }
        #endregion

        #region "Public Functions"
        /// <summary>
        /// Create instance of ICADevice based on connection details.
        /// </summary>
        /// <param name="connection">Definition of ICADevice.</param>
        /// <param name="monitor">Override the default communications progress monitor which is not used.</param>
        /// <returns>An ICADevice instance based on your connection string.</returns>
        public ICADevice Create(ICADeviceConnection connection, ICAProgressMonitor monitor)
        {
            // The checks run in this order, so only the first missing setting is named in the
            // exception.
            if (this.CurrentLanguage == null)
            {
                throw new ArgumentNullException("CurrentLanguage", "Please assign a language.");
            }

            if (this.CurrentZone == null)
            {
                throw new ArgumentNullException("CurrentZone", "Please assign a zone.");
            }

            if (this.CurrentApplication == null)
            {
                throw new ArgumentNullException("CurrentApplication", "Please assign an application filter.");
            }

            if (this.Database == null)
            {
                throw new ArgumentNullException("Database", "Please setup the database path.");
            }

            if (connection == null)
            {
                throw new ArgumentNullException("connection", "The connection was null");
            }

            // The inner factory is built once and reused by every later Create call on this
            // instance.
            if (this.factory == null)
            {
                factory = this.CreateFactory("CXDrive.dll", "Omron.Drives.SysDrive.DeviceFactory");

                factory.CurrentApplication = this.CurrentApplication;
                factory.CurrentLanguage = this.CurrentLanguage;
                factory.CurrentZone = this.CurrentZone;
                factory.Database = this.Database;
            }

            return factory.Create(connection, monitor);
        }

        ICADeviceFactory CreateFactory(string assemblyName, string factoryClass)
        {
            ICADeviceFactory result = null;

            // get current path of the dlls;
            string path = this.GetType().Assembly.Location;
            // Keeps the folder part of this assembly's path so the target assembly is looked for
            // beside it.
            path = path.Substring(0, path.LastIndexOf('\\'));

            path = path + "\\" + assemblyName;

            Assembly assembly = null;
            try
            {
                // Reads the assembly identity from the file and loads it by that name. Any
                // failure, such as a missing or unreadable file, is rethrown as CAException
                // carrying the original message.
                AssemblyName name = AssemblyName.GetAssemblyName(path);
                assembly = AppDomain.CurrentDomain.Load(name);
            }
            catch (Exception e)
            {
                throw new CAException("Cannot load CXDrive.dll for legacy support. Message:" + e.Message);
            }

            // Yields null if the type is not found or does not implement ICADeviceFactory, and
            // both cases end in the CAException below.
            result = assembly.CreateInstance(factoryClass) as ICADeviceFactory;

            if (result == null)
            {
                throw new CAException("Cannot CXDrive.dll legacy factory.");
            }

            return result;
        }
        #endregion

        #region Members
        private ICADeviceFactory factory;
        #endregion
    }
}
