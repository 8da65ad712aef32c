namespace Omron.Drives.Core
{
    using Omron.Common.DataModel;

    /// <summary>
    /// A motor that a drive current can drive.
    /// </summary>
    public class DeviceMotor : ICADeviceMotor
    {
        /// <summary>
        /// Gets or sets the catalog id of the motor specification.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Gets or sets the catalog id of the drive current.
        /// </summary>
        public long DeviceID { get; set; }

        /// <summary>
        /// Gets or sets the availability.
        /// </summary>
        public MotorAvailability Availability { get; set; }

        /// <summary>
        /// Gets or sets the availability description.
        /// </summary>
        public string AvailabilityDescription { get; set; }

        /// <summary>
        /// Gets or sets the motor specification.
        /// </summary>
        public ICAMotorSpecification MotorSpecification { get; set; }

        /// <summary>
        /// Gets or sets the overvelocity level.
        /// </summary>
        public double OvervelocityLevel { get; set; }
    }
}
