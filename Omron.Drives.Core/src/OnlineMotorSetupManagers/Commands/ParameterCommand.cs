namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    using System;
    using System.Collections.Generic;

    using Omron.Common.DataModel;

    /// <summary>
    /// Base of the commands that read or write one parameter of the drive, found by its code.
    /// </summary>
    public abstract class ParameterCommand
    {
        /// <summary>
        /// The device owner of the parameter.
        /// </summary>
        private Device device;

        /// <summary>
        /// The parameter code.
        /// </summary>
        private string parameterCode;

        /// <summary>
        /// Initializes a new instance of the ParameterCommand class.
        /// </summary>
        /// <param name="device">The device owner of the parameter</param>
        /// <param name="parameterCode">The unique parameter code.</param>
        protected ParameterCommand(Device device, string parameterCode)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            this.device = device;
            this.parameterCode = parameterCode;
            this.PreviousValue = double.NaN;
        }

        /// <summary>
        /// Gets the value the parameter had on the drive when it was last read; NaN before.
        /// </summary>
        public double PreviousValue { get; private set; }

        /// <summary>
        /// Gets the parameter; the code must be one of the device's parameters.
        /// </summary>
        protected Parameter Parameter
        {
            get
            {
                ICAParameter parameter;
                if (!this.device.Parameters.TryGetValue(this.parameterCode, out parameter))
                {
                    throw new KeyNotFoundException("The device has no parameter " + this.parameterCode);
                }

                return (Parameter)parameter;
            }
        }

        /// <summary>
        /// Reads the parameter from the drive and keeps its value as <see cref="PreviousValue"/>.
        /// </summary>
        protected void ReadParameter()
        {
            Parameter parameter = this.Parameter;
            this.device.CommManager.ReadParameter(parameter);
            this.PreviousValue = parameter.DriveValue;
        }

        /// <summary>
        /// Writes the value to the drive and to the parameter, and tells the application the
        /// parameter has changed.
        /// </summary>
        /// <param name="value">The value to write.</param>
        protected void WriteParameter(double value)
        {
            Parameter parameter = this.Parameter;
            parameter.ParameterDataManager.CurrentValue = value;
            this.device.CommManager.WriteParameter(parameter);
            parameter.DriveValue = value;

            ICoreParameterManager parameterManager = this.device.ParameterManager as ICoreParameterManager;
            if (parameterManager != null)
            {
                parameterManager.RaiseParameterChanged(parameter);
            }
        }
    }
}
