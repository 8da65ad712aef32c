/*
 * Runs one online gain-setting step on the drive as an undoable command. Each run sends a mode
 * byte with its arguments, then polls the status once a second until GainOperationHelper says to
 * stop. Execute repeats the run while the CleanErrorCommand reports an error, clearing the error
 * each time. The last status reply is kept for Value, and Undo sends Initialize before undoing the
 * error clearing.
 */
using System;
using System.Collections.Generic;
namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    public class GainOperationCommand : IOnlineSetupCommand
    {
        /// <summary>
        /// Sent as the 16-bit value after the mode byte: this one for Lock, the next for SetGain,
        /// and Thrust for SetFBAndCS.
        /// </summary>
        private const short LockAppliedCurrent = 3000;
        private const short FFTAppliedCurrent = 6000;
        private const short Thrust = 50;

        private GainOperationHelper.GainSettingMode mode;
        private CalculatePulseCountCommand pulseCountCommand;
        private byte[] result;
        private Device device;
        private CleanErrorCommand cleanErrorCommand;

        public GainOperationCommand(Device device, GainOperationHelper.GainSettingMode mode, CalculatePulseCountCommand pulseCountCommand)
        {
            this.device = device;
            this.mode = mode;
            this.pulseCountCommand = pulseCountCommand;
            this.cleanErrorCommand = new CleanErrorCommand(device);
        }

        private GainOperationCommand()
        {
        }

        public int Value
        {
            get
            {
                int returnVal = 0;
                if (this.mode == GainOperationHelper.GainSettingMode.SetGain && this.result != null)
                {
                    // Reads two bytes at offset 4 of the final status reply, in the machine's byte
                    // order; Value is 0 for other modes or before any run.
                    returnVal = BitConverter.ToInt16(this.result, 4);
                }
                
                return returnVal;
            }
        }

        public void Execute()
        {
            bool hasError = false;
            do
            {
                this.PerformGainOperation(this.mode);
                hasError = this.cleanErrorCommand.HasError();
                if (hasError)
                {
                    this.cleanErrorCommand.Execute();
                }
            }
            while (hasError);
        }

        public void Undo()
        {
            // Skipped when offline or when the command was itself Initialize; the error-clean undo
            // runs either way.
            if (this.mode != GainOperationHelper.GainSettingMode.Initialize && this.device.IsOnline)
            {
                this.PerformGainOperation(GainOperationHelper.GainSettingMode.Initialize);
            }

            this.cleanErrorCommand.Undo();
        }

        private void PerformGainOperation(GainOperationHelper.GainSettingMode commandMode)
        {
            short setValue;
            List<byte> arguments = new List<byte>();
            // Example: SetFBAndCS with a pulse count of 200 sends five bytes: the mode, 50 as two
            // bytes and 200 as two bytes. Initialize sends the mode byte alone.
            arguments.Add((byte)commandMode);

            switch (commandMode)
            {
                case GainOperationHelper.GainSettingMode.SetGain:
                    setValue = GainOperationCommand.FFTAppliedCurrent;
                    arguments.AddRange(BitConverter.GetBytes(setValue));
                    break;
                case GainOperationHelper.GainSettingMode.SetFBAndCS:
                    setValue = GainOperationCommand.Thrust;
                    arguments.AddRange(BitConverter.GetBytes(setValue));
                    this.AddPulseCount(arguments);
                    break;
                case GainOperationHelper.GainSettingMode.Lock:
                    setValue = GainOperationCommand.LockAppliedCurrent;
                    arguments.AddRange(BitConverter.GetBytes(setValue));
                    this.AddPulseCount(arguments);
                    break;
                case GainOperationHelper.GainSettingMode.Initialize:
                    break;
            }

            // The begin reply is replaced at once by the first status reply; both commands get the
            // same arguments.
            result = device.CommManager.SendCommand(CommProviderCommand.GainOperationBegin1, arguments.ToArray());
            result = device.CommManager.SendCommand(CommProviderCommand.GainOperationStatus, arguments.ToArray());

            int counter = 1;
            // Polling is judged against commandMode, so the Initialize run started by Undo is
            // polled as Initialize.
            while (GainOperationHelper.GainOperationPooling(result, (byte)commandMode, counter))
            {
                counter++;
                // counter starts at 1 and tells the helper how many polls have been made.
                System.Threading.Thread.Sleep(1000);
                result = device.CommManager.SendCommand(CommProviderCommand.GainOperationStatus, arguments.ToArray());
            }
        }

        private void AddPulseCount(List<byte> arguments)
        {
            // Nothing is appended when there is no pulse count command or its value is NaN.
            if (this.pulseCountCommand != null && !Double.IsNaN(this.pulseCountCommand.Value))
            {
                // Convert.ToInt16 rounds to the nearest integer and throws OverflowException
                // outside the short range.
                short moves = Convert.ToInt16(this.pulseCountCommand.Value);
                arguments.AddRange(BitConverter.GetBytes(moves));
            }
        }
    }
}
