namespace Omron.Drives.Core
{
    /// <summary>
    /// Creates the addresses.
    /// </summary>
    internal interface ICoreAddressManager
    {
        /// <summary>
        /// Creates an address.
        /// </summary>
        /// <returns>The address.</returns>
        IAddress Create();
    }
}
