/*
 * Recovers from drive alarm 603 during online motor setup. On each Execute it halves the drive
 * values of Pn913 and Pn914, downloads them, saves the previous pair on a stack, then clears the
 * alarm and puts the device back in the Normal state. HasError reports whether the alarm is active
 * and throws once the stack holds more than three saved pairs. Undo pops every saved pair and
 * downloads it again.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    public class CleanErrorCommand : IOnlineSetupCommand
    {
        /// <summary>
        /// HasError returns true while up to 3 pairs are saved. With 4 pairs saved it throws, so at
        /// most four halvings are made.
        /// </summary>
        private const int CleanErrorTimes = 3;
        private const int MotorAutoSettingError = 603;
        private const string ParameterProportionalGain = "Pn913";
        private const string ParameterIntegralGain = "Pn914";
        private Stack<ParameterValues> parameterValues;
        private Device device;

        public CleanErrorCommand(Device device)
        {
            parameterValues = new Stack<ParameterValues>();
            this.device = device;
        }


        private CleanErrorCommand()
        {
        }

        #region MethodsInterface
        public bool HasError()
        {
            ICAAlarm workingAlarm = device.AlarmManager.CurrentAlarm;
            if (workingAlarm != null)
            {
                if (workingAlarm.Value == MotorAutoSettingError)
                {
                    // The count equals the number of Execute calls made since the last Undo.
                    if (parameterValues.Count > CleanErrorTimes)
                    {
                        throw new OnlineMotorSetupException("Error 60.3 cannot be cleaned.");
                    }

                    return true;
                }
            }
            return false;
        }
        #endregion

        #region IOnlineSetupCommand Members

        public void Execute()
        {
            // If a gain parameter is not found, its field keeps the struct default of 0, and
            // RestoreValue skips it on Undo.
            ParameterValues currentParameterValues = new ParameterValues();
            ModifyParameter(ref currentParameterValues.ProportionalGainParameterValue, ParameterProportionalGain);
            ModifyParameter(ref currentParameterValues.IntegralGainparameterValue, ParameterIntegralGain);
            parameterValues.Push(currentParameterValues);

            device.AlarmManager.ClearAlarm();
            device.DeviceState = DeviceStateType.Normal;
        }

        private void ModifyParameter(ref Double currentValue, string parameterName)
        {
            ICAParameter parameter;
            if (device.Parameters.TryGetValue(parameterName, out parameter))
            {
                currentValue = parameter.DriveValue;
                // For example, a drive value of 150 becomes 75, and 75 becomes 37 on the next
                // call.
                parameter.DriveValue = Math.Floor(((Double)currentValue) / 2);
                device.ParameterManager.DownloadParameter(new String[] { parameterName }, null, false);
            }
        }

        private void RestoreValue(string parameterName, Double previousValue)
        {
            ICAParameter parameter;
            if (device.Parameters.TryGetValue(parameterName, out parameter))
            {
                parameter.DriveValue = previousValue;
                device.ParameterManager.DownloadParameter(new String[] { parameterName }, null, false);
            }
        }

        public void Undo()
        {
            // The pairs come back in last-in, first-out order, so the oldest saved pair is written
            // last and the gains end at their values from before the first Execute. For example,
            // 150→75→37 saves 150 then 75, and Undo restores 75 and then 150.
            while (parameterValues.Count > 0)
            {
                ParameterValues tempParameterValues = parameterValues.Pop();
                RestoreValue(ParameterProportionalGain, tempParameterValues.ProportionalGainParameterValue);
                RestoreValue(ParameterIntegralGain, tempParameterValues.IntegralGainparameterValue);
            }
        }

        #endregion

        struct ParameterValues
        {
            public Double ProportionalGainParameterValue;
            public Double IntegralGainparameterValue;
        }
    }
}
