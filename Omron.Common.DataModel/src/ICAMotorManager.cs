/*
 * Drives a motor through servo on and off, forward and reverse runs, stop, start with an optional
 * origin search, and an origin search on its own, each returning a bool. MotorStateChanged and
 * MonitorParametersChanged report state and monitored-parameter changes, and MotorStatus gives the
 * current state. MotorState's aliases share values, so several names read as one state. The logger
 * and both setup managers can be set.
 */
using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{    
    public interface ICAMotorManager
    {
        event EventHandler< MotorStateChangedEventArgs > MotorStateChanged;
        event EventHandler< ParameterChangedEventArgs > MonitorParametersChanged;

        MotorState MotorStatus { get; }
        double EncoderResolution { get; }        
        ICollection< ICADeviceCurrent > DeviceCurrents { get; }
        ICALogger Logger { get; set; }
        ICAMotorSetupManager MotorSetupManager { get; set; }
        ICAOnlineMotorSetupManager OnlineMotorSetupManager { get; set; }
        
        bool ServoOn();        
        bool ServoOff();        
        bool MotorRunForward();
        bool MotorRunReverse();                
        bool MotorStop(); 
        bool MotorStart(bool performSearchOrigin);
        bool MotorSearchOrigin();
    }
}
