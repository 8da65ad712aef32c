/*
 * Reads the current alarm or the history with one MLII alarm request that has no FINS wrapper,
 * using data byte 0 or 1 from the flag, and returns the last ten bytes of the received message.
 * Only generic response validation runs before the cast to CXServerResponse.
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
    public class TJ1CXServerAlarmStrategyStandard : ITJ1AlarmStrategy
    {
        private const int AlarmByteArrayLength = 10;

        public BaseCommProvider CommProvider { get; set; }

        public byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            byte[] reqBuffer = {Convert.ToByte(readAlarmHistory)};
            MLIICommand commandReadAlarm = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(reqBuffer), null, 0, true);
            var response = CommProvider.MiddlewareProvider.Send(commandReadAlarm);
            BaseCommProvider.ValidateResponse(response);

            CXServerResponse cxServerResponse = (CXServerResponse)response.ResponseData;
            List<byte> FINSResponse = new List<byte>(cxServerResponse.DataReceivedFromMessage);
            // A message shorter than ten bytes gives RemoveRange a negative count, and it throws;
            // a 30-byte message returns bytes 20 to 29.
            FINSResponse.RemoveRange(0, FINSResponse.Count - TJ1CXServerAlarmStrategyStandard.AlarmByteArrayLength);
        
            return FINSResponse.ToArray();
        }

        public void Initialize(BaseCommProvider commProvider)
        {
            this.CommProvider = commProvider;
        }
    }
}
