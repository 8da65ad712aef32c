namespace Omron.Common.DataModel
{
    /// <summary>
    /// Naming data for a device. ApplicationMask and ZoneMask are bit masks that limit the
    /// applications and zones the device belongs to.
    /// </summary>
    public interface ICADeviceName
    {
        #region Properties

        /// <summary>
        /// Gets the name of the series.
        /// </summary>
        /// <value>The name of the series.</value>
        string SeriesName { get; }

        /// <summary>
        /// Gets the full name of the device.
        /// </summary>
        /// <value>The full name of the device.</value>
        string DeviceFullName { get; }

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <value>The device model.</value>
        string DeviceModel { get; }

        /// <summary>
        /// Gets the application mask.
        /// </summary>
        /// <value>The application mask.</value>
        int ApplicationMask { get; }

        /// <summary>
        /// Gets the zone mask.
        /// </summary>
        /// <value>The zone mask.</value>
        int ZoneMask { get; }
        #endregion
    }
}
