using System;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Builds base devices from a connection description. The application, language, zone,
    /// database, logger and flags set here form the context for each device created, so set them
    /// before calling Create. The factory is disposable.
    /// </summary>
    public interface ICABaseDeviceFactory : IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the device application.
        /// </summary>
        /// <value>The device application.</value>
        ICAApplication CurrentApplication { get; set; }

        /// <summary>
        /// Gets or sets the device language.
        /// </summary>
        /// <value>The device language.</value>
        ICALanguage CurrentLanguage { get; set; }

        /// <summary>
        /// Gets or sets the device zone.
        /// </summary>
        /// <value>The device zone.</value>
        ICAZone CurrentZone { get; set; }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>The database.</value>
        string Database { get; set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        ICALogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the boolean flag that enables/disables compatibility with 'special' firmwares.
        /// </summary>
        /// <value>The compatibility flag.</value>
        bool ApplySpecialFirmwareCompatibility { get; set; }

        /// <summary>
        /// Gets or sets value used to indicate if master commands are to be supported.
        /// </summary>
        /// <value>The master command support flag.</value>
        bool SupportMasterCommands { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the specified device using the protocol passed.
        /// </summary>
        /// <param name="protocol">The device connection protocol.</param>
        /// <returns>The created device.</returns>
        ICABaseDevice Create(ICADeviceConnection protocol);

        /// <summary>
        /// Creates the specified device using the protocol passed.
        /// </summary>
        /// <param name="protocol">The device connection protocol.</param>
        /// <param name="monitor">The progress monitor.</param>
        /// <returns>The created device.</returns>
        ICABaseDevice Create(ICADeviceConnection protocol, ICAProgressMonitor monitor);

        /// <summary>
        /// Creates the specified device using the protocol passed.
        /// </summary>
        /// <param name="protocol">The device connection protocol.</param>
        /// <param name="monitor">The progress monitor.</param>
        /// <param name="messages">The message box.</param>
        /// <returns>The created device.</returns>
        ICABaseDevice Create(ICADeviceConnection protocol, ICAProgressMonitor monitor, ICAMessageBox messages);

        #endregion
    }
}
