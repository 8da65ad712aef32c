using System.Collections.Generic;
using System.Linq;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// The catalogue of device types, zones, applications and languages loaded from Database. Call
    /// Open before any Find method and Close to release it. Each Find method returns null when
    /// nothing matches, so callers must check the result. FindConnection and
    /// FindConnectionByIdentifier both key on model code, firmware version and protocol, and differ
    /// only in how the match is made. FindModelsByOptionBoard returns a list, but it may also be
    /// null when nothing matches.
    /// </summary>
    public interface ICACatalogManager
    {
        #region Properties

        /// <summary>
        /// Gets the current/available device types.
        /// </summary>
        /// <value>The available types.</value>
        ICollection<ICADeviceType> Types { get; }

        /// <summary>
        /// Gets the current/available zones.
        /// </summary>
        /// <value>The available zones.</value>
        ICollection<ICAZone> Zones { get; }

        /// <summary>
        /// Gets the current/available  applications.
        /// </summary>
        /// <value>The available applications.</value>
        ICollection<ICAApplication> Applications { get; }

        /// <summary>
        /// Gets the current/available languages.
        /// </summary>
        /// <value>The available languages.</value>
        ICollection<ICALanguage> Languages { get; }

        /// <summary>
        /// Gets or sets the current zone.
        /// </summary>
        /// <value>The current zone.</value>
        ICAZone CurrentZone { get; set; }

        /// <summary>
        /// Gets or sets the current application.
        /// </summary>
        /// <value>The current application.</value>
        ICAApplication CurrentApplication { get; set; }

        /// <summary>
        /// Gets or sets the current language.
        /// </summary>
        /// <value>The current language.</value>
        ICALanguage CurrentLanguage { get; set; }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>The database.</value>
        string Database { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Loads data from storage.
        /// </summary>
        void Open();

        /// <summary>
        /// Releases data from memory.
        /// </summary>
        void Close();

        /// <summary>
        /// Finds the specified model according with its model code.
        /// </summary>
        /// <param name="modelCode">The model code.</param>
        /// <returns>The found model or <c>null</c> if none can be found.</returns>
        ICADeviceModel FindModel(string modelCode);

        /// <summary>
        /// Finds the specified model name according with its model code.
        /// </summary>
        /// <param name="modelCode">The model code.</param>
        /// <returns>The name of the found model or <c>null</c> if none can be found.</returns>
        string FindModelName(string modelCode);

        /// <summary>
        /// Finds the specified models according with its option board name.
        /// </summary>
        /// <param name="optionBoardCode">The option board code.</param>
        /// <returns>The found models or <c>null</c> if none can be found.</returns>
        List<ICADeviceModel> FindModelsByOptionBoard(string optionBoardCode);

        /// <summary>
        /// Finds the specified family according with its family code.
        /// </summary>
        /// <param name="familyCode">The family code.</param>
        /// <returns>The found family or <c>null</c> if none can be found.</returns>
        ICADeviceFamily FindFamily(string familyCode);

        /// <summary>
        /// Finds the specified connection according with its model code and firmware.
        /// </summary>
        /// <param name="modelCode">The model code.</param>
        /// <param name="firmware">The firmware version.</param>
        /// <param name="protocol">The protocol.</param>
        /// <returns>The found connection or <c>null</c> if none can be found.</returns>
        ICADeviceConnection FindConnection(string modelCode, int firmware, ProtocolType protocol);

        /// <summary>
        /// Finds the specified by identifier.
        /// </summary>
        /// <param name="modelCode">The model code.</param>
        /// <param name="firmware">The firmware version.</param>
        ICADeviceConnection FindConnectionByIdentifier(string modelCode, int firmware, ProtocolType protocol);

        /// <summary>
        /// Finds the specified language.
        /// </summary>
        /// <param name="id">The language identifier.</param>
        /// <returns>The found language or <c>null</c> if none can be found.</returns>
        ICALanguage FindLanguage(LanguageType id);

        /// <summary>
        /// Finds the specified application.
        /// </summary>
        /// <param name="id">The application identifier.</param>
        /// <returns>The found application or <c>null</c> if none can be found.</returns>
        ICAApplication FindApplication(ApplicationType id);

        /// <summary>
        /// Finds the specified zone.
        /// </summary>
        /// <param name="id">The zone identifier.</param>
        /// <returns>The found zone or <c>null</c> if none can be found.</returns>
        ICAZone FindZone(ZoneType id);

        #endregion
    }
}
