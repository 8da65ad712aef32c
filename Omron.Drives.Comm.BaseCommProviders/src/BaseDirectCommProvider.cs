/*
 * Base for providers that reach a drive through the Direct middleware, offering open, close, read,
 * write, identity, loopback and commit. Subclasses build each protocol command and pull the
 * payload bytes out of a response. This class sends every command through the one
 * MiddlewareProvider created in Open, validates the response, then runs an error manager chosen by
 * the middleware and command types. Each operation other than Open calls CheckCommProviderIsOpen
 * first, so Open has to come first. Middleware failures in ReadId and Loopback become
 * ConnectionErrorException, and the rest become CommProviderException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Drives.Comm.ErrorManaging;
using Omron.Drives.Comm.Protocols;
using System.Text;

namespace Omron.Drives.Comm.BaseCommProviders
{
    public abstract class BaseDirectCommProvider : BaseCommProvider, IDirectCommProvider
    {
        /// <summary>
        /// Builds the write command for address; WriteParameter passes the full length of byteValue
        /// as commandSize.
        /// </summary>
        protected abstract IBaseCommand GetWriteCommand(byte[] byteValue, long address, int commandSize);

        protected abstract IBaseCommand GetReadCommand(long address, int commandSize);

        /// <summary>
        /// Extracts the payload bytes from a response that has already passed validation and error
        /// checking. ReadParameter returns them as they are, and ReadId decodes them as ASCII.
        /// </summary>
        protected abstract byte[] GetResponseData(MiddlewareProviderResponse response);

        /// <summary>
        /// Supplies the command that Loopback sends to confirm the drive answers.
        /// </summary>
        protected abstract IBaseCommand GetLoopbackCommand();

        /// <summary>
        /// Supplies the command that Commit sends.
        /// </summary>
        protected abstract IBaseCommand GetCommitCommand();

        /// <summary>
        /// Supplies the command whose response payload ReadId turns into the identity string.
        /// </summary>
        protected abstract IBaseCommand GetReadIdCommand();

        protected BaseDirectCommProvider(ICADeviceConnection connection): base(connection)
        {
        }

         public override bool Open()
         {
             Trace.TraceInformation("CommProvider: open " + Connection.BoardName);
            try
            {
                Initialize();
                bool success = true;
                MiddlewareProvider = MiddlewareProviderFactory.Create(MiddlewareProviderData.MiddlewareProviderType.Direct);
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

                        // Only AlarmDetectedException from the loopback is treated as a successful
                        // open; a ConnectionErrorException thrown by Loopback below propagates out
                        // of Open.
                        try
                        {
                            success = Loopback();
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
                // Middleware failures while creating or initializing the middleware are rewrapped
                // here.
                throw new CommProviderException("Error opening the middleware provider.", ex);
            }
        }

        public override void Close()
        {
            Trace.TraceInformation("CommProvider: closing " + Connection.BoardName);
            try
            {
                if (MiddlewareProvider != null)
                {
                    // The middleware is disposed without a separate Close call; clearing the field
                    // afterwards makes repeated Close or Dispose calls do nothing.
                    MiddlewareProvider.Dispose();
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
                if (values == null)
                {
                    // This ArgumentException is not caught by the MiddlewareProviderException
                    // handler below, so the caller receives it unwrapped.
                    throw new ArgumentException("Parameter values in WriteParameter method cannot be null.");
                }

                int parameterValueLength = values.Length;

                IBaseCommand command = GetWriteCommand(values, address, parameterValueLength);
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                ValidateResponse(response);
                // A new error manager is built for each command from the middleware type, command
                // type, connection and logger, so each command kind is checked by its own rules;
                // CheckError may throw when the drive reports an error.
                IErrorManager errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), command.GetType(), Connection, Logger);
                errorManager.CheckError(response.ResponseData);
            }
            catch (MiddlewareProviderException ex)
            {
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
                IErrorManager errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), command.GetType(), Connection, Logger);
                errorManager.CheckError(response.ResponseData);
                // The payload is extracted only after the error check, so a response that reports
                // an error never yields data.
                byte [] returnValue = GetResponseData(response);

                return returnValue;
            }
            catch (MiddlewareProviderException ex)
            {
                // The address is printed as at least eight uppercase hex digits, so 0x1A appears
                // as 0x0000001A.
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture,
                    "Communication error detected in ReadParameter command, address 0x{0}", 
                    address.ToString("X8", CultureInfo.InvariantCulture)), ex);
            }
        }

        public virtual string ReadId()
        {
            CheckCommProviderIsOpen();
            try
            {
                Trace.TraceInformation("DirectCommProvider: sending loopback");
                IBaseCommand command = GetReadIdCommand();
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                ValidateResponse(response);
                IErrorManager errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), command.GetType(), Connection, Logger);
                errorManager.CheckError(response.ResponseData);

                // Encoding.ASCII turns any byte above 0x7F into '?'.
                return Encoding.ASCII.GetString(GetResponseData(response));
            }
            catch (MiddlewareProviderException ex)
            {
                // The inner message is embedded in the new message, and the original exception is
                // kept as the inner exception.
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture,
                    "Communication error detected in ReadId command: \n{0}.", ex.Message), ex);
            }
        }

        /// <summary>
        /// Returns true only after the response passes validation and error checking; on failure it
        /// throws rather than returning false.
        /// </summary>
        public override bool Loopback()
        {
            CheckCommProviderIsOpen();
            try
            {
                Trace.TraceInformation("DirectCommProvider: sending loopback");
                IBaseCommand command = GetLoopbackCommand();
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                ValidateResponse(response);
                IErrorManager errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), command.GetType(), Connection, Logger);
                errorManager.CheckError(response.ResponseData);

                return true;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new ConnectionErrorException(string.Format(CultureInfo.CurrentCulture,
                    "Communication error detected in Loopback command: \n{0}.", ex.Message), ex);
            }
        }

        public override void Commit()
        {
            // The trace runs before the open check, so a commit attempted on a closed provider is
            // still logged.
            Trace.TraceInformation("DirectCommProvider: send commit");
            CheckCommProviderIsOpen();
            try
            {
                IBaseCommand command = GetCommitCommand();
                MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
                ValidateResponse(response);
                IErrorManager errorManager = ErrorManagerFactory.Create(MiddlewareProvider.GetType(), command.GetType(), Connection, Logger);
                errorManager.CheckError(response.ResponseData);
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected in Commit command.", ex);
            }
        }

        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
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

        public virtual byte [] ReadParameters(List<long> addresses, int count)
        {
            // Not implemented in the base to avoid changes in other modules
            return null;
        }

        public virtual void WriteParameters(List<long> addresses, byte[] values)
        {
            // Not implemented in the base to avoid changes in other modules
        }
    }
}
