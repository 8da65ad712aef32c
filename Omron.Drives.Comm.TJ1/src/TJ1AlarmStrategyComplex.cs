/*
 * Reads drive alarms by putting an MLII alarm request inside a FINS command, behind an MLII
 * tunnelling-in command, sending it through the comm provider's middleware and cutting the alarm
 * bytes out of the raw response. Initialize must run first, because both send paths use
 * CommProvider for addressing and TJ1CommProvider for the FINS check and for extracting the bytes.
 * PerformReadAlarm chooses between one current-alarm request and a history walk of ten requests.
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
    public class TJ1AlarmStrategyComplex : ITJ1AlarmStrategy
    {
        public TJ1BaseCommProvider TJ1CommProvider { get; set; }
        public BaseCommProvider CommProvider { get; set; }

        /// <summary>
        /// Returns 10 bytes for the current alarm, or 20 bytes (two per record) for the history.
        /// </summary>
        public byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            byte[] bAlarm = null;

            if (!readAlarmHistory)
            {
                bAlarm = this.SendReadAlarm();
            }
            else
            {
                bAlarm = this.SendReadAlarmHistory();
            }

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
                throw new CommProviderException("The TJ1AlarStrategyComplex needs a CommProvider of Type 'TJ1BaseCommProvider", ex);
            }
        }

        private byte[] SendReadAlarm()
        {
            byte[] bAlarm = null;
            FinsCommand finsCommand = new FinsCommand(FinsCommandCode.MELSEC, this.CommProvider.MasterNumber, this.CommProvider.DA2Number, this.CommProvider.SlaveNumber);
            byte[] datosReqBuffer = {2};
            // Request data byte 2 selects the current-alarm read; the history path sends 3
            // followed by a record index instead.
            MLIICommand commandReadAlarm = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(datosReqBuffer), null, 0, true);
            MLIICommand mLIITunnellingInCommand = new MLIICommand(MLIICommandCode.MLIITunnellingIn, false);
            // Tunnelling-in is encapsulated before the alarm command, in the same order as in the
            // history path.
            finsCommand.EncapsulateCommand(mLIITunnellingInCommand);
            finsCommand.EncapsulateCommand(commandReadAlarm);

            var response = CommProvider.MiddlewareProvider.Send(finsCommand);
            // Generic validation runs first, then the FINS error check; either failure throws
            // before any response bytes are read.
            BaseCommProvider.ValidateResponse(response);
            TJ1CommProvider.CheckFinsResponse(response);

            var responseBytes = new List<byte>(TJ1CommProvider.GetResponseBytes(response));
            // The alarm block is the 10 bytes at indices 35 to 44 of the response; a response
            // shorter than 45 bytes makes GetRange throw.
            bAlarm = responseBytes.GetRange(35, 10).ToArray();
            
            return bAlarm;
        }

        private byte[] SendReadAlarmHistory()
        {
            byte[] bAlarm = null;
            byte datosReqBuffer1 = 3;

            var alarmHistoryListBytes = new List<byte>();
            
            // Ten separate round trips, one per history record 0 to 9; an exception in any of them
            // discards the bytes gathered so far.
            for (int historyRecord = 0; historyRecord < 10; historyRecord++)
            {
                FinsCommand finsCommand = new FinsCommand(FinsCommandCode.MELSEC, this.CommProvider.MasterNumber, this.CommProvider.DA2Number, this.CommProvider.SlaveNumber);
                byte[] datosReqBuffer = {datosReqBuffer1, (byte) historyRecord};
                MLIICommand commandReadAlarm = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(datosReqBuffer), null, 0, true);
                MLIICommand mLIITunnellingInCommand = new MLIICommand(MLIICommandCode.MLIITunnellingIn, false);
                finsCommand.EncapsulateCommand(mLIITunnellingInCommand);
                finsCommand.EncapsulateCommand(commandReadAlarm);

                var response = CommProvider.MiddlewareProvider.Send(finsCommand);
                BaseCommProvider.ValidateResponse(response);
                TJ1CommProvider.CheckFinsResponse(response);

                var responseBytes = new List<byte>(TJ1CommProvider.GetResponseBytes(response));

                var alarmData = responseBytes.GetRange(35, 10);
                // Only bytes 1 and 2 of each 10-byte block (response indices 36 and 37) are kept,
                // so ten records give a 20-byte array, record 0 first.
                alarmHistoryListBytes.Add(alarmData[1]);
                alarmHistoryListBytes.Add(alarmData[2]);
            }

            bAlarm = alarmHistoryListBytes.ToArray();
            return bAlarm;
        }
    }
}
