using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Gets the device current information.
    /// </summary>
    public interface ICADeviceCurrent
    {
        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        double Code { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        double Value { get; }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <value>The unit.</value>
        string Unit { get; }

        /// <summary>
        /// Gets the I nominal.
        /// </summary>
        /// <value>The I nominal.</value>
        double INominal { get; }

        /// <summary>
        /// Gets the IPeak current.
        /// </summary>
        /// <value>The IPeak.</value>
        double IPeak { get; }

        /// <summary>
        /// Gets the motors.
        /// </summary>
        /// <value>The motors.</value>
        ICollection<ICADeviceMotor> Motors { get; }
    }
}
