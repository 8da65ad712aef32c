using System.ComponentModel;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// A full drive device: it adds the device state and the alarm, trace, tuning, motor, function,
    /// encoder and status managers to the base device. FFTManager and RealTimeTraceManager share
    /// the trace manager contract and differ only in their trace type.
    /// </summary>
    public interface ICADevice : ICABaseDevice, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the state of the IDE device.
        /// </summary>
        /// <value>The state of the IDE device.</value>
        DeviceStateType DeviceState { get; set; }

        /// <summary>
        /// Gets the alarm manager.
        /// </summary>
        /// <value>The device alarm manager.</value>
        ICAAlarmManager AlarmManager { get; }

        /// <summary>
        /// Gets the data trace manager.
        /// </summary>
        /// <value>The device data trace manager.</value>
        ICADataTraceManager DataTraceManager { get; }
        /// <summary>
        /// Gets the autotune manager.
        /// </summary>
        /// <value>The device autotune manager.</value>
        ICAAutoTuneManager AutoTuneManager { get; }
        
        /// <summary>
        ///Gets the fft manager.
        /// </summary>
        /// <value>The device fft manager.</value>
        ICADataTraceManager FFTManager {get;}
        
        /// <summary>
        /// Gets the realtime trace manager.
        /// </summary>
        /// <value>The device realtime trace manager</value>
        ICADataTraceManager RealTimeTraceManager {get;}

        /// <summary>
        ///Gets the motor manager.
        /// </summary>
        /// <value>The device motor manager.</value>
        ICAMotorManager MotorManager {get;}
        
        /// <summary>
        ///Gets the function manager.
        /// </summary>
        /// <value>The device function manager.</value>
        ICAFunctionManager FunctionManager {get;}

        /// <summary>
        ///Gets the device manager.
        /// </summary>
        /// <value>The device manager.</value>
        ICADeviceManager DeviceManager {get;}

        /// <summary>
        /// Gets the encoder manager.
        /// </summary>
        /// <value>The device encoder manager.</value>
        ICAEncoderManager EncoderManager { get; }

        /// <summary>
        /// Gets the status manager.
        /// </summary>
        /// <value>The device status manager.</value>
        ICAStatusManager StatusManager { get; }
    }
}
