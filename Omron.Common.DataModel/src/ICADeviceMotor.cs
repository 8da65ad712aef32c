namespace Omron.Common.DataModel
{
    /// <summary>
    /// A specification of a motor with torque constants and other fine grain data of the motor.
    /// </summary>
    public interface ICADeviceMotor
    {
        /// <summary>
        /// Gets the availability.
        /// </summary>
        /// <value>The availability.</value>
        MotorAvailability Availability { get; }

        /// <summary>
        /// Gets the availability description.
        /// </summary>
        /// <value>The availability description.</value>
        string AvailabilityDescription { get; }

        /// <summary>
        /// Gets the motor specification.
        /// </summary>
        /// <value>The motor specification.</value>
        ICAMotorSpecification MotorSpecification { get; }

        /// <summary>
        /// Gets the over velocity level.
        /// </summary>
        /// <value>The over velocity level.</value>
        double OvervelocityLevel { get; }
    }
}
