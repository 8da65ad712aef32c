/*
 * Reads one alarm byte with a single MLII alarm request that has no FINS wrapper; the request data
 * byte is 0 for the current alarm and 1 for the history. Only generic response validation runs
 * before the cast; no FINS error check is made.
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
    public class TJ1CXServerAlarmStrategyInverterH : ITJ1AlarmStrategy
    {
        private const int ByteArrayAlarmIndex = 2;

        public BaseCommProvider CommProvider { get; set; }

        public byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            byte[] reqBuffer = {Convert.ToByte(readAlarmHistory)};
            byte[] bAlarm = null;

            MLIICommand commandReadAlarm = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(reqBuffer), null, 0, true);
            var response = CommProvider.MiddlewareProvider.Send(commandReadAlarm);
            BaseCommProvider.ValidateResponse(response);

            CXServerResponse cxServerResponse = (CXServerResponse)response.ResponseData;
            List<byte> FINSResponse = new List<byte>(cxServerResponse.DataReceivedFromMessage);
            // Returns a one-element array holding byte 2 of the received message; a message of
            // fewer than three bytes makes the indexer throw.
            bAlarm = new byte[] {FINSResponse[TJ1CXServerAlarmStrategyInverterH.ByteArrayAlarmIndex]};

            return bAlarm;
        }

        public void Initialize(BaseCommProvider commProvider)
        {
            this.CommProvider = commProvider;
        }
    }
}
