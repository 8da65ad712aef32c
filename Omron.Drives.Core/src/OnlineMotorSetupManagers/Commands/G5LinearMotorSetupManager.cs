namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
#region Using Directives

using System;
using System.Text.RegularExpressions;
using Omron.Common.DataModel;

#endregion Using Directives

    /// <summary>
    /// This class is used for progress bars.
    /// </summary>
    public class UpdateProgressCommand : IOnlineSetupCommand
    {
        private int unitsWorked;
        private string task;
        private ICAProgressMonitor monitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateProgressCommand"/> class.
        /// </summary>
        /// <param name="monitor">The progress monitor.</param>
        /// <param name="task">The progress message.</param>
        public UpdateProgressCommand(ICAProgressMonitor monitor, string task) : this(monitor, task, 1)
        {
        }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateProgressCommand"/> class.
        /// </summary>
        /// <param name="monitor">The progress monitor.</param>
        /// <param name="task">The progress message.</param>
        /// <param name="progress">The number of units to add to the progress.</param>
        public UpdateProgressCommand(ICAProgressMonitor monitor, string task, int progress)
        {
            this.monitor = monitor;
            this.task = task;
            this.unitsWorked = progress;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="UpdateProgressCommand"/> class from being created.
        /// </summary>
        private UpdateProgressCommand()
        {
        }

        /// <summary>
        /// This method subtasks and updates the progress bar value.
        /// </summary>
        public void Execute()
        {
            monitor.Subtask(task);
            monitor.Worked(unitsWorked);
        }

        /// <summary>
        /// This method clears the progress.
        /// </summary>
        public void Undo()
        {
            monitor.Subtask(string.Empty);
            // This subtracts exactly the units Execute added. Calling Undo without a prior Execute
            // moves the progress backwards.
            monitor.Worked(-unitsWorked);
        }
    }

    /// <summary>
    /// Executes the external DLL that calculates the gains.
    /// </summary>
    public class ExecuteCalcCommand : IOnlineSetupCommand
    {
        private int[] value;
        private GetParameterCommand getPn911Command;
        private GetParameterCommand getPn906Command;
        private GetParameterMonitorCommand getMonitorCommand;
        private GainOperationCommand prepareFFTCommand;
        private ExecuteFFTCommand executeFFTCommand;
        private Device device;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecuteCalcCommand"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="executeFFTCommand">The execute FFT command.</param>
        /// <param name="prepareFFTCommand">The prepare FFT command.</param>
        /// <param name="getMonitorCommand">The get monitor command.</param>
        /// <param name="getPn906Command">The get parameter 906 command.</param>
        /// <param name="getPn911Command">The get parameter 911 command.</param>
        public ExecuteCalcCommand(Device device, ExecuteFFTCommand executeFFTCommand, GainOperationCommand prepareFFTCommand, GetParameterMonitorCommand getMonitorCommand, GetParameterCommand getPn906Command, GetParameterCommand getPn911Command)
        {
            this.device = device;
            this.executeFFTCommand = executeFFTCommand;
            this.prepareFFTCommand = prepareFFTCommand;
            this.getMonitorCommand = getMonitorCommand;
            this.getPn906Command = getPn906Command;
            this.getPn911Command = getPn911Command;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public int[] Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// This method executes the external dll FFT calcs.
        /// </summary>
        public void Execute()
        {
            calc.calc ocalc = new calc.calc();
            // These inputs are read from the other commands' Value properties, so those commands
            // must have executed first.
            short[] f_out = executeFFTCommand.Value;
            int n_ch = prepareFFTCommand.Value;
            int f_mon = getMonitorCommand.Value;
            // Pn906 is scaled by ten before the gain calculation, so 12.5 becomes 125. NaN becomes
            // 0, and Convert.ToInt32 rounds ties to even, so 0.25 gives 2.
            int f_res = double.IsNaN(getPn906Command.Value) ? 0 : Convert.ToInt32(getPn906Command.Value * 10);// Convert the value to us
            // NaN becomes 0. A value outside the int range makes Convert.ToInt32 throw
            // OverflowException.
            int emax1 = double.IsNaN(getPn911Command.Value) ? 0 : Convert.ToInt32(getPn911Command.Value);// PN911
            int emax2 = GetVoltageCode();
            int G_P, G_V;
            // Both outputs need definite assignment before being passed by ref.
            G_P = G_V =0;
            ocalc.gain_calc(f_out, n_ch, f_mon, f_res, emax1, emax2, ref G_P, ref G_V);
            // Value stays null until Execute runs. Index 0 holds G_P and index 1 holds G_V.
            value = new int[2] { G_P, G_V };
        }

        /// <summary>
        /// This method doesn't have implementation for now.
        /// </summary>
        public void Undo()
        {
        }

        /// <summary>
        /// It gets the voltage code.
        /// </summary>
        /// <returns>
        /// 1 if the voltage is 100v
        /// 2 if the voltage is 200v
        /// 4 if the voltage is 400v.
        /// </returns>
        private int GetVoltageCode()
        {
            // A caption that does not match, or an unexpected letter, leaves the 100 V code 1.
            int voltageSignal = 1;
            string productFirmware = device.Connection.Firmware.Model.Caption;
            // The match is unanchored, so the pattern may sit anywhere in the caption. For
            // "R88D-KN10H-ECT-L" the Voltage group is "H", giving code 2.
            Match voltage = Regex.Match(productFirmware, @"R88D-KN(?<Capacity>\d+)(?<Voltage>[LHF])-ECT-L");
            if (voltage.Success)
            {
                switch (voltage.Groups["Voltage"].Value)
                {
                    case "L":
                        voltageSignal = 1;
                        break;
                    case "H":
                        voltageSignal = 2;
                        break;
                    case "F":
                        voltageSignal = 4;
                        break;
                }
            }

            return voltageSignal;
        }
    }
}
