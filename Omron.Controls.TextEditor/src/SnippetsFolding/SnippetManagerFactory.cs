namespace Omron.Controls.TextEditor.SnippetsFolding
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Sealed class which contains a method for retrieving an Object which 
    /// contains the compilations for Snippets and folding
    /// </summary>
    public sealed class SnippetManagerFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SnippetManagerFactory" /> class
        /// </summary>
        private SnippetManagerFactory()
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="ISnippetManager"/> based on the kind
        /// of device used. Since each drives has specific structure of syntax. This allows 
        /// to create appropriate objects for the current selected device. If the device isn't
        /// supported null is returned
        /// </summary>
        /// <param name="device">Object <see cref="ICADevice"/>which contains information
        /// of the connection, including the technical data of the device</param>
        /// <returns> Object <see cref="ISnippetManager"/> which contains the model used for specific
        /// drive</returns>
        public static ISnippetManager Create(ICADevice device)
        {
            // Device, Connection, Firmware, Model and Family must all be non-null, otherwise this
            // line throws before the switch runs.
            string drive = device.Connection.Firmware.Model.Family.Series;
            switch (drive)
            {
                // Series names are matched exactly and with case sensitivity. Any series not
                // listed gets null, which callers must handle.
                case "3G3MX2":
                case "MX2":
                case "3G3RX":
                case "RX":
                case "3G3LX":
                    return new EzsqSnippetsManager(device);
                default:
                    return null;
            }
        }
    }
}
