namespace Omron.Drives.Core
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// A current rating of a drive model and the motors it can drive.
    /// </summary>
    public class DeviceCurrent : ICADeviceCurrent
    {
        /// <summary>
        /// The motors of this current.
        /// </summary>
        private readonly List<ICADeviceMotor> motors = new List<ICADeviceMotor>();

        /// <summary>
        /// Gets or sets the catalog id of the current.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public double Code { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the nominal current.
        /// </summary>
        public double INominal { get; set; }

        /// <summary>
        /// Gets or sets the peak current.
        /// </summary>
        public double IPeak { get; set; }

        /// <summary>
        /// Gets the motors.
        /// </summary>
        public ICollection<ICADeviceMotor> Motors
        {
            get { return this.motors; }
        }

        /// <summary>
        /// Adds a motor.
        /// </summary>
        /// <param name="motor">The motor.</param>
        public void AddMotor(ICADeviceMotor motor)
        {
            this.motors.Add(motor);
        }

        /// <summary>
        /// Removes every motor.
        /// </summary>
        public void ClearMotors()
        {
            this.motors.Clear();
        }
    }
}
