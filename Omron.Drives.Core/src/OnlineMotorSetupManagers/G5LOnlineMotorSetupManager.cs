using System;
using System.Collections.Generic;
using System.Threading;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using Omron.Drives.Core.OnlineMotorSetupManagers.Commands;

namespace Omron.Drives.Core.OnlineMotorSetupManagers
{
    /// <summary>
    /// OnlineMotorSetupManager implementation for G5L servo models.
    /// </summary>
    public class G5LOnlineMotorSetupManager : ICAOnlineMotorSetupManager
    {
        #region parameters

        /// <summary>
        /// To specify the auto adjustment response.
        /// </summary>
        private const string AutoAdjustmentResponse = "Pn912";

        /// <summary>
        /// To specify the external feedback pulse.
        /// </summary>
        private const string ExternalFeedbackPulse = "Pn326";

        /// <summary>
        /// To specify the external encoder resolution.
        /// </summary>
        private const string ExternalEncoderResolution = "Pn901";

        /// <summary>
        /// To specify the pole pitch.
        /// </summary>
        private const string PolePitch = "Pn902";

        /// <summary>
        /// To specify the motor rated current.
        /// </summary>
        private const string MotorRatedCurrent = "Pn906";

        /// <summary>
        /// To specify the carrier frequency.
        /// </summary>
        private const string CarrierFrequency = "Pn911";

        /// <summary>
        /// To specify the current loop proportional gain.
        /// </summary>
        private const string CurrentLoopProportionalGain = "Pn913";

        /// <summary>
        /// To specify the current loop integral gain.
        /// </summary>
        private const string CurrentLoopIntegralGain = "Pn914";

        /// <summary>
        /// To specified CS phase setting.
        /// </summary>
        private const string CSPhaseSetting = "Pn921";

        /// <summary>
        /// To specify the status count..
        /// </summary>
        private const short StatusCount = 5;

        #endregion parameters

        /// <summary>
        /// To specify if current job remains true.
        /// </summary>
        private bool isJobCancelled;

        /// <summary>
        /// To specify drive value.
        /// </summary>
        private Device device;

        /// <summary>
        /// Initializes a new instance of the G5LOnlineMotorSetupManager class.
        /// </summary>
        /// <param name="device">Instance of Device.</param>
        public G5LOnlineMotorSetupManager(Device device)
        {
            this.device = device;
            this.isJobCancelled = false;
        }

        /// <summary>
        /// Monitor task finished event handler.
        /// </summary>
        public event EventHandler<OnlineMotorSetupFinishedEventArgs> Finished;

        /// <summary>
        /// Starts the standstill tuning job.
        /// </summary>
        /// <param name="monitor">Instance of ICAProgressMonitor.</param>
        public void Start(ICAProgressMonitor monitor)
        {
            // The job runs on a thread pool thread, so Finished is raised on that thread, not on
            // the caller's.
            WaitCallback callback = delegate
                                    {
                                        this.OnlineSetupJob(monitor);
                                    };
            ThreadPool.QueueUserWorkItem(callback);
        }

        /// <summary>
        /// Stops the current job.
        /// </summary>
        public void ForceStop()
        {
            // The flag is checked only between commands, so the running command always completes
            // first. It is not volatile, so the worker thread may not see the change at once.
            this.isJobCancelled = true;
        }

