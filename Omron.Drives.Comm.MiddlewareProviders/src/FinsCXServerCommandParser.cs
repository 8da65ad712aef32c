using System;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using System.Collections.ObjectModel;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Parses a Fins command for sending through CXServer.
    /// </summary>
    public class FinsCXServerCommandParser : ICXServerCommandParserStrategy
    {
        #region Properties

        /// <summary>
        /// The application service to issue.
        /// </summary>
        public Int32 CommandOperation
        {
            get; private set;
        }

        /// <summary>
        /// The command data.
        /// </summary>
        public ReadOnlyCollection<byte> CommandData
        {
            get
            {
                // Fins operations carry no data, address or size. The CXServer operation and
                // protocol type are the only outputs.
                return null;
            }
        }

        /// <summary>
        /// The command address data.
        /// </summary>
        public ReadOnlyCollection<byte> Address
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The command size.
        /// </summary>
        public Int32 CommandSize
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The protocol type of the command.
        /// </summary>
        public Int32 ProtocolType
        {
            get; private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parses <paramref name="command"/> into a CXServer operation.
        /// </summary>
        /// <param name="command">Fins command to send.</param>
        public void ParseCommand(IBaseCommand command)
        {
            // This is an exact type match, so a subclass of FinsCommand is rejected. A null
            // command throws NullReferenceException here.
            if (command.GetType() != typeof(FinsCommand))
            {
                throw new ArgumentException
                    ("FinsCxServerCommandParser.ParseCommand() needs a FinsCommand as parameter.");
            }

            FinsCommandCode code = (FinsCommandCode)command.CommandCode;

            this.ProtocolType = (Int32)command.ProtocolType;

            // Codes that are not listed are rejected with an ArgumentException.
            switch (code)
            {
                case FinsCommandCode.NOp:
                    this.CommandOperation = (Int32)CXServerOperationType.Loopback;
                    break;
                case FinsCommandCode.ExecMLIIWithResponse:
                    this.CommandOperation = (Int32)CXServerOperationType.ExecMLII;
                    break;
                case FinsCommandCode.ReadDriveStatus:
                    this.CommandOperation = (Int32)CXServerOperationType.ReadDriveStatus;
                    break;
                case FinsCommandCode.ReadControllerType:
                    this.CommandOperation = (Int32)CXServerOperationType.ReadControllerType;
                    break;
                case FinsCommandCode.Read:
                    this.CommandOperation = (Int32)CXServerOperationType.Read;
                    break;
                case FinsCommandCode.GetAccessRight: 
                    this.CommandOperation = (Int32)CXServerOperationType.GetAccessRight;
                    break;
                case FinsCommandCode.RelaseAccessRight: 
                    this.CommandOperation = (Int32)CXServerOperationType.ReleaseAccessRight;
                    break;
                default:
                    throw new ArgumentException
                        ("FinsCxServerCommandParser.ParseCommand() does not support Fins command code " + code + ".");
            }
        }

        #endregion
    }
}
