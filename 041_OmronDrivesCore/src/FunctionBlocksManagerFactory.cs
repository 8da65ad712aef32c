namespace Omron.Drives.Core
{
#region Using Directives

using System;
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
        /// <returns>Always <c>null</c>; no function manager is provided.</returns>
        public ICAFunctionManager Create(IDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            ICAFunctionManager functionManager = null;
            return functionManager;
        }
    }
}
