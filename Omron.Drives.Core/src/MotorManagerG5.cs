using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;
using System.Threading;
using Omron.Drives.Scripting;
using System.Globalization;
using Omron.Common.Resources;
using Omron.Drives.Catalog;
using System.ComponentModel;
using Omron.Drives.Comm;
using System.Diagnostics;

namespace Omron.Drives.Core
{
    /// <summary>
    /// G5 Software Motor
    /// </summary>
    public class MotorManagerG5 : MotorManagerBase
    {
        private enum MotorOperation
        {
            /// <summary>
            /// jog end (servo OFF)
            /// </summary>
            End = 0x00,
            /// <summary>
            /// Jog preparation (servo ON)
            /// </summary>
            Prepare = 0x01,      // Servo ON
            /// <summary>
            /// Encoder Z phase search preparation (Absolute encoder multi-turn reset)
            /// </summary>
            ZPhasePrepare = 0x02,
            /// <summary>
            /// Move forward specified distance
            /// </summary>
            RunCw = 0x03,     // Absolute distance specification
            /// <summary>
            /// Move reverse specified distance
            /// </summary>
            RunCcw = 0x05,    // Absolute distance specification
            /// <summary>
            /// Move until Z-phase detection
            /// </summary>
            ZPhase = 0x07,
            /// <summary>
            /// Deceleration stop
            /// </summary>
            Stop = 0x08,
            /// <summary>
            /// Command execution error monitoring
            /// </summary>
            GetError = 0x09
        }

        /// <summary>
        /// Mode error bit << b6 >>
        /// Mode error bit used to disable the touch panel or digital-operator between servo on and jog execution period.
        /// b6 = 0 : ok
        /// b6 = 1 : command error
        /// </summary>
        private const int ModeErrorBit = 6;

        /// <summary>
        /// Ecat Jog Configuration call to SDO Service with index 
        /// </summary>
        private const int EcatJogConfiguration = 0x43020101;

        /// <summary>
        /// Ecat jog monitor call to SDO service with index 0x4202
        /// </summary>
        private const int EcatJogMonitor = 0x42020101;

        /// <summary>
        /// G5 Command repeat frequency (400 milliseconds)
        /// </summary>
        private const int G5JogCommandRepeatFrequency = 400;

        /// <summary>
        /// Wait executions counter max
        /// </summary>
        private const int WaitExecutionsCounterMax = 1;

        /// <summary>
        /// Sleep after send command (milliseconds)
        /// </summary>
        private const int SleepTimeBetweenCommands = 100;

        /// <summary>
        /// Jog Mode continuous
        /// </summary>
        private const int JogModeContinous = 0;

        /// <summary>
        /// Jog Mode step
        /// </summary>
        private const int JogModeStep = 1; 

        /// <summary>
        /// Jog Mode Z-Phase
        /// </summary>
        private const int JogModeZPhase = 2;

        /// <summary>
        /// Jog Step Loop OFF
        /// </summary>
        private const int JogLoopOff = 0;

        /// <summary>
        /// Jog Step Loop ON
        /// </summary>
        private const int JogLoopOn = 1;

        /// <summary>
        /// Forward is clockwise
        /// </summary>
        private const int ForwardIsClockwise = 0;

        /// <summary>
        /// forward is counter-clockwise
        /// </summary>
        private const int ForwardIsCounterClockwise = 1; 


        /// <summary>
        /// Maximum magnetic pole detection reads configured
        /// </summary>
        private const int MaxMagneticPoleDetectionReads = 10;


        #region Fields

        /// <summary>
        /// Gear roles
        /// </summary>        
        private readonly List<string> gearRoles = new List<string>() { "GEAR_NUMERATOR", "GEAR_DENOMINATOR", "GEAR_INTEGER_VALUE", "ENCODESET" };

        /// <summary>
        /// Step current pos parameter 
        /// </summary>
        private readonly ICAParameter stepCurrentPos;

        /// <summary>
        /// Step Jog Loop parameter
        /// </summary>
        private readonly ICAParameter stepJogLoop;

        /// <summary>
        /// Jog direction parameter 
        /// </summary>
        private readonly ICAParameter jogDirection;

        /// <summary>
        /// List of JOG Monitoring parameters
        /// </summary>
        private readonly List<ICAParameter> jogMonitorParameter = new List<ICAParameter>();

        /// <summary>
        /// Last direction where the motor is running
        /// </summary>
        private MotorOperation lastRunDirection = MotorManagerG5.MotorOperation.RunCw;

        /// <summary>
        /// Parameter magneticPole Detection 
        /// </summary>
        ICAParameter magneticPoleDetection;

        /// <summary>
        /// Communications Manager instance
        /// </summary>
        private ICommManager commManager;

        /// <summary>
        /// Motor speed parameter
        /// </summary>
        private ICAParameter motorSpeed;

