/*
 * Base for providers that reach a drive through the Socket middleware, covering only the
 * connection lifecycle. Open creates the middleware, initializes it with the connection, loads the
 * device properties and runs a loopback, while Close and Dispose release it. Reading, writing and
 * the loopback itself are left to the base class and subclasses. Middleware failures while opening
 * or closing are rewrapped as CommProviderException.
 */
using System;
using System.Diagnostics;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.MiddlewareProviders;

namespace Omron.Drives.Comm.BaseCommProviders
{
    public abstract class BaseSocketCommProvider: BaseCommProvider
    {
        protected BaseSocketCommProvider(ICADeviceConnection connection)
            : base(connection)
        {
        }

        public override bool Open()
        {
            Trace.TraceInformation("SocketCommProvider: open " + Connection.BoardName);

            try
            {
                Initialize();
                bool success = true;
                MiddlewareProvider = MiddlewareProviderFactory.Create(MiddlewareProviderData.MiddlewareProviderType.Socket);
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

                        // An AlarmDetectedException from the loopback still counts as a successful
                        // open; any other exception leaves Open.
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

        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the middleware whenever one is still set, whatever value is passed in.
        /// </summary>
        protected virtual void Dispose(bool value)
        {
            if (MiddlewareProvider != null)
            {
                Close();
            }
        }
    }
}
