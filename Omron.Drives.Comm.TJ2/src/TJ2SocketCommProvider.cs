using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using Omron.Common.DataModel;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.TJ2
{
    /// <summary>
    /// TJ2 implementation of SocketFinsOEtcCommProvider.
    /// </summary>
    public class TJ2SocketCommProvider : BaseSocketFinsOEtcCommProvider
    {
        #region constructors

        /// <summary>
        /// Constructs a TJ2SocketCommProvider object with the specified ICADeviceConnection.
        /// </summary>
        /// <param name="connection"></param>
        public TJ2SocketCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }
        #endregion

        /// <summary>
        /// Create FINS Extended command using the specified code
        /// </summary>
        /// <param name="commandCode"></param>
        /// <returns></returns>
        protected override FinsCommand CreateFinsCommand(FinsCommandCode commandCode)
        {
            // Any command code other than DRIVERPARAMETERWRITE passes through unchanged.
            FinsCommandCode commandCodeToUse = commandCode;
            if (commandCode == FinsCommandCode.DRIVERPARAMETERWRITE)
            {
                //this does not work for TJ so make sure we use the proper command code
                commandCodeToUse = FinsCommandCode.DRIVERPARAMETERWRITEPROTECTED;
            }

            // Every command built here is an extended command addressed by master, DA2 and slave
            // numbers.
            return new FinsExtendedCommand(commandCodeToUse, MasterNumber, DA2Number, SlaveNumber);
        }

        #region communication

        /// <summary>
        /// Refresh the parameter values.
        /// </summary>
        /// <param name="addresses">The parameter addresses to references.</param>
        /// <returns>The parameters values.</returns>
        public override long[] MonitorParameters(byte[] addresses)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Initialize device specific properties
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            CheckCommProviderIsOpen();
            try
            {
                // Reset first, so that if the read below throws, the properties are left as empty
                // strings rather than holding the previous device's values.
                DeviceState = DeviceStateType.Operational;
                VendorModel = String.Empty;
                VendorFirmware = String.Empty;
                MotorName = String.Empty;
                MotorNumber = String.Empty;

                // The reply is four fixed 24-character fields: model at 0, firmware at 24, motor
                // name at 48 and motor number at 72. A reply shorter than 96 characters makes
                // Substring throw ArgumentOutOfRangeException, which the catch below does not
                // wrap.
                string deviceModel = GetDeviceModel();
                VendorModel = deviceModel.Substring(0, 24).Trim();
                VendorFirmware = deviceModel.Substring(24, 24).Trim();
                MotorName = deviceModel.Substring(48, 24).Trim();
                MotorNumber = deviceModel.Substring(72, 24).Trim();
            }
            catch (MiddlewareProviderException ex)
            {
                // Only middleware failures are wrapped; other exceptions pass through unchanged.
                throw new CommProviderException("Communication error detected initializing Device properties", ex);
            }
        }

        /// <summary>
        /// Override to handle Eterhernet data read overFins contains the SyncManager information
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected override byte[] GetDataBytesFromEtcOverFinsResponse(MiddlewareProviderResponse response)
        {
            // The cast yields null if ResponseData is not a byte array, and the List constructor
            // then throws.
            List<Byte> readDataList = new List<byte>(response.ResponseData as Byte[]);
            // There must be more than 31 bytes, so at least one data byte follows the 31-byte
            // header that is stripped.
            if (readDataList.Count > 31)
            {
                readDataList.RemoveRange(0, 31);
            }
            else
            {
                throw new CommProviderException(
                    String.Format(CultureInfo.CurrentCulture, "Error receiving ethercat response from drive {0}", VendorModel));
            }

            return readDataList.ToArray();
        }

        /// <summary>
        /// Check for FINS errors in response
        /// </summary>
        /// <param name="response"></param>
        protected override void CheckFinsErrors(MiddlewareProviderResponse response)
        {
            CheckErrors(response.ResponseData, typeof(FinsCommand), MiddlewareProvider.GetType());
        }

        /// <summary>
        /// Check for EtherCat errors in ResponseData
        /// </summary>
        /// <param name="response"></param>
        /// <param name="ignoreAlarms"></param>
        protected override void CheckEtcErrors(MiddlewareProviderResponse response, bool ignoreAlarms)
        {
            // for TJ2 need to skip FINS header in place of EtherCat header to properly
            //  check errors
            List<byte> responseList = new List<byte>(response.ResponseData as Byte[]);
            // The first 12 bytes are the FINS header. A reply shorter than 12 bytes makes GetRange
            // throw; exactly 12 bytes gives an empty array.
            byte[] responseDataOnly = responseList.GetRange(12, responseList.Count - 12).ToArray();
            CheckErrors(responseDataOnly, typeof(EthercatCommand), MiddlewareProvider.GetType());
        }

        /// <summary>
        /// Get the device model from the drive
        /// </summary>
        /// <returns></returns>
        private string GetDeviceModel()
        {
            Trace.TraceInformation("TJ2SocketCommProvider: getting device model");
            CheckCommProviderIsOpen();
            try
            {
                // This is built directly rather than through CreateFinsCommand, so the
                // parameter-write substitution never applies here.
                FinsExtendedCommand command = new FinsExtendedCommand(
                    FinsCommandCode.DEVICEMODELREAD, MasterNumber, DA2Number, SlaveNumber);
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                // Validation and FINS error checks run before parsing, so a reply that reports an
                // error is never decoded as a model string.
                ValidateResponse(response);
                CheckFinsErrors(response);

                // response contains the device model string
                List<Byte> readDataList = new List<byte>(response.ResponseData as byte[]);
                // The 17 stripped bytes include the address header. Fewer than 17 bytes makes
                // RemoveRange throw ArgumentException.
                readDataList.RemoveRange(0, 17); // remove address header
                // ASCII decoding turns any byte above 0x7F into '?'.
                string deviceModel = Encoding.ASCII.GetString(readDataList.ToArray());
                return deviceModel;

            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in GetDeviceModel command.", ex);
            }
        }
        #endregion
    }
}