        /// <summary>
        /// Store the number of executions
        /// </summary>
        private volatile int waitExecutionsCounter;

        private readonly ICAParameter paramStepDist;
        private readonly ICAParameter paramStepMode;
        private double lastPosition = 0;
        private double  remainingDistance;
        private bool decelerationStop = false;
        private bool originSearch = false;
        private bool requestedMotorStart = false;
        private double originalStepDistance = 0;
        private double originalStepMode = 0;

        /// <summary>
        /// Object used to apply lock when send jog commands
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Flag to know if the requested state is servo off
        /// </summary>
        private bool requestedServoOff = false;

        /// <summary>
        /// Configured motor direction
        /// </summary>
        private bool configuredMotorDirection = false;

        /// <summary>
        /// Flag to know if the z phase was configured
        /// </summary>
        private bool configuredZPhase = false;

        /// <summary>
        /// Timer used to send the motor commands
        /// </summary>
        private Timer commandSender = null;

        /// <summary>
        /// Count of Jog command request
        /// </summary>
        private int jogCommandCounter;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MotorManagerG5"/> class
        /// </summary>
        /// <param name="device">Omron device</param>
        public MotorManagerG5(ICoreDevice device)
            : base(device)
        {
            this.commManager = device.CommManager;
            MotorStatus = MotorState.ServoOff;
            ((INotifyPropertyChanged)Device).PropertyChanged += Device_PropertyChanged;

            #region [Parameters]
            if (Device.ParameterManager != null)
            {
                Device.ParameterManager.ParameterChanged += new EventHandler<ParameterChangedEventArgs>(OnParameterChanged);
                this.paramStepMode = ((ParameterManager)Device.ParameterManager).FindParameterByRole("JOGTYPE");
                this.paramStepDist = ((ParameterManager)Device.ParameterManager).FindParameterByRole("STEPJOGDIST");
                this.magneticPoleDetection = ((ParameterManager)Device.ParameterManager).FindParameterByRole("MAGNETIC_DETECTION");
            }

            // Only a Pn000 that carries the run-direction role is used. Otherwise the direction
            // stays null, ChangeDirection does nothing, and the default directions apply.
            if (Device.Parameters.TryGetValue("Pn000", out this.jogDirection))
            {
                // Previous G5 Software Motor release uses Pn000 as direction but that parameter is now Tuning Process Phase. Protection to avoid NullRef if Tuning Process Phase
                if (!this.jogDirection.Roles.Contains("RUN_DIRECTION"))
                {
                    this.jogDirection = null;
                }
            }

            Device.Parameters.TryGetValue("0002", out this.stepJogLoop);
            Device.Parameters.TryGetValue("0004", out this.stepCurrentPos);

            ICAParameter jogCurrentSpd;
            Device.Parameters.TryGetValue("0005", out jogCurrentSpd);

            ICAParameter jogCurrentError;
            Device.Parameters.TryGetValue("0006", out jogCurrentError);

            // The speed parameter is optional. Without it, DoServoOn turns the servo off the way
            // a stopped motor's servo off goes, once the stop has been sent.
            this.motorSpeed = ((ParameterManager)Device.ParameterManager).FindParameterByRole("SPD_DATA");

            // The order here fixes how ProcessResponse maps response fields: position, speed, then
            // error.
            jogMonitorParameter.Add(stepCurrentPos);
            jogMonitorParameter.Add(jogCurrentSpd);
            jogMonitorParameter.Add(jogCurrentError);

            if (paramStepDist != null)
            {
                originalStepDistance = paramStepDist.CurrentValue;
            }
            #endregion

            LoadEncoderResolution();
        }

        #region Motor Commands

        /// <summary>
        /// Requests the motor to run forward
        /// </summary>
        /// <returns>Return true if the request was succeeded, otherwise return false.</returns>
        public override bool MotorRunForward()
        {
            // While a servo off is pending, run requests are ignored but still report success.
            if (!requestedServoOff)
            {
                if (!Device.IsOnline)
                {
                    CallServoOff();
                    return false;
                }

                // The remaining distance starts again from the full step distance on every run
                // request. The completion check in CalculatePositions counts down from this value.
                remainingDistance = paramStepDist.CurrentValue;
                configuredMotorDirection = false;
                configuredZPhase = false;
                RequestedState = MotorState.Forward;
            }

            return true;
        }

        /// <summary>
        /// Requests the motor to run reverse
        /// </summary>
        /// <returns>Return true if the request was succeeded, otherwise return false.</returns>
        public override bool MotorRunReverse()
        {
            if (!requestedServoOff)
            {
                if (!Device.IsOnline)
                {
                    CallServoOff();
                    return false;
                }

                remainingDistance = paramStepDist.CurrentValue;
                configuredMotorDirection = false;
                configuredZPhase = false;
                RequestedState = MotorState.Revers;
            }

            return true;
        }

