using System;
using System.Collections.Generic;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using System.Collections.ObjectModel;
using System.Linq;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// Parses an MLII command for sending through CXServer.
    /// </summary>
    public class MLIICxserverCommandParser : ICXServerCommandParserStrategy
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
            get; private set;
        }

        /// <summary>
        /// The command address data.
        /// </summary>
        public ReadOnlyCollection<byte> Address
        {
            get; private set;
        }

        /// <summary>
        /// The command size.
        /// </summary>
        public Int32 CommandSize
        {
            get; private set;
        }

        /// <summary>
        /// The ProtocolType of the command, linked to MLIICommandProtocol.Type.
        /// </summary>
        public Int32 ProtocolType
        {
            get; private set;
        }


        #endregion
        #region Methods

        /// <summary>
        /// Parses <paramref name="command"/> into PCMLIIcmd.
        /// </summary>
        /// <param name="command">MLII Command Packet to send.</param>
        public void ParseCommand(IBaseCommand command)
        {
            // A null command passes the cast and fails below at CommandData with
            // NullReferenceException, not ArgumentException.
            MLIICommand currentCommand;
            try
            {
                currentCommand = (MLIICommand)command;
            }
            catch (Exception e)
            {
                throw new ArgumentException
                    ("MLIICxServerCommandParser.ParseCommand() needs a MLIICommand as parameter.", e);
            }

            List<Byte> commandData = currentCommand.CommandData.ToList();
          
            MLIICommandCode mliiCommandCode = (MLIICommandCode)command.CommandCode;

            // This must run before the Write case below, because that case reads the CommandSize
            // set here.
            GetOperationType(currentCommand);

            GetParameterAddressByteArray(currentCommand);

            
            // For NOp and Read, CommandSize is not reset on this path, so a NOp keeps the size
            // from the previous parse.
            this.ProtocolType = (Int32)command.ProtocolType;

            //No command data is built for NOP and read commands.
            if(mliiCommandCode != MLIICommandCode.Read && mliiCommandCode != MLIICommandCode.NOp)
            {
                //Anyway a MLIICommand always has the commandCode and the ProcessCode in the 1st and 2nd byte.
                //These are the two bytes we are going to extract.
                List<Byte> data = new List<byte>();
                // Subcommands get a three-byte header and top-level commands get two. Both end
                // with the command code.
                if (currentCommand.IsSubcommand)
                {
                    data.AddRange(new byte[3]{0x02, 0x00, (byte)currentCommand.CommandCode}); 
                }
                else
                {
                    data.AddRange(new byte[2] {0x00, (byte)currentCommand.CommandCode}); 
                }

                //We send different byte sizes.
                switch (mliiCommandCode)
                {
                    case MLIICommandCode.Write:
                        // The header built above is discarded. Write data contains only the
                        // reordered payload.
                        data.Add(0x00);
                        //Extract the data to write, placed after the parameter address and size.
                        data = commandData.GetRange(currentCommand.DataStartIndex + 3, this.CommandSize);

                        //The function reorders every pair of bytes in reverse order
                        data = ReorderLittleEndian(data);
                        break;
                    case MLIICommandCode.ReadId:
                        //Extract the first three data bytes and add a zero byte.
                        data.AddRange(commandData.GetRange(currentCommand.DataStartIndex, 3));
                        data.Add(0x00);
                        break;
                    case MLIICommandCode.VariableReadRequest:
                        data.Add(commandData[currentCommand.DataStartIndex]);
                        // The second and third bytes are only sent when the second one is
                        // non-zero.
                        if (commandData[currentCommand.DataStartIndex + 1] != 0)
                        {
                            data.Add(commandData[currentCommand.DataStartIndex + 1]);
                            data.Add(commandData[currentCommand.DataStartIndex + 2]);
                        }
                        break;

                    case MLIICommandCode.VariableReadResponse:
                    case MLIICommandCode.VariableWriteRequest:
                        data.Add(commandData[currentCommand.DataStartIndex]);
                        break;
                    case MLIICommandCode.AxisSelect:
                        data.Add(commandData[currentCommand.DataStartIndex]);
                        break;

                }

                // Except for write commands, the data must be at least 4 bytes long.
                if (mliiCommandCode != MLIICommandCode.Write)
                {
                    // Short data is padded with zeros up to 4 bytes. For example, a two-byte
                    // header plus one data byte becomes 3 bytes plus one zero.
                    while (data.Count < 4)
                    {
                        data.Add(0x00);
                    }
                }

                this.CommandSize = data.Count;
                this.CommandData = new ReadOnlyCollection<byte>(data);
            }
            else
            {
                // NOp and Read send no data. CommandSize keeps whatever GetOperationType set.
                this.CommandData = null;
            }
        }
        
        /// <summary>
        /// Changes the "endianness" of data from Big Endian to Little Endian (reorders every pair of bytes in reverse order).
        /// </summary>
        /// <param name="bytesList">Data to modify.</param>
        /// <returns>Reversed data.</returns>
        private static List<byte> ReorderLittleEndian(List<byte> bytesList)
        {
            List<byte> reversedAndMergedBytesList = new List<byte>();
            
            // The loop walks pairs from the end, so the pair order is reversed and the bytes
            // inside each pair stay in order. For example, [1,2,3,4] becomes [3,4,1,2]. With an
            // odd count the first byte is dropped.
            for (int i = bytesList.Count - 1; i > 0; i -= 2)
            {
                reversedAndMergedBytesList.Add(bytesList[i - 1]);
                reversedAndMergedBytesList.Add(bytesList[i]);
            }

            return reversedAndMergedBytesList;
        }

        /// <summary>
        /// Gets the CommandOperation the CXServer needs to open a communication with the NJ and the drive.
        /// </summary>
        /// <param name="command">The MLII command.</param>
        private void GetOperationType(MLIICommand command)
        {
            MLIICommandCode commandCode = (MLIICommandCode)command.CommandCode;

            switch (commandCode)
            {
                case MLIICommandCode.NOp: 
                    this.CommandOperation = (Int32)CXServerOperationType.Loopback;
                    break;
                case MLIICommandCode.Read: 
                    this.CommandOperation = (Int32)CXServerOperationType.Read;
                    // Only Read and Write take their size from the command. Other codes keep the
                    // CommandSize from an earlier parse until ParseCommand overwrites it.
                    this.CommandSize = command.Size;
                    break;
                case MLIICommandCode.Write:
                    this.CommandOperation = (Int32)CXServerOperationType.Write;
                    this.CommandSize = command.Size;
                    break;
                default:
                    this.CommandOperation = (Int32)CXServerOperationType.ExecMLII;
                    break;
            }
        }

        /// <summary>
        /// Transforms the ParameterAddress of <paramref name="command"/> as a byte array (Actually a parameter number and a sub-index)
        /// </summary>
        /// <param name="command">The MLII command.</param>
        private void GetParameterAddressByteArray(MLIICommand command)
        {
            //The variable address gives us the command address
            if (command.CommandCode != (Int32)MLIICommandCode.Read && command.CommandCode != (Int32)MLIICommandCode.Write)
            {
                this.Address = null;
                return;
            }

            //The two address bytes are taken in reverse order.
            List<Byte> data = new List<byte>();
            // Two bytes starting at DataStartIndex are taken with their order swapped. For
            // example, [0x12,0x34] becomes [0x34,0x12].
            data.Add(command.CommandData[command.DataStartIndex + 1]);
            data.Add(command.CommandData[command.DataStartIndex + 0]);
            this.Address = new ReadOnlyCollection<byte>(data);
        }
        
        #endregion
    }
}
