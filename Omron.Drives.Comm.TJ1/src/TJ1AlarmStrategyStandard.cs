/*
 * Reads the current alarm or the alarm history with one FINS request that tunnels an MLII alarm
 * command, and returns the 10-byte block at response indices 35 to 44. Initialize must run before
 * PerformReadAlarm so that both provider properties are set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.TJ1;
using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.TJ1
{
    public class TJ1AlarmStrategyStandard : ITJ1AlarmStrategy
    {
        public TJ1BaseCommProvider TJ1CommProvider { get; set; }
        public BaseCommProvider CommProvider { get; set; }

        public byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            // Convert.ToByte maps false to 0 and true to 1, so the single request data byte
            // selects the current alarm (0) or the history (1).
            byte[] reqBuffer = {Convert.ToByte(readAlarmHistory)};
            byte[] bAlarm = null;

            FinsCommand finsCommand = new FinsCommand(FinsCommandCode.MELSEC, this.CommProvider.MasterNumber, this.CommProvider.DA2Number, this.CommProvider.SlaveNumber);
            MLIICommand mliiCommand = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(reqBuffer), null, 0, true);
            MLIICommand mLIITunnellingInCommand = new MLIICommand(MLIICommandCode.MLIITunnellingIn, false);
            finsCommand.EncapsulateCommand(mLIITunnellingInCommand);
            finsCommand.EncapsulateCommand(mliiCommand);

            var response = CommProvider.MiddlewareProvider.Send(finsCommand);
            BaseCommProvider.ValidateResponse(response);
            this.TJ1CommProvider.CheckFinsResponse(response);

            var responseBytes = new List<byte>(this.TJ1CommProvider.GetResponseBytes(response));
            // A response shorter than 45 bytes makes GetRange throw; current and history reads
            // both return 10 bytes here.
            bAlarm = responseBytes.GetRange(35, 10).ToArray();
            
            return bAlarm;
        }

        public void Initialize(BaseCommProvider commProvider)
        {
            this.CommProvider = commProvider;

            try
            {
                this.TJ1CommProvider = commProvider as TJ1BaseCommProvider;
            }
            catch (Exception ex)
            {
                throw new CommProviderException("The TJ1AlarStrategyStandard needs a CommProvider of Type 'TJ1BaseCommProvider", ex);
            }
        }
    }
}