        /// <summary>
        /// Requests the motor to search origin.
        /// </summary>
        /// <returns>Return true if the request was succeeded, otherwise return false.</returns>
        public override bool MotorSearchOrigin()
        {
            if (!Device.IsOnline)
            {
                CallServoOff();
                return false;
            }

            double originOffSet = GetCurrentMotorPosition();

            // A zero offset means the motor is already at origin. The servo is turned off and
            // false is returned, so MotorStart does not flag a pending start.
            if (originOffSet == 0)
            {
                // Performs search origin
                ServoOff();
                return false;
            }
            else if (originOffSet != 0)
            {
                // Only the positive side is clamped. The sign decides the direction below, and the
                // absolute value becomes the step distance.
                if (originOffSet > paramStepDist.Maximum)
                {
                    originOffSet = paramStepDist.Maximum - 1;
                }

                // The step distance and mode are overwritten for the search. The originals are
                // saved here, and MotorStop, CallServoOff or the search end put them back.
                originSearch = true;
                lastPosition = stepCurrentPos.CurrentValue;

                // Save the current step distance                 
                originalStepDistance = paramStepDist.CurrentValue;
                ((Parameter)paramStepDist).ReadOnly = false;
                paramStepDist.CurrentValue = Math.Abs(originOffSet);

                // Save the current step mode
                originalStepMode = paramStepMode.CurrentValue;
                paramStepMode.CurrentValue = JogModeStep;

                // ChangeDirection runs the motor opposite to the operation it is given. A positive
                // offset therefore moves clockwise when forward is clockwise.
                MotorOperation mo = (originOffSet > 0) ? MotorOperation.RunCcw
                                                        : MotorOperation.RunCw;
                // If no run-direction parameter exists, ChangeDirection does nothing. The search
                // flags stay set with no motion requested.
                ChangeDirection(mo);
            }

            return true;
        }

        /// <summary>
        /// Requests the motor to start
        /// </summary>
        /// <param name="performSearchOrigin">Perform search origin</param>
        /// <returns>Return true if the converter performs the search origin</returns>
        public override bool MotorStart(bool performSearchOrigin)
        {
            if (!Device.IsOnline)
            {
                CallServoOff();
                return false;
            }

            if (MotorStatus == MotorState.ServoOff)
            {
                byte error;
                // An End command is sent first to confirm the drive answers before the sender
                // starts. On failure the current state is re-announced so the UI refreshes.
                if (!SendJog(MotorOperation.End, out error))
                {
                    RaiseMotorStateChanged(MotorStatus);
                    return false;
                }                                
            }

            paramStepMode.CurrentValue = JogModeStep;
            stepJogLoop.CurrentValue = JogLoopOn;
            requestedServoOff = false;
            StartCommandSender();

            if (performSearchOrigin)
            {
                // The pending start is flagged only when a search really began. When the search
                // finishes, CalculatePositions calls MotorStart(false) to resume jogging.
                if (!originSearch && MotorSearchOrigin())
                {
                    requestedMotorStart = true;
                }
            }
            else
            {
                // This restarts in the direction opposite to the last run, since ChangeDirection
                // inverts its argument.
                ChangeDirection(lastRunDirection);
            }

            return true;
        }

        /// <summary>
        /// Requests the motor to stop
        /// </summary>
        /// <returns>Return true if the request was succeeded, otherwise return false.</returns>
        public override bool MotorStop()
        {
            if (!requestedServoOff)
            {
                if (!Device.IsOnline)
                {
                    CallServoOff();
                    return false;
                }

                // An interrupted origin search must give back the step distance and mode it
                // borrowed.
                if (originSearch)
                {
                    paramStepDist.CurrentValue = originalStepDistance;
                    paramStepMode.CurrentValue = originalStepMode;
                }

                configuredMotorDirection = false;
                configuredZPhase = false;
                originSearch = false;
                requestedMotorStart = false;
                                           
                // Setting the same requested state again raises no change. This explicit raise
                // keeps the buttons in sync.
                if (MotorStatus == MotorState.Stop)
                {
                    // The motor is already stop but we notify back to refresh the buttons state
                    RaiseMotorStateChanged(MotorStatus);
                }

                RequestedState = MotorState.Stop;
            }

            return true;
        }

        /// <summary>
        /// Requests the motor to set servo off
        /// </summary>
        /// <returns>Return true if the request was succeeded, otherwise return false.</returns>
        public override bool ServoOff()
        {
            // A moving motor is first brought to a deceleration stop. DoServoOn then switches the
            // servo off once the speed is near zero, which avoids a command error from stopping at
            // speed.
            if ((MotorStatus == MotorState.Forward || MotorStatus == MotorState.Revers) && Device.IsOnline)
            {
                decelerationStop = true;
                MotorStop();
            }
            else
            {
                requestedServoOff = true;
                RequestedState = MotorState.ServoOff;
            }

            return true;
        }

