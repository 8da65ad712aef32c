namespace Omron.Drives.Comm.MiddlewareProviders
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Omron.Drives.Comm.Protocols;
    using Omron.Drives.Comm.MiddlewareProviderData;

    /// <summary>
    /// Extracts the relevant parameters from an EthercatCommand to send a message to CXServer, in order to do so it implements ICXServerCommandParserStrategy.
    /// </summary>
    public class ECatCXServerCommandParser : ICXServerCommandParserStrategy
    {
        /// <summary>
        /// Gets the type of operation being performed (read or write).
        /// </summary>
        public int CommandOperation { get; private set; }

        /// <summary>
        /// Gets the CommandData.
        /// </summary>
        public ReadOnlyCollection<byte> CommandData { get; private set; }

        /// <summary>
        /// Gets the Address of the command (index and subindex as we are using CAN Open).
        /// </summary>
        public ReadOnlyCollection<byte> Address { get; private set; }

        /// <summary>
        /// Gets the size of the command.
        /// </summary>
        public int CommandSize { get; private set; }

        /// <summary>
        /// Gets the protocol type.
        /// </summary>
        public int ProtocolType { get; private set; }

        /// <summary>
        /// Parses an <see cref="IBaseCommand"/> to obtain relevant parameters needed by CXServer.
        /// If a command is not Ethercat, <see cref="ArgumentException"/> is thrown.
        /// </summary>
        /// <param name="command">The command to parse.</param>
        public void ParseCommand(IBaseCommand command)
        {
            EthercatCommand ethercat;
            try
            {
                // A direct cast is used so a wrong type raises InvalidCastException, which is
                // rewrapped as ArgumentException.
                ethercat = (EthercatCommand)command;
            }
            catch (Exception ex)
            {
                throw new ArgumentException("ECatCxServerCommandParser.ParseCommand() needs a EthercatCommand as parameter.", ex);
            }

            ECatCommandCode commandCode = (ECatCommandCode)command.CommandCode;
            this.CommandSize = ethercat.Size;
            // Throws for any code other than SDOUpload or SDODownload, so the address null branch
            // below is never reached from here.
            this.GetOperationType(ethercat); 
            this.GetParameterAddressByteArray(ethercat);
            this.GetProtocolType(ethercat);
            // Only a download, which is a write, carries data; an upload sends null.
            if (commandCode == ECatCommandCode.SDODownload)
            {
                List<byte> temporaryList = new List<byte>();
                temporaryList = ethercat.DataEcat.ToList();
                this.CommandData = new ReadOnlyCollection<byte>(temporaryList);
            }
            else
            {
                this.CommandData = null;
            }
        }
     
        /// <summary>
        /// Gets the operation type of the command (read or write)
        /// </summary>
        /// <param name="command">The Ethercat command from which to extract the operation type.</param>
        private void GetOperationType(EthercatCommand command)
        {
            ECatCommandCode commandCode = (ECatCommandCode)command.CommandCode;
            if (commandCode == ECatCommandCode.SDOUpload)
            {
                this.CommandOperation = (int)CSOperation.Read;
            }
            else if (commandCode == ECatCommandCode.SDODownload)
            {
                this.CommandOperation = (int)CSOperation.Write;
            }
            else
            {
                throw new ArgumentException("The EthercatCommand.CommandCode parameter must be SDOUpload or SDODownload");
            }
        }

        /// <summary>
        /// Gets the protocol type of the command.
        /// </summary>
        /// <param name="command">The Ethercat command from which to extract the protocol type.</param>
        private void GetProtocolType(EthercatCommand command)
        {
            if (command.Size == 4)
            {
                this.ProtocolType = (int)CSProtocolType.Read4Bytes;
            }
            else if (command.Size == 2)
            {
                this.ProtocolType = (int)CSProtocolType.Read2Bytes;
            }
            else if (command.Size == 1)
            {
                this.ProtocolType = (int)CSProtocolType.Read1Byte;
            }
            else if (command.Size == 0)
            {
                this.ProtocolType = (int)CSProtocolType.ReadBit;
            }
            else
            {
                // Sizes other than 0, 1, 2 and 4 fall back to a one-byte transfer.
                this.ProtocolType = (int)CSProtocolType.Read1Byte;
            }
        }

        /// <summary>
        /// Gets the parameter address of the ECat command (index+subindex).
        /// </summary>
        /// <param name="command">The EthercatCommand from which to extract the parameter address (index+subindex).</param>
        private void GetParameterAddressByteArray(EthercatCommand command)
        {
            if (command.CommandCode != (byte)ECatCommandCode.SDOUpload
                && command.CommandCode != (byte)ECatCommandCode.SDODownload)
            {
                this.Address = null;
                return;
            }

            // Example: Address 0x01607A00 gives the bytes 01 60 7A 00, which are subindex, index
            // MSB, index LSB and padding.
            byte[] address = new byte[4];
            address[0] = Convert.ToByte((command.Address & 0xFF000000) >> 24); //Subindex
            address[1] = Convert.ToByte((command.Address & 0x00FF0000) >> 16); //Index (MSB)
            address[2] = Convert.ToByte((command.Address & 0x0000FF00) >> 8); //Index (LSB)
            address[3] = Convert.ToByte(command.Address & 0x000000FF); //padding
            this.Address = new ReadOnlyCollection<byte>(address);
        }
    }
}
