/*
 * Chooses and configures the object that interprets device replies, based on the middleware
 * provider type and the protocol type. Create first builds a device description from the
 * connection. It then picks a manager through a two-level match on exact Type equality, where two
 * branches also look at the firmware family code. Finally it hands the description and the logger
 * to the chosen manager before returning it.
 */
using System;
using System.Text;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class ErrorManagerFactory
    {
        /// <summary>
        /// Created eagerly when the type initializes; the private constructor keeps other code from
        /// making further instances.
        /// </summary>
        private static ErrorManagerFactory instance = new ErrorManagerFactory();

        private ErrorManagerFactory()
        {
        }

        public static ErrorManagerFactory Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Throws NotImplementedException for any provider and protocol pair without a manager,
        /// including a known provider with an unlisted protocol. A returned manager already has
        /// DeviceDetails and Logger set.
        /// </summary>
        public static IErrorManager Create(Type middlewareProviderType, Type protocolType, ICADeviceConnection connection, ICALogger logger)
        {
            // Built before any type check, so connection, Firmware, Model and Family must be
            // non-null even when no manager exists for the pair. With family caption F, model
            // caption M and address 10, the text becomes "F - M - 0X0A", since X2 pads the address
            // to at least two hex digits.
            StringBuilder deviceDetails = new StringBuilder(connection.Firmware.Model.Family.Caption);
            deviceDetails.AppendFormat(" - {0} - 0X{1}", connection.Firmware.Model.Caption, connection.Address.ToString("X2", System.Globalization.CultureInfo.CurrentCulture));
            IErrorManager errorManager = null;

            // The comparisons use ==, so a subclass of a listed provider or protocol type matches
            // no branch and ends in NotImplementedException.
            if (middlewareProviderType == typeof(FinsSocketProvider))
            {
                if (protocolType == typeof(FinsCommand))
                {
                    errorManager = new FinsErrorManager();
                }
                else if (protocolType == typeof(MLIICommand))
                {
                    errorManager = new MLIIErrorManager();
                }
                else if (protocolType == typeof(EthercatCommand))
                {
                    errorManager = new EthercatErrorManager();
                }
            }
            else if (middlewareProviderType == typeof(CXServerRawFinsProvider) || middlewareProviderType == typeof(ReliableCXServerRawFinsProxy))
            {
                // The raw FINS provider and its reliable proxy share this table.
                // FinsExtendedCommand and SPICommand are accepted only under these two providers.
                if (protocolType == typeof(FinsCommand) || protocolType == typeof(FinsExtendedCommand))
                {
                    errorManager = new RawFinsCXServerErrorManager();
                }
                else if (protocolType == typeof(MLIICommand))
                {
                    errorManager = new MLIIErrorManager();
                }
                else if (protocolType == typeof(EthercatCommand))
                {
                    errorManager = new EthercatErrorManager();
                }
                else if (protocolType == typeof(SPICommand))
                {
                    errorManager = new SPIErrorManager();
                }
            }
            else if (middlewareProviderType == typeof(CXServerProvider))
            {
                if (protocolType == typeof(FinsCommand))
                {
                    errorManager = new FinsCXServerErrorManager();
                }
                else if (protocolType == typeof(MLIICommand))
                {
                    // The family code is compared by ordinal string equality. V1000 gets its own
                    // CX-Server MLII manager and every other family uses the general one.
                    if (connection.Firmware.Model.Family.Code == "V1000")
                    {
                        errorManager = new MLIICxserverV1000ErrorManager();
                    }
                    else
                    {
                        errorManager = new MLIICxserverErrorManager();
                    }
                }
                else if (protocolType == typeof(EthercatCommand))
                {
                    errorManager = new EthercatCXServerErrorManager();
                }
            }
            else if (middlewareProviderType == typeof(TelnetMiddlewareProvider))
            {
                if (protocolType == typeof(TelnetCommand))
                {
                    errorManager = new TelnetErrorManager();
                }
            }
            else if (middlewareProviderType == typeof(DirectMiddlewareProvider))
            {
                if (protocolType == typeof(GCommand))
                {
                    // Only the exact family code "R88D-KN-L" selects the G5L variant; any other
                    // family under GCommand gets GErrorManager.
                    if (connection.Firmware.Model.Family.Code == "R88D-KN-L")
                    {
                        errorManager = new GCommandG5LErrorManager();
                    }
                    else
                    {
                        errorManager = new GErrorManager();
                    }
                }
                // This is a separate if rather than an else-if. Because the two protocol types
                // differ, at most one of the two branches assigns the manager.
                if (protocolType == typeof(ModbusUsbCommand))
                {
                    errorManager = new ModbusUsbErrorManager();
                }
            }
            else if (middlewareProviderType == typeof(NEXMiddlewareProvider) && protocolType == typeof(NEXCommand))
            {
                // Both the provider and the protocol are tested in one condition, so a NEX
                // provider paired with another protocol leaves the manager null and falls into the
                // exception below.
                errorManager = new NEXErrorManager();
            }

            // The message names both types so the unsupported combination can be identified.
            if (errorManager == null)
            {
                throw new NotImplementedException(
                    String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "No Error Manager is implemented for protocol {0} in middleware {1}",
                        protocolType.ToString(), middlewareProviderType.ToString()));
            }

            // These are assigned after construction, so the managers' constructors cannot see
            // DeviceDetails or Logger. Logger may be null, and MLIIErrorManager checks for that
            // before logging.
            errorManager.DeviceDetails = deviceDetails.ToString();
            errorManager.Logger = logger;

            return errorManager;
        }
    }
}
