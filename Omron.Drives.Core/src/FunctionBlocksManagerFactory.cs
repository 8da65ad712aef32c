namespace Omron.Drives.Core
{
#region Using Directives

using System;
using System.Reflection;
using Omron.Common.DataModel;

#endregion Using Directives

    /// <summary>
    /// Instantiate the function blocks.
    /// </summary>
    public class FunctionBlocksManagerFactory
    {
        /// <summary>
        /// The instace for this singleton class.
        /// </summary>
        private static FunctionBlocksManagerFactory instance;

        /// <summary>
        /// Initializes static members of the <see cref="FunctionBlocksManagerFactory"/> class.
        /// </summary>
        static FunctionBlocksManagerFactory()
        {
            instance = new FunctionBlocksManagerFactory();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="FunctionBlocksManagerFactory"/> class from being created.
        /// </summary>
        private FunctionBlocksManagerFactory()
        {
        }

        /// <summary>
        /// Gets the unique instance for the class <see cref="FunctionBlocksManagerFactory"/>.
        /// </summary>
        public static FunctionBlocksManagerFactory Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returns the <see cref="ICAFunctionManager"/> related to the <see cref="IDevice"/>.
        /// </summary>
        /// <param name="device">The device to create the FunctionManager.</param>
        /// <returns>The initialized function manager of the function blocks part, found by name as that part builds on
        /// this one; <c>null</c> when the part is absent or the device has no function blocks on this connection.</returns>
        public ICAFunctionManager Create(IDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            ICAFunctionManager functionManager = null;
            Type type = Type.GetType("Omron.Drives.FunctionBlocks.CAFunctionManager, Omron.Drives.FunctionBlocks");
            if (type != null && device is BaseDevice)
            {
                // Initialize reads the function blocks back through device.FunctionManager, so it is set first.
                ((BaseDevice)device).FunctionManager = functionManager = (ICAFunctionManager)Activator.CreateInstance(type, device, DeviceFactory.Instance.CurrentLanguage);
                try
                {
                    type.GetMethod("Initialize").Invoke(functionManager, new object[] { DeviceFactory.Instance.Database });
                }
                catch (TargetInvocationException ex) when (ex.InnerException is CAException)
                {
                    // A connection that cannot carry drive programs (EtherCAT) has no function manager.
                    functionManager = null;
                }

                functionManager = functionManager != null && functionManager.SupportedFunctions.Count > 0 ? functionManager : null;
            }

            return functionManager;
        }
    }
}
