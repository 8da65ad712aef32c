namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System.Collections.Generic;
    using Omron.Drives.Comm.MiddlewareProviderData;

    /// <summary>
    /// Factory of middleware provider objects.
    /// </summary>
    public static class MiddlewareProviderFactory
    {
        /// <summary>
        /// The key of the options table entry containing the device connection reference.
        /// </summary>
        public const string CXServerDeviceConnectionKey = "CXServerDeviceConnection";

        /// <summary>
        /// Gets the implementation of <see cref="IMiddlewareProvider"/> based on the specified type.
        /// </summary>
        /// <param name="type">The type of provider requested.</param>
        /// <param name="options">
        /// A table of options the provider may need to work.
        /// </param>
        /// <returns>
        /// An implementation of <see cref="IMiddlewareProvider"/> ready for <see cref="IMiddlewareProvider.Initialize"/> to
        /// be called on it, or null if the type is not supported.
        /// </returns>
        public static IMiddlewareProvider Create(MiddlewareProviderType type, Dictionary<string, object> options = null)
        {
            IMiddlewareProvider result = null;
            // Unknown types fall through and return null, so callers must check the result.
            switch (type)
            {
                case MiddlewareProviderType.CXServer:
                    result = new CXServerProvider();
                    break;
                case MiddlewareProviderType.CXServerRawFins:
                    // Only Raw mode is wrapped in the reliability proxy; the other providers are
                    // returned bare.
                    result = new ReliableCXServerRawFinsProxy(new CXServerRawFinsProvider());
                    break;
                case MiddlewareProviderType.Socket:
                    result = new FinsSocketProvider();
                    break;
                case MiddlewareProviderType.Direct:
                    result = new DirectMiddlewareProvider();
                    break;
                case MiddlewareProviderType.Nex:
                    result = new NEXMiddlewareProvider();
                    break;
            }

            return result;
        }
    }
}