        /// <summary>
        /// Implementation of Online Setup Job.
        /// </summary>
        /// <param name="monitor">Instance of ICAProgressMonitor.</param>
        private void OnlineSetupJob(ICAProgressMonitor monitor)
        {
            OnlineMotorSetupFinishedEventArgs finishedEventArgs = new OnlineMotorSetupFinishedEventArgs(
                OnlineMotorSetupFinishedEventArgs.FinishReason.UserCancel,
                "User Cancel");

            // This resets the flag, so a ForceStop that arrives before the job starts is lost.
            this.isJobCancelled = false;
            monitor.BeginTask(string.Empty, StatusCount);
            Stack<IOnlineSetupCommand> executedJobs = new Stack<IOnlineSetupCommand>();
            // FillCommands reads default values from device.Parameters, outside the try block, so
            // a failure here escapes without raising Finished.
            List<IOnlineSetupCommand> jobs = this.FillCommands(monitor);

            try
            {
                // executes the jobs
                foreach (IOnlineSetupCommand jobCommand in jobs)
                {
                    // Each command is pushed before it runs, so a command that throws partway is
                    // undone too.
                    executedJobs.Push(jobCommand);
                    jobCommand.Execute();

                    if (this.isJobCancelled)
                    {
                        break;
                    }
                }

                // check if job has been cancelled
                if (this.isJobCancelled)
                {
                    // A cancelled run undoes every executed command and keeps the UserCancel
                    // arguments created at the top.
                    this.OnlineSetupJobRollback(executedJobs);
                }
                else
                {
                    // monitor finished successfully
                    monitor.EndTask();
                    finishedEventArgs = new OnlineMotorSetupFinishedEventArgs(
                        OnlineMotorSetupFinishedEventArgs.FinishReason.FinishedSuccessfully,
                        "Operation finished successfully");
                }
            }
            catch (DeviceStateException de)
            {
                finishedEventArgs = this.ProcessException(finishedEventArgs, executedJobs, de);
            }
            catch (OnlineMotorSetupException ome)
            {
                finishedEventArgs = this.ProcessException(finishedEventArgs, executedJobs, ome);
            }
            catch (DriveNotFoundException notFound)
            {
                // Drive-lost and connection errors mark the device offline before rollback, so
                // Undo calls are likely to fail and be swallowed.
                this.device.IsOnline = false;
                this.device.CommManager.RaiseCommunicationError(notFound);
                finishedEventArgs = this.ProcessException(finishedEventArgs, executedJobs, notFound);
            }
            catch (ConnectionErrorException connectionError)
            {
                this.device.IsOnline = false;
                this.device.CommManager.RaiseCommunicationError(connectionError);
                finishedEventArgs = this.ProcessException(finishedEventArgs, executedJobs, connectionError);
            }
            catch (OptionBoardException optionEx)
            {
                this.device.CommManager.RaiseCommunicationError(optionEx);
                finishedEventArgs = this.ProcessException(finishedEventArgs, executedJobs, optionEx);
            }
            catch (Exception e)
            {
                finishedEventArgs = this.ProcessException(finishedEventArgs, executedJobs, e);
            }
            finally
            {
                // Finished is raised exactly once on every path that reaches the try block,
                // including cancellation and errors.
                if (this.Finished != null)
                {
                    this.Finished.Invoke(this, finishedEventArgs);
                }
            }
        }

        /// <summary>
        /// Processes the exception.
        /// </summary>
        /// <param name="eventArgs">To get the event args.</param>
        /// <param name="executedJobs">Executed commands.</param>
        /// <param name="exception">To get the exception.</param>
        /// <returns>Instance of event arguments after finishing.</returns>
        private OnlineMotorSetupFinishedEventArgs ProcessException(
            OnlineMotorSetupFinishedEventArgs eventArgs,
            Stack<IOnlineSetupCommand> executedJobs,
            Exception exception)
        {
            // The incoming eventArgs is always replaced; only the exception message is carried
            // over.
            eventArgs = new OnlineMotorSetupFinishedEventArgs(
                OnlineMotorSetupFinishedEventArgs.FinishReason.AbnormalFinished,
                string.Format("Error found {0}", exception.Message));
            this.OnlineSetupJobRollback(executedJobs);

            return eventArgs;
        }

        /// <summary>
        /// Rollbacks the online setup job.
        /// </summary>
        /// <param name="executedJobs">Executed commands.</param>
        private void OnlineSetupJobRollback(Stack<IOnlineSetupCommand> executedJobs)
        {
            while (executedJobs.Count > 0)
            {
                // The stack undoes commands in reverse execution order, newest first.
                IOnlineSetupCommand command = executedJobs.Pop();

                try
                {
                    command.Undo();
                }
                catch (ConnectionErrorException)
                {
                    this.device.IsOnline = false;
                }
                catch (DriveNotFoundException)
                {
                    this.device.IsOnline = false;
                }
                catch
                {
                    // nothing to do, jobs after are more important.
                }
            }

            // Commit is called even when some undos failed or the device went offline.
            this.device.CommManager.Commit();
        }

