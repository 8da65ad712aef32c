using System;

namespace Omron.Drives.Persistence
{
    /// <summary>
    /// The Device writer options
    /// </summary>
    [Flags]
    public enum DeviceWriterOptions
    {
        /// <summary>
        /// Do not use any Device writer options
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Exclude all writers
        /// </summary>
        ExcludeAllWriters = 0x01,

        /// <summary>
        /// Only the drive and its parameters are written, without the sections of the other writers.
        /// </summary>
        ParametersOnly = ExcludeAllWriters
    }
}
