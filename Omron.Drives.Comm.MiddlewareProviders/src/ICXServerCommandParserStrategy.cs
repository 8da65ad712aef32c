using System;
using Omron.Drives.Comm.Protocols;
using System.Collections.ObjectModel;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// A strategy that turns one protocol's command into the CXServer operation, address, data and
    /// size. Call ParseCommand before reading the properties, since they hold the last parse.
    /// </summary>
    public interface ICXServerCommandParserStrategy
    {
        /// <summary>
        /// The application service to issue.
        /// </summary>
        Int32 CommandOperation
        {
            get;
        }

        /// <summary>
        /// The command data.
        /// </summary>
        ReadOnlyCollection<Byte> CommandData
        {
            get;
        }

        /// <summary>
        /// The command address data.
        /// </summary>
        ReadOnlyCollection<Byte> Address
        {
            get;
        }

        /// <summary>
        /// The command data size.
        /// </summary>
        Int32 CommandSize
        {
            get;
        }

        /// <summary>
        /// The command protocol type.
        /// </summary>
        Int32 ProtocolType
        {
            // The protocol type is copied from the parsed command as an integer.
            get;
        }

        /// <summary>
        /// Parses the <paramref name="command"/> to a ParsedMLIIControlMessage for sending it to CXServer.
        /// </summary>
        /// <param name="command">Command to parse.</param>
        void ParseCommand(IBaseCommand command);
    }
}
