/*
 * Reads alarms by sending the MLII alarm command straight to the middleware, with no FINS wrapper,
 * and keeping the last ten bytes of each received message. Only CommProvider is used; Initialize
 * sets it and must run before PerformReadAlarm. A current-alarm read returns those ten bytes, and
 * a history read makes ten requests and returns 20 bytes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.TJ1;
using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.TJ1
{
    public class TJ1CXServerAlarmStrategyComplex : ITJ1AlarmStrategy
    {
        /// <summary>
        /// Serves both as the width of the alarm block taken from the end of each message and as
        /// the number of history records requested.
        /// </summary>
        private const int AlarmByteArrayLength = 10;

        public BaseCommProvider CommProvider { get; set; }

        public byte[] PerformReadAlarm(bool readAlarmHistory)
        {
            byte[] bAlarm = null;

            if (!readAlarmHistory)
            {
                byte[] reqBuffer = {2};
                MLIICommand commandReadAlarm = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(reqBuffer), null, 0, true);

                var response = CommProvider.MiddlewareProvider.Send(commandReadAlarm);
                BaseCommProvider.ValidateResponse(response);
                // Errors are checked against the FINS error table before the cast, and the cast
                // throws if ResponseData is not a CXServerResponse.
                this.CommProvider.CheckErrors(response.ResponseData, typeof(Protocols.FinsCommand), this.CommProvider.MiddlewareProvider.GetType());
                CXServerResponse cxServerResponse = (CXServerResponse)response.ResponseData;
                List<byte> FINSResponse = new List<byte>(cxServerResponse.DataReceivedFromMessage);
                // Keeps only the trailing ten bytes, so a 14-byte message loses its first 4; a
                // message under ten bytes gives a negative count and RemoveRange throws.
                FINSResponse.RemoveRange(0, FINSResponse.Count - TJ1CXServerAlarmStrategyComplex.AlarmByteArrayLength);

                bAlarm = FINSResponse.ToArray();
            }
            else
            {
                byte valorReqBuffer1 = 3;

                var alarmHistoryListBytes = new List<byte>();
                for (int historyRecord = 0; historyRecord < TJ1CXServerAlarmStrategyComplex.AlarmByteArrayLength; historyRecord++)
                {
                    byte valorReqBuffer2 = (byte)historyRecord;
                    byte[] reqBuffer = {valorReqBuffer1, valorReqBuffer2 };
                    MLIICommand commandReadAlarm = new MLIICommand(MLIICommandCode.AlarmDataAndHistory, new ReadOnlyCollection<byte>(reqBuffer), null, 0, true);

                    var response = CommProvider.MiddlewareProvider.Send(commandReadAlarm);
                    BaseCommProvider.ValidateResponse(response);
                    this.CommProvider.CheckErrors(response.ResponseData, typeof(Protocols.FinsCommand), this.CommProvider.MiddlewareProvider.GetType());
                    CXServerResponse cxServerResponse = (CXServerResponse)response.ResponseData;
                    List<byte> FINSResponse = new List<byte>(cxServerResponse.DataReceivedFromMessage);
                    FINSResponse.RemoveRange(0, FINSResponse.Count - TJ1CXServerAlarmStrategyComplex.AlarmByteArrayLength);

                    // Bytes 1 and 2 of each trailing block are appended for each record, so
                    // records 0 to 9 yield 20 bytes in record order.
                    alarmHistoryListBytes.Add(FINSResponse[1]);
                    alarmHistoryListBytes.Add(FINSResponse[2]);
                }

                bAlarm = alarmHistoryListBytes.ToArray();
            }

            return bAlarm;
        }

        public void Initialize(BaseCommProvider commProvider)
        {
            this.CommProvider = commProvider;
        }
    }
}