        /// <summary>
        /// Requests the motor to set servo on
        /// </summary>
        /// <returns>Return true if the request was succeeded, otherwise return false.</returns>
        public override bool ServoOn()
        {
            if (!Device.IsOnline)
            {
                CallServoOff();
                return false;
            }

            byte error;
            if (!SendJog(MotorOperation.End, out error))
            {
                CallServoOff();
                return false;
            }

            // The step distance is captured at servo on so a later origin search or wizard cycle
            // can restore it.
            originalStepDistance = paramStepDist.CurrentValue;
            requestedServoOff = false;
            RequestedState = MotorState.Stop;
            StartCommandSender();

            return true;
        }

        /// <summary>
        /// Get the start index to process in the response read
        /// </summary>
        /// <param name="bytes">Bytes read</param>
        /// <returns>Start index to process in the response read</returns>
        protected virtual int GetStartIndexResponseRead(byte[] bytes)
        {
            int startIndex = 0;

            if (bytes != null && bytes.Length > 0)
            {
                // The first response byte is read as a count of trailing bytes; the data starts
                // two bytes into that tail. Example: a 12-byte response whose first byte is 8
                // starts at index 12 - 8 + 2 = 6. A null or empty response gives 0.
                startIndex = (bytes.Length - bytes[0]) + 2;
            }

            return startIndex;
        }

