namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System;
    using System.Globalization;
    using Omron.Drives.Comm.Protocols;

    /// <summary>
    /// Creates a command parser to help <see cref="CXServerProvider"/> converting an <see cref="IBaseCommand"/>
    /// to raw communication protocol and sending it to the drive.
    /// </summary>
    public static class CXServerCommandParserFactory
    {
        /// <summary>
        /// Determines wich command type the provided command is and creates the corresponding
        /// <see cref="ICXServerCommandParserStrategy"/> object.
        /// </summary>
        /// <param name="command"> The command to use to determine which kind of parser should be used.</param>
        /// <returns>The new parser for the command passed by parameter.</returns>
        /// <exception cref="ArgumentException">The command type is not supported.</exception>
        public static ICXServerCommandParserStrategy GetParser(IBaseCommand command)
        {
            ICXServerCommandParserStrategy parser = null;
            // The types are compared exactly, so subclasses of these commands are rejected.
            if (command.GetType() == typeof(MLIICommand))
            {
                parser = new MLIICxserverCommandParser();
            }
            else if (command.GetType() == typeof(FinsCommand))
            {
                parser = new FinsCXServerCommandParser();
            }
            else if (command.GetType() == typeof(EthercatCommand))
            {
                parser = new ECatCXServerCommandParser();
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "CxServerCommandParserFactory cannot create a parser for {0}", command.GetType().ToString()));
            }

            // The parser is filled before it is returned, so callers read its properties without
            // parsing again.
            parser.ParseCommand(command);
            return parser;
        }
    }
}
