/*
 * Base for providers that reach a drive through the CXServer middleware. Open creates that
 * middleware through the factory, initializes it with the connection, loads the device properties
 * and runs a loopback. Close releases it. Subclasses build the protocol-specific read and write
 * commands. WriteParameter and ReadParameter send those commands through the shared
 * MiddlewareProvider, then validate the response and check it for device errors before returning.
 * Middleware failures are rewrapped as connection or comm-provider exceptions, and the read and
 * write messages include the address.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.ErrorManaging;

namespace Omron.Drives.Comm.BaseCommProviders
{
    public abstract class BaseCXServerCommProvider : BaseCommProvider
    {
        /// <summary>
        /// Builds the protocol command that writes byteValue at address; WriteParameter always
        /// passes the full length of byteValue as commandSize.
        /// </summary>
        protected abstract IBaseCommand GetWriteCommand(byte[] byteValue, long address, int commandSize);
        
        /// <summary>
        /// Builds the protocol command that reads from address; commandSize is ReadParameter's
        /// count, passed through unchanged.
        /// </summary>
        protected abstract IBaseCommand GetReadCommand(long address, int commandSize);

        protected BaseCXServerCommProvider(ICADeviceConnection connection): base(connection)
        {
        }

        public override bool Open()
        {
            Trace.TraceInformation("BaseCxServerCommProvider: open " + Connection.BoardName);
            try
            {
                Initialize();
                bool success = true;
                MiddlewareProvider = MiddlewareProviderFactory.Create(MiddlewareProviderData.MiddlewareProviderType.CXServer);
                // If the factory yields null, success stays true, so Open returns true without
                // initializing the middleware or running the loopback.
                if (MiddlewareProvider != null)
                {
                    success = MiddlewareProvider.Initialize(Connection);
                    if (success)
                    {
                        InitializeDeviceProperties();
                        Trace.TraceInformation("VENDOR MODEL: {0}", this.VendorModel);
                        Trace.TraceInformation("VENDOR FIRMWARE: {0}", this.VendorFirmware);
                        Trace.TraceInformation("MOTOR NAME: {0}", this.MotorName);
                        Trace.TraceInformation("MOTOR NUMBER: {0}", this.MotorNumber);

                        // An OptionBoardException or AlarmDetectedException from the loopback
                        // still counts as a successful open, so a drive in either state can still
                        // be connected; any other exception leaves Open.
                        try
                        {
                            success = Loopback();
                        }
                        catch (OptionBoardException)
                        {
                            success = true;
                        }
                        catch (AlarmDetectedException)
                        {
                            success = true;
                        }
                    }
                }

                return success;
            }
            catch (MiddlewareProviderException ex)
            {
                // Any middleware failure in the open sequence, including one raised during the
                // loopback, surfaces as a ConnectionErrorException.
                throw new ConnectionErrorException("Error opening the middleware provider.", ex);
            }
        }

        public override void Close()
        {
            Trace.TraceInformation("CommProvider: closing " + Connection.BoardName);
            try
            {
                if (MiddlewareProvider != null)
                {
                    MiddlewareProvider.Close();
                    MiddlewareProvider.Dispose();
                    // Clearing the field makes a later Close or Dispose do nothing, because both
                    // test for null first.
                    MiddlewareProvider = null;
                }
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Error closing the middleware provider.", ex);
            }
        }

        public override void WriteParameter(long address, byte[] values)
        {
            CheckCommProviderIsOpen();
            try
            {
                // This ArgumentException is not a MiddlewareProviderException, so it passes the
                // catch below unwrapped.
                if (values == null)
                {
                    throw new ArgumentException("Parameter values in WriteParameter method cannot be null.");
                }

                int parameterValueLength = values.Length;

                IBaseCommand command = GetWriteCommand(values, address, parameterValueLength);
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                ValidateResponse(response);
                // The response is validated first and then checked for device errors using the
                // command and middleware types; either step may throw before the write is treated
                // as done.
                CheckErrors(response.ResponseData, command.GetType(), MiddlewareProvider.GetType());
            }
            catch (MiddlewareProviderException ex)
            {
                // The address is printed as at least eight uppercase hex digits, so 0x1A appears
                // as 0x0000001A.
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture,
                    "Communication error detected in WriteParameter command, address 0x{0}.", address.ToString("X8", CultureInfo.InvariantCulture)), ex);
            }
        }

        public override byte[] ReadParameter(long address, int count)
        {
            CheckCommProviderIsOpen();
            try
            {
                if (count > Int32.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("count", "Count must not exceed Int32.MaxValue / 2");
                }

                IBaseCommand command = GetReadCommand(address, count);
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                ValidateResponse(response);
                CheckErrors(response.ResponseData, command.GetType(), MiddlewareProvider.GetType());
                // The cast expects the middleware to answer with a CXServerResponse; any other
                // type raises InvalidCastException, which this method does not wrap.
                CXServerResponse receivedData = (CXServerResponse)response.ResponseData;

                return receivedData.DataReceivedFromMessage.ToArray();
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture,
                    "Communication error detected in ReadParameter command, address 0x{0}",
                    address.ToString("X8", CultureInfo.InvariantCulture)), ex);
            }
        }

        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Splits each 16-bit word into two bytes, high byte first, so {0x1234, -1} gives {0x12,
        /// 0x34, 0xFF, 0xFF}. A null input returns null, and an empty array returns an empty array.
        /// </summary>
        protected static byte[] ConvertUShortArrayToByteArray(short[] valuesInWord)
        {
            if (valuesInWord == null)
            {
                return null;
            }

            byte[] byteArray = new byte[valuesInWord.Length * 2];

            for (int i = 0; i < byteArray.Length - 1; i += 2)
            {
                byteArray[i] = (byte)((valuesInWord[i / 2] & 0xFF00) >> 8);
                byteArray[i + 1] = (byte)(valuesInWord[i / 2] & 0x00FF);
            }

            return byteArray;
        }

        /// <summary>
        /// Only a call with disposing true closes the middleware; a call with false does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (MiddlewareProvider != null)
                {
                    Close();
                }
            }
        }
    }
}
