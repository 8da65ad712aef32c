using System;
using System.Collections.Generic;

using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.MiddlewareProviders;

namespace Omron.Drives.Comm.TJ1
{
    /// <summary>
    /// TJ1 drive comm provider allowing a set of drive commands using FINS through a socket middleware provider.
    /// </summary>
    public class TJ1SocketCommProvider : TJ1BaseCommProvider
    {
        /// <summary>
        /// Creates a new communication provider.
        /// </summary>
        /// <param name="connection">Device connection object, which knows how to create connections to a device in a specific context (for example, serial or ethernet communications).</param>
        /// <returns>An instance of the communication provider.</returns>
        public TJ1SocketCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// The socket middleware returns the raw frame as a byte array. The cast yields null for
        /// any other type.
        /// </summary>
        internal override byte[] GetResponseBytes(MiddlewareProviderResponse response)
        {
            return response.ResponseData as Byte[];
        }

        internal override void CheckMLIIResponse(Omron.Drives.Comm.MiddlewareProviderData.MiddlewareProviderResponse response)
        {
            // A null payload makes the List constructor throw, so this depends on ResponseData
            // being a byte array.
            var FINSResponse = new List<byte>(response.ResponseData as Byte[]);
            byte[] MLIIResponse = GetMLIIoFINSresponse(FINSResponse);
            base.CheckErrors(MLIIResponse, typeof(MLIICommand), this.MiddlewareProvider.GetType());
        }


        internal override void CheckFinsResponse(Omron.Drives.Comm.MiddlewareProviderData.MiddlewareProviderResponse response)
        {
            base.CheckErrors(response.ResponseData, typeof(Protocols.FinsCommand), this.MiddlewareProvider.GetType());
        }

        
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
            // No custom parameters are passed. The socket middleware is created with its defaults.
            MiddlewareProviderType middlewareProviderType = MiddlewareProviderType.Socket;
            this.MiddlewareProvider = MiddlewareProviderFactory.Create(middlewareProviderType, null);
        }

        /// <summary>
        /// Only the socket provider overrides this, which maps the slave number to a rotary number
        /// based on the connection's protocol type.
        /// </summary>
        protected override int CalculateRotatoryNumber()
        {
            return TJ1Helper.GetRotatoryNumber(this.SlaveNumber, this.Connection.Type);
        }
    }
}
