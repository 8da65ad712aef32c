namespace Omron.Controls.TextEditor.AutoComplete
{
    using System.Globalization;
    using Omron.Common.DataModel;

    /// <summary>
    /// Names the caches of the auto complete factory.
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// Gives the cache key of a connection: its protocol and configuration, so that two
        /// drives on different connections get different keys.
        /// </summary>
        /// <param name="connection">The connection; null for a drive without one.</param>
        /// <returns>The key.</returns>
        public static string EncodeName(ICADeviceConnection connection)
        {
            if (connection == null)
            {
                return string.Empty;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", connection.Type, connection.ConfigString, connection.GatewayConfigString);
        }
    }
}
