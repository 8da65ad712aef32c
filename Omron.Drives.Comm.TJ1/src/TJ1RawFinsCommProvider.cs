using System.Collections.Generic;
using System.Linq;

using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.MiddlewareProviders;

namespace Omron.Drives.Comm.TJ1
{
    /// <summary>
    /// TJ1 drive comm provider allowing a set of drive commands using FINS raw mode through a EtherNet/IP connection provider.
    /// </summary>
    public class TJ1RawFinsCommProvider : TJ1BaseCommProvider
    {
        /// <summary>
        /// Creates a new communication provider.
        /// </summary>
        /// <param name="connection">Device connection object, which knows how to create connections to a device in a specific context (for example, serial or ethernet communications).</param>
        /// <returns>An instance of the communication provider.</returns>
        public TJ1RawFinsCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Reads the payload from a CX-Server response. The cast yields null for any other response
        /// type, and the call then throws a NullReferenceException.
        /// </summary>
        internal override byte[] GetResponseBytes(MiddlewareProviderResponse response)
        {
            return (response.ResponseData as CXServerResponse).DataReceivedFromMessage.ToArray();
        }

        internal override void CheckMLIIResponse(Omron.Drives.Comm.MiddlewareProviderData.MiddlewareProviderResponse response)
        {
            // The payload is copied into a list because the MLII frame is taken out of the
            // surrounding FINS bytes before its status is checked.
            var FINSResponse = new List<byte>((response.ResponseData as CXServerResponse).DataReceivedFromMessage);
            byte[] MLIIResponse = GetMLIIoFINSresponse(FINSResponse);
            // Errors are looked up against the MLII command type and the current middleware type,
            // so the same status bytes can map differently for each middleware.
            base.CheckErrors(MLIIResponse, typeof(MLIICommand), this.MiddlewareProvider.GetType());
        }

        internal override void CheckFinsResponse(Omron.Drives.Comm.MiddlewareProviderData.MiddlewareProviderResponse response)
        {
            // The FINS layer is checked directly on the raw response data, with no unwrapping.
            base.CheckErrors(response.ResponseData, typeof(Protocols.FinsCommand), this.MiddlewareProvider.GetType());
        }

        /// <summary>
        /// Both TJ1 providers register the same seven commands. The difference lies only in the
        /// middleware and in how responses are read.
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {
            this.AddSupportedCommand(CommProviderCommand.EnableMonitor);
            this.AddSupportedCommand(CommProviderCommand.WritePosData);
            this.AddSupportedCommand(CommProviderCommand.ResetAlarm);
            this.AddSupportedCommand(CommProviderCommand.WriteParameter);
            this.AddSupportedCommand(CommProviderCommand.ReadParameter);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarm);
            this.AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);
        }

        protected override void SetMiddlewareProvider()
        {
            Dictionary<string, object> customParameters = new Dictionary<string, object>();
            // Tells the CX-Server middleware to reach the device over EtherNet/IP.
            customParameters.Add("CXServerDeviceConnection", CXServerDeviceConnection.ENIP);
            this.MiddlewareProvider = MiddlewareProviderFactory.Create(MiddlewareProviderType.CXServer, customParameters);
        }
    }
}