        /// <summary>
        /// Changes the direction of operation.
        /// </summary>
        /// <param name="lastDirection">The last direction.</param>
        private void ChangeDirection(MotorOperation lastDirection)
        {
            if (jogDirection != null)
            {
                if (lastDirection == MotorOperation.RunCcw)
                {
                    if (jogDirection.CurrentValue == ForwardIsClockwise)
                    {
                        MotorRunForward();
                    }
                    else
                    {
                        MotorRunReverse();
                    }
                }
                else if (lastDirection == MotorOperation.RunCw)
                {
                    if (jogDirection.CurrentValue == ForwardIsClockwise)
                    {
                        MotorRunReverse();
                    }
                    else
                    {
                        MotorRunForward();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the timer used to send the commands
        /// </summary>
        private void StartCommandSender()
        {
            // Only one timer exists at a time. The first tick fires immediately, then every 400
            // ms.
            if (commandSender == null)
            {
                commandSender = new Timer(JogProcess, null, 0, G5JogCommandRepeatFrequency);
            }
        }

        /// <summary>
        /// Stops the timer used to send the commands
        /// </summary>
        private void StopCommandSender()
        {
            if (commandSender != null)
            {
                commandSender.Dispose();
                commandSender = null;
                // Disposing the timer does not wait for a running callback. This pause gives an
                // in-flight JogProcess time to finish, and it blocks the caller for one second.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Send the commands requests to the motor periodically
        /// </summary>
        /// <param name="timer">The timer associated to the JOG process</param>
        private void JogProcess(object timer)
        {
            if (!Device.IsOnline)
            {
                return;
            }

            // Timer ticks can overlap because each cycle sleeps and waits on the link. The lock
            // keeps each command/response exchange in one piece.
            lock (lockObject)
            {
                JogFunction();
            }
        }

        private void JogFunction()
        {
            // This pause before every cycle spaces consecutive drive commands.
            Thread.Sleep(SleepTimeBetweenCommands);

            switch (RequestedState)
            {
                case MotorState.ServoOff:
                    DoServoOff();
                    MotorStatus = MotorState.ServoOff;
                    break;

                case MotorState.Stop:
                    if (!requestedServoOff)
                    {
                        DoServoOn();
                        // DoServoOn can call CallServoOff, which changes RequestedState to
                        // ServoOff. In that case the Stop status must not overwrite it.
                        if (RequestedState == MotorState.Stop)
                        {
                            MotorStatus = MotorState.Stop;
                        }
                        else // the RequestedState set to ServoOFF in the DoServoStop function
                            return;
                    }
                    break;

                case MotorState.Forward:
                    if (!requestedServoOff)
                    {
                        if (paramStepMode.CurrentValue != JogModeZPhase)
                        {
                            DoMotorRun(GetForwardDirection());
                        }
                        else
                        {
                            DoZPhaseSearch();
                        }
                        // DoMotorRun or DoZPhaseSearch may have switched the servo off through
                        // SendJog. Reporting a run status then would be wrong.
                        if (RequestedState != MotorState.ServoOff)
                        {
                            MotorStatus = MotorState.Forward;
                        }
                        else // the RequestedState set to ServoOFF in the DoServoStop function
                            return;
                    }
                    break;

                case MotorState.Revers:
                    if (!requestedServoOff)
                    {
                        if (paramStepMode.CurrentValue != JogModeZPhase)
                        {
                            DoMotorRun(GetReverseDirection());
                        }
                        else
                        {
                            DoZPhaseSearch();
                        }
                        if (RequestedState != MotorState.ServoOff)
                        {
                            MotorStatus = MotorState.Revers;
                        }
                        else // the RequestedState set to ServoOFF in the DoServoStop function
                            return;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends Prepare (servo on) and then the run command. It returns false when either fails or
        /// the drive flags a mode error, so the next tick retries the whole setup.
        /// </summary>
        private bool ConfigureMotorDirection(MotorOperation direction)
        {
            byte error;
            bool absolutePositionError = false;

            if (SendJog(MotorOperation.Prepare, out error))
            {
                lastPosition = stepCurrentPos.CurrentValue;

                // G5 new model ECT-L type exist a fail ins magnetic pole sensing action via software motor
                // need to wait until end this detection, a delay is no working, some retry spend more time but is more dynamic
                if (((DeviceModel)this.Device.Connection.Firmware.Model).Specifications == "ECT-L")
                {
                    if (!CheckMagneticPoleDetectionComplete())
                        return false;
                }
                else
                {
                    Thread.Sleep(SleepTimeBetweenCommands);
                }

                if (SendJog(direction, out error))
                {
                    // If b6 of mode error bit is 1, a command error occurs
                    if (CoreConstants.IsBitActive(error, ModeErrorBit))
                    {
                        //Non-absolute are inverted so the lastPosition is used to compare
                        lastPosition = stepCurrentPos.CurrentValue;
                        absolutePositionError = true;
                    }
                    else
                    {
                        // The direction is remembered only when the drive accepted it.
                        // MotorStart(false) relies on this value.
                        lastRunDirection = direction;
                    }
                }
            }

            return !absolutePositionError;
        }

        private MotorOperation GetForwardDirection()
        {
            // Without a run-direction parameter, forward defaults to counter-clockwise and reverse
            // to clockwise.
            MotorOperation runDirection = MotorOperation.RunCcw;
            if (jogDirection != null)
            {
                runDirection = jogDirection.CurrentValue == ForwardIsClockwise ? MotorOperation.RunCw :
                               MotorOperation.RunCcw;
            }
            return runDirection;
        }

        private MotorOperation GetReverseDirection()
        {
            MotorOperation runDirection = MotorOperation.RunCw;
            if (jogDirection != null)
            {
                runDirection = jogDirection.CurrentValue == ForwardIsClockwise ? MotorOperation.RunCcw :
                               MotorOperation.RunCw;
            }
            return runDirection;
        }

        private void DoMotorRun(MotorOperation direction)
        {
            // The direction setup is done once per run request. After that, each tick only polls
            // errors and updates positions.
            if (!configuredMotorDirection)
            {
                configuredMotorDirection = ConfigureMotorDirection(direction);

                // Return if the servo on didn't finish yet
                if (!configuredMotorDirection)
                {
                    return;
                }
            }
            else
            {
                byte error;
                // Check for command error
                if (SendJog(MotorOperation.GetError, out error))
                {
                    // Calculations
                    CalculatePositions();
                }
                else
                {
                    // Needs to configure the direction again
                    configuredMotorDirection = false;
                }
            }
        }

        private void DoServoOff()
        {
            byte error;
            SendJog(MotorOperation.End, out error);
            CallServoOff();
        }

        private void DoServoOn()
        {
            // Used to avoid command error when try to execute a stop with a higher speed
            if (decelerationStop && motorSpeed != null && motorSpeed.CurrentValue > -5 && motorSpeed.CurrentValue < 5)
            {
                CallServoOff();
                return;
            }

            // Without a speed reading, the stop sent by the previous tick is taken as done.
            if (decelerationStop && motorSpeed == null && MotorStatus == MotorState.Stop)
            {
                ServoOff();
                return;
            }

            byte error;
            if (paramStepMode.CurrentValue != JogModeZPhase)
            {
                if (SendJog(MotorOperation.Prepare, out error))
                {
                    long currentPosition = (long)stepCurrentPos.CurrentValue;
                    // Movement is still subtracted while stopping. Example: remaining 1000, last
                    // 200, now 450 leaves 750.
                    remainingDistance -= Math.Abs(currentPosition - lastPosition);
                    lastPosition = currentPosition;
                }
            }
            else
            {
                SendJog(MotorOperation.ZPhasePrepare, out error);
            }
        }

        private void DoZPhaseSearch()
        {
            byte error;
            // Configure the motor direction and the Z Phase
            if (!configuredZPhase)
            {
                // Prepare, a pause, and then the search command must come in this order. A search
                // command carrying the mode-error bit does not count as configured.
                if (SendJog(MotorOperation.ZPhasePrepare, out error))
                {
                    Thread.Sleep(SleepTimeBetweenCommands);                    
                    if (SendJog(MotorOperation.ZPhase, out error) && !CoreConstants.IsBitActive(error, ModeErrorBit))
                    {
                        configuredZPhase = true;
                    }
                }

                if (!configuredZPhase)
                {
                    return;
                }
            }
            else
            {
                // Check for command error
                if (!SendJog(MotorOperation.GetError, out error))
                {
                    // Needs to configure the Z Phase again
                    configuredZPhase = false;
                }
            }
        }
        #endregion

        private void OnParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            if (e != null && e.Parameters != null)
            {
                foreach (ICAParameter item in e.Parameters)
                {
                    foreach (string role in item.Roles)
                    {
                        // The break leaves only the role loop. Several changed gear parameters
                        // reload the resolution once each.
                        if (this.gearRoles.Contains(role))
                        {
                            LoadEncoderResolution();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the position calculations.
        /// </summary>
        private void CalculatePositions()
        {
            // Position bookkeeping only applies while running. In other states this method has no
            // effect.
            if (MotorStatus != MotorState.Revers && MotorStatus != MotorState.Forward)
            {
                return;
            }

            // Outside an origin search, the current step distance is treated as the value to
            // restore after a wizard cycle.
            if (!originSearch)
            {
                originalStepDistance = paramStepDist.CurrentValue;
            }

            long currentPosition = (long)stepCurrentPos.CurrentValue;
            remainingDistance -= Math.Abs(currentPosition - lastPosition);
                    
            bool calibrationJogCycleOperation = paramStepMode.CurrentValue == JogModeStep && stepJogLoop.CurrentValue == JogLoopOn;
            bool calibrationJogSingleOperation = paramStepMode.CurrentValue == JogModeStep && stepJogLoop.CurrentValue == JogLoopOff;

            // A step counts as finished only when the position did not change since the last tick
            // and the distance is used up. Both conditions are needed, because the drive can still
            // be settling at zero remaining distance.
            if (lastPosition == currentPosition && remainingDistance <= 0)
            {
                if (originSearch)
                {
                    // End search origin
                    originSearch = false;
                    paramStepDist.CurrentValue = originalStepDistance;
                    paramStepMode.CurrentValue = originalStepMode;

                    if (requestedMotorStart)
                    {
                        requestedMotorStart = false;
                        MotorStart(false);
                    }
                    else if (currentPosition != 0)
                    {
                        CallServoOff();
                    }
                    else
                    { 
                       MotorStop();
                    }
                }
                else if (calibrationJogCycleOperation)
                {
                    // Jog cycle operation from calibration wizard
                    // Whit jog cycle there a waiting time of 1 second for each forward or reverse direction
                    //  read positions multiple times
                        
                    if (waitExecutionsCounter < WaitExecutionsCounterMax)
                    {
                        waitExecutionsCounter++;
                    }
                    else
                    {
                        waitExecutionsCounter = 0;
                        paramStepDist.CurrentValue = originalStepDistance;
                        // The run is flipped only while the current and requested states agree. A
                        // stop or servo off requested meanwhile is not overridden.
                        if ((this.MotorStatus == MotorState.Revers) && (RequestedState == MotorState.Revers))
                        {
                            this.MotorRunForward();
                        }
                        else if ((this.MotorStatus == MotorState.Forward) && (RequestedState == MotorState.Forward))
                        {
                            this.MotorRunReverse();
                        }
                    }
                }
                else if (calibrationJogSingleOperation)
                {
                    // Jog Single Operation from calibration wizard
                    paramStepDist.CurrentValue = originalStepDistance;
                    MotorStop();
                }
            }

            // This is updated on every pass, including after a finished step, so the next tick
            // measures from here.
            lastPosition = currentPosition;
        }

        /// <summary>
        /// Sends the jog command to the driver.
        /// </summary>
        /// <param name="command">Command</param>
        /// <param name="error">Error</param>
        /// <returns>Return true if the response was succeeded, otherwise return false.</returns>
        private bool SendJog(MotorOperation command, out byte error)
        {
            bool errorProcessing = false;
            byte[] bytesRead = null;
            error = 0;
            string errorMessage = string.Empty;

            try
            {
                bytesRead = SendJogCommand(command);
            }
            catch
            {
                errorProcessing = true;
                errorMessage = Resources.Core_CommError;
            }

            if (bytesRead != null && bytesRead.Length > 0 && !errorProcessing)
            {
                // The drive's error/status byte is always the last byte of the monitor response.
                // It is taken before any monitor values are decoded.
                error = bytesRead[bytesRead.Length - 1];
                errorProcessing = IsJogError(error, out errorMessage);

                if (!errorProcessing)
                {
                    // The monitors are only updated and announced when the error byte has no
                    // reported cause. A failed command leaves the last good values in place.
                    ProcessResponse(bytesRead);
                    RaiseMonitorParametersChanged(jogMonitorParameter);
                }
            }

            // Any comm exception or reported error byte switches the servo off before the message
            // is shown. The caller then sees false and must not continue the sequence.
            if (errorProcessing)
            {
                CallServoOff();
                if (Device.Messages != null)
                {
                    Device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), errorMessage, CAMessageBoxButtons.OK, CAMessageBoxIcon.Warning);
                }
                else if (Logger != null)
                {
                    Logger.LogInfo(DeviceFactory.Instance.CurrentApplication.ToString(), errorMessage);
                }
            }

            return !errorProcessing;
        }

        /// <summary>
        /// Process the bytes read to extract the current position, current speed and current error
        /// </summary>
        /// <param name="bytes">Bytes read </param>
        private void ProcessResponse(byte[] bytes)
        {
            if (bytes == null || bytes.Length <= 0)
                return;

            int index = GetStartIndexResponseRead(bytes);

            // This reads exactly three monitors in the order the constructor added them: position,
            // speed, then error. The order must match the order of the fields in the response.
            for (int i = 0; i <= 2; i++)
            {
                ICAParameter jogParameter = jogMonitorParameter[i];

                int value = 0;
                // Each monitor takes as many bytes as its address mask is long. Bytes are packed
                // little-endian, so 0x34 followed by 0x12 gives 0x1234. If the response ends
                // early, the remaining high bytes stay zero instead of throwing.
                for (int j = 0; j < jogParameter.Address.MaskAddress.Length; j++)
                {
                    if (index < bytes.Length)
                    {
                        value |= (bytes[index++] << (j * 8));
                    }
                }

                jogParameter.DriveValue = value;
                jogParameter.CurrentValue = value;
            }
        }

        /// <summary>
        /// Validates if the response has any error and returns an error message
        /// </summary>
        /// <param name="errorByte">Error byte</param>
        /// <param name="errorMessage">Error message</param>
        /// <returns>Returns true if the response has an error, otherwise false</returns>
        private bool IsJogError(byte errorByte, out string errorMessage)
        {
            bool hasError = false;
            errorMessage = string.Empty;

            // b0 = 1 : Communication is being used by a higher-level communication source. LT: Test run operation continues.
            // b1 = 1 : Something besides communication is causing an error. LT: Operation stops after error detected (MERR).
            // b2 = 1 : The Servo was not turned ON. GL: Turn ON the Servo. LT: The Servo was not turned ON.
            // b3 = 0 : The Servo was not turned OFF. GL: This bit is used during the torque restriction setting function. LT: Test run operation continue.
            // b4 = 0 : (Reserved)
            // b5 = 1 : The command contents or command data is in error.
            // b6 = 1 : An error occurred due to a mode error. GL: This bit is cleared when the following command is received. LT: Operation stops after error detected (MERR).
            // b7 = 0 : (Reserved)
            if (errorByte != 0)
            {
                StringBuilder errorReasons = new StringBuilder();
                if (CoreConstants.IsBitActive(errorByte, 0))
                {
                    errorReasons = errorReasons.AppendLine("- " + Resources.Core_JogErrorUsedAnother);
                }

                if (CoreConstants.IsBitActive(errorByte, 1))
                {
                    errorReasons = errorReasons.AppendLine("- " + Resources.Core_JogErrorNotReady);
                }

                if (CoreConstants.IsBitActive(errorByte, 2))
                {
                    errorReasons = errorReasons.AppendLine("- " + Resources.Core_JogErrorServoOn);
                }

                if (CoreConstants.IsBitActive(errorByte, 5))
                {
                    errorReasons = errorReasons.AppendLine("- " + Resources.Core_JogErrorCommand);
                }

                if (!string.IsNullOrEmpty(errorReasons.ToString()))
                {
                    errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.Core_JogErrorCauses, errorReasons);
                    hasError = true;
                }
            }

            return hasError;
        }

        /// <summary>
        /// Sends the jog command to the driver
        /// </summary>
        /// <param name="operation">Command to send</param>
        /// <returns>Response of the command</returns>
        private byte[] SendJogCommand(MotorOperation operation)
        {
            // Quit the method if the device is not connected
            if (!Device.IsOnline)
            {
                return null;
            }

            ICAParameter stepJogAccel = ((ParameterManager)Device.ParameterManager).FindParameterByRole("STEPJOGACCEL");
            ICAParameter stepJogSpeed = ((ParameterManager)Device.ParameterManager).FindParameterByRole("STEPJOGSPEED");

            // End commands do not advance the counter, so repeated End requests carry the same
            // count. Other commands count 1..255 and then wrap to 0.
            if (operation != MotorOperation.End)
            {
                if (jogCommandCounter < 255)
                {
                    jogCommandCounter++;
                }
                else
                {
                    jogCommandCounter = 0;
                }
            }

            List<byte> message = new List<byte>();
            message.Add((byte)operation); // Command

            message.Add((byte)jogCommandCounter); // Count

            // In continuous mode the parameter's maximum is sent as the distance, so the move runs
            // as far as the drive allows. Step mode sends the configured step distance.
            if (paramStepMode.CurrentValue == JogModeContinous)
            { 
                //Get the maximum step distance 
                message.AddRange(CoreConstants.ConvertDoubleWordToBytes((int)paramStepDist.Maximum, false));
            }
            else
            {
                // Distance
                message.AddRange(CoreConstants.ConvertDoubleWordToBytes((int)paramStepDist.CurrentValue, false)); 
            }

            // Speed
            message.AddRange(CoreConstants.ConvertWordToBytes((short)stepJogSpeed.CurrentValue, false)); 

            // Acceleration/Deceleration
            message.AddRange(CoreConstants.ConvertWordToBytes((short)stepJogAccel.CurrentValue, false));  

            // The whole list is reversed before writing. The acceleration bytes go out first, and
            // the command byte is last. Each multi-byte field also ends up in reverse byte order.
            // Any new field must be added with this reversal in mind.
            message.Reverse();
            // The configuration write and the monitor read form one exchange. The read returns the
            // drive's reply to the command just written.
            commManager.WriteParameterCompleteAccess(EcatJogConfiguration, message.ToArray());
            byte[] temp = commManager.ReadParameterCompleteAccess(EcatJogMonitor);

            return temp;  

        }


        /// <summary>
        /// Reads the current position.
        /// </summary>
        /// <returns>Return the position if the reading was succeeded</returns>
        private double GetCurrentMotorPosition()
        {
            double position = 0;
            ICAParameter paramSinglePulseCmd = ((ParameterManager)Device.ParameterManager).FindParameterByRole("CMD_PULSES");

            if (paramSinglePulseCmd != null && Device.IsOnline)
            {
                commManager.ReadParameter((Parameter)paramSinglePulseCmd);
                // The drive value is scaled by 10^Precision and truncated to int. Example:
                // DriveValue 12.34 with Precision 2 gives 1234. An offline device or a missing
                // parameter returns 0.
                position = (int)(paramSinglePulseCmd.DriveValue * Math.Pow(10, paramSinglePulseCmd.Precision));
            }

            return position;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Device object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e != null && e.PropertyName == "IsOnline")
            {
                if (Device.IsOnline)
                {
                    LoadEncoderResolution();
                }
                else
                {
                    CallServoOff();
                }
            }
        }

        /// <summary>
        /// Loads the encoder resolution from the motor
        /// </summary>
        private void LoadEncoderResolution()
        {
            if (Device.IsOnline)
            {
                Omron.Drives.Core.Device device = Device as Omron.Drives.Core.Device;
                if (device != null && device.MotorInfo != null)
                {
                    EncoderResolution = device.MotorInfo.GetEncoderResolution();
                }
            }
        }

        /// <summary>
        /// Calls to servo off.
        /// </summary>
        private void CallServoOff()
        {
            // The servo-off flag is set before the sender stops so a concurrent tick skips run and
            // stop handling. It is cleared again afterwards so later requests are accepted.
            RequestedState = MotorState.ServoOff;
            requestedServoOff = true;

            // Restore Step distance after an error occurs for search origin
            if (originSearch)
            {
                paramStepDist.CurrentValue = originalStepDistance;
                paramStepMode.CurrentValue = originalStepMode;
            }
            configuredMotorDirection = false;
            decelerationStop = false;
            configuredZPhase = false;
            originSearch = false;
            requestedMotorStart = false;
            // Resetting the last position means the first reading after the next start is measured
            // against zero.
            lastPosition = 0;
            StopCommandSender();
            requestedServoOff = false;
            MotorStatus = MotorState.ServoOff;
        }

        /// <summary>
        /// G5 Linear Specific method to check when linear motor magnetic pole detection is completed
        /// </summary>
        private bool CheckMagneticPoleDetectionComplete()
        {
            // Verify if exist a valid parameter to check (linear motor is valid)
            if (magneticPoleDetection != null)
            {
                byte error;
                int retry = MaxMagneticPoleDetectionReads;

                // The loop stops at retry > 1, so at most 9 reads are made, each after about 350
                // ms. Without a detection parameter it returns false at once.
                while (retry > 1)
                {
                    // Call m02 status read
                    SendJog(MotorOperation.Prepare, out error);
                    // Wait 350ms
                    Thread.Sleep(350);
                    // Check if mpd complete
                    commManager.ReadParameter((Parameter)magneticPoleDetection);
                    // This isolates bit 4 of the status. Example: 0x13 gives 1, 0x0F gives 0.
                    long status = ((int)magneticPoleDetection.DriveValue & 0x10) >> 4;

                    // Success
                    if (status == 1)
                        return true;

                    // not success reduce the retry variable and try again
                    // retry until max retry is reached
                    retry--;
                }

            }

            return false;
        }
    }
}