        /// <summary>
        /// Fills command sequence.
        /// </summary>
        /// <param name="monitor">Instance of ICAProgressMonitor.</param>
        /// <returns>List of IOnlineSetupCommand.</returns>
        private List<IOnlineSetupCommand> FillCommands(ICAProgressMonitor monitor)
        {
            List<IOnlineSetupCommand> jobs = new List<IOnlineSetupCommand>();

            // Get convergence parameters
            //
            // 1 :Set Pn912(Automatic Gain Adjustment) to 0 : TOP
            jobs.Add(new UpdateProgressCommand(monitor, Resources.G5Wizard_OnlineTuning_State1));
            // Automatic gain adjustment is turned off first so the drive does not change the gains
            // during tuning.
            jobs.Add(new SetParameterCommand(this.device, AutoAdjustmentResponse, 0));

            //
            // 2 Set Pn913(Current Loop Proportional Gain) and Pn914(Current Current Loop Integral Gain) to the default value
            //   * The following action is to initialize the control status with the default value.
            //     This is to prepare for recovery when an error occurs in the subsequent operations.
            jobs.Add(new SetParameterCommand(this.device, CurrentLoopProportionalGain, this.device.Parameters[CurrentLoopProportionalGain].DefaultValue));
            jobs.Add(new SetParameterCommand(this.device, CurrentLoopIntegralGain, this.device.Parameters[CurrentLoopIntegralGain].DefaultValue));

            //
            // 3 Initialize the gain operation
            //
            jobs.Add(new GainOperationCommand(this.device, GainOperationHelper.GainSettingMode.Initialize, null));

            //
            // 4 Get Parameter Value (Pn901, Pn902, Pn906, Pn911)
            //
            GetParameterCommand encoderResolutionCommand = new GetParameterCommand(this.device, ExternalEncoderResolution);
            GetParameterCommand polePitchCommand = new GetParameterCommand(this.device, PolePitch);
            GetParameterCommand motorRatedCurrent = new GetParameterCommand(this.device, MotorRatedCurrent);
            GetParameterCommand carrierFrecuencyCommand = new GetParameterCommand(this.device, CarrierFrequency);

            //
            // 5 Calc Forumla command for calcuating the Feedback encoder pulse count to variable Pulse count table  (Pn326, Pn901, Pn902)
            //
            CalculatePulseCountCommand calculatePulseCountCommand = new CalculatePulseCountCommand(encoderResolutionCommand, polePitchCommand);

            //
            // 6 Fill the Variable table to formula thought the Gain Operation
            //
            GainOperationCommand variableGainOperationCommand = new GainOperationCommand(this.device, GainOperationHelper.GainSettingMode.Lock, calculatePulseCountCommand);

            //
            // 7 Fill the memory to Generate controller model
            //
            GainOperationCommand fillMemoryCommand = new GainOperationCommand(this.device, GainOperationHelper.GainSettingMode.SetGain, null);

            //
            // 8 Command for get the formula return value
            //
            GetParameterMonitorCommand getParameterInformationCommand = new GetParameterMonitorCommand(this.device, 4);

            // Add the get process value command
            jobs.Add(encoderResolutionCommand);
            jobs.Add(polePitchCommand);
            jobs.Add(calculatePulseCountCommand);

            jobs.Add(variableGainOperationCommand);
            // An Initialize between Lock and SetGain resets the gain state machine before memory
            // is filled.
            jobs.Add(new GainOperationCommand(this.device, GainOperationHelper.GainSettingMode.Initialize, null));
            jobs.Add(fillMemoryCommand);
            jobs.Add(getParameterInformationCommand);
            jobs.Add(motorRatedCurrent);
            jobs.Add(carrierFrecuencyCommand);

            //
            // 9 Formula calculation Execute
            //
            ExecuteFFTCommand executeFFTCommand = new ExecuteFFTCommand(this.device, fillMemoryCommand);

            jobs.Add(new UpdateProgressCommand(monitor, Resources.G5Wizard_OnlineTuning_State2));
            jobs.Add(executeFFTCommand);

            // The calculation uses the FFT result, the filled memory, the monitor values, rated
            // current and carrier frequency, so all of them must be earlier in the list.
            ExecuteCalcCommand acalc = new ExecuteCalcCommand(this.device, executeFFTCommand, fillMemoryCommand, getParameterInformationCommand, motorRatedCurrent, carrierFrecuencyCommand);

            // 10 Set the response Value to Convergence Params
            //
            jobs.Add(new UpdateProgressCommand(monitor, Resources.G5Wizard_OnlineTuning_State3));
            jobs.Add(acalc);
            // Indices 0 and 1 pick the proportional and integral gains out of the calculation
            // result.
            jobs.Add(new SetParameterCommand(this.device, CurrentLoopProportionalGain, acalc, 0));
            jobs.Add(new SetParameterCommand(this.device, CurrentLoopIntegralGain, acalc, 1));

            // 11 INITIALIZE
            jobs.Add(new UpdateProgressCommand(monitor, Resources.G5Wizard_OnlineTuning_State4));
            jobs.Add(new GainOperationCommand(this.device, GainOperationHelper.GainSettingMode.Initialize, null));

            // 12 SetFeedback filter and torque filter
            jobs.Add(new GainOperationCommand(this.device, GainOperationHelper.GainSettingMode.SetFBAndCS, calculatePulseCountCommand));

            // Save to EEPROM command
            jobs.Add(new SaveToEEPROMCommand(this.device));

            // Get convergence parameters
            jobs.Add(new GetParameterCommand(this.device, ExternalFeedbackPulse));
            jobs.Add(new GetParameterCommand(this.device, CurrentLoopProportionalGain));
            jobs.Add(new GetParameterCommand(this.device, CurrentLoopIntegralGain));

            // Feedback filter sets the value of Pn921 (DOWN)
            jobs.Add(new GetParameterCommand(this.device, CSPhaseSetting));
            jobs.Add(new UpdateProgressCommand(monitor, Resources.G5Wizard_OnlineTuning_State5, 0));

            return jobs;
        }
    }
}
