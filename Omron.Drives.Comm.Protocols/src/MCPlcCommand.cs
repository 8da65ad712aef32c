using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Collections.ObjectModel;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.Protocols
{
	/// <summary>
	/// Derives from IBaseCommand and is used to send MC-PLC commands to the drive.
	/// </summary>    
	public class MCPlcCommand : IBaseCommand
	{
		/// <summary>
		/// Offset of the first of the two ASCII slave-number digits in setDeviceState. The digits
		/// go at 21 and 22, between the ',' at 20 and the ')' at 23.
		/// </summary>
		private const int SetDeviceStateSlaveNumberIndex = 21;
		/// <summary>
		/// Offset of the 0x00 placeholder in setDeviceState, after the "(0,2" text, that is
		/// replaced by the RUN byte. Changing the template shifts this offset and the one above.
		/// </summary>
		private const int SetDeviceStateStateIndex = 19;
		
		// RUN byte
		private const byte SetRunningByte = (byte)'0';
		private const byte SetCommissioningByte = (byte)'1';

		/// <summary>
		/// This constructor initializes an instance of MCPlcCommand class with the given MCPLCCommandCode and 0
		/// as the slave number.
		/// </summary>
		/// <param name="commandCode">The type of MCPLC command to be sent is specified by this parameter. Valid values are
		/// the values in MCPLCCommandCode enumeration.</param>
		public MCPlcCommand(MCPLCCommandCode commandCode): this(commandCode,0){}

		/// <summary>
		/// Filled once by CreateCommand from the constructor. A second call would append a second
		/// frame after the first.
		/// </summary>
		private List<byte> commandData = new List<byte>();
        private MCPLCCommandCode commandCode;
		private byte[] standardCommandBytes = new byte[] { 0x54, 0x30, 0x01 };
		private byte[] setMPE0bytes = new byte[] { 0x1b, 0x30, (byte)'M', (byte)'P', (byte)'E', (byte)'(', (byte)'0', (byte)')', 0xD };
		private byte[] setMPE1bytes = new byte[] { (byte)'M', (byte)'P', (byte)'E', (byte)'(', (byte)'1', (byte)')',0xD };

		/// <summary>
		/// Template copied per command. Offsets 19, 21 and 22 hold zero placeholders that
		/// CreateCommand overwrites, so the array itself is never edited.
		/// </summary>
		private byte[] setDeviceState = new byte[] { 0x1B,0x38,0x3f,
			(byte)'M',(byte)'E',(byte)'C',(byte)'H',(byte)'A',
            (byte)'T', (byte)'R', (byte)'O', (byte)'L',(byte)'I',(byte)'N', (byte)'K', (byte)'(',
			(byte)'0',(byte)',', (byte)'2',0x00,(byte)',', 0x00, 0x00, (byte)')',
            (byte)'[',(byte)'0',(byte)']',(byte)';', 0x0A,(byte)0x14};

		private int slaveNumber;
		
		/// <summary>
		/// This constructor intializes an instance of MCPlcCommand class and creates MC-PLC command given
		/// the MCPLCCommandCode and slave number. 
		/// </summary>
		/// <param name="commandCode">The type of MCPLC command to be sent is specified by this parameter. Valid values are
		/// the values in MCPLCCommandCode enumeration.</param>
		/// <param name="slaveNumber">This parameter specifies the slave number for a MC-PLC command.</param>
		public MCPlcCommand(MCPLCCommandCode commandCode, int slaveNumber)
		{
			this.commandCode = commandCode;
			this.slaveNumber = slaveNumber;
			
			// Every frame starts with standardCommandBytes. GetMessageQueue and any code not
			// listed in the switch send only those three bytes.
			CreateCommand();
		}

		private void CreateCommand()
		{
			commandData.AddRange(standardCommandBytes);
			List<byte> setDeviceCommand;
			switch (commandCode)
			{
				case MCPLCCommandCode.SetStateCommissioning:
				case MCPLCCommandCode.SetStateRunning:
                    // Copy the template so the placeholder bytes of the shared field stay zero for
                    // the next use.
                    setDeviceCommand = new List<byte>(setDeviceState);
					setDeviceCommand[SetDeviceStateStateIndex] = (commandCode == MCPLCCommandCode.SetStateCommissioning ? SetCommissioningByte : SetRunningByte);
					// "{0:00}" pads to two digits: 5 gives "05" and 42 gives "42". Values of 100
					// and above, and any negative number ("-05"), give three characters and are
					// rejected below. Only 0..99 pass.
					byte[] slaveBytes = Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, "{0:00}", slaveNumber));
					// we need two bytes to send slave number
					if (slaveBytes.Length != 2)
					{
						throw new InvalidOperationException("The slave number in the McplcCommand must be 2 characters long");
					}

					setDeviceCommand[SetDeviceStateSlaveNumberIndex] = slaveBytes[0];
					setDeviceCommand[SetDeviceStateSlaveNumberIndex + 1] = slaveBytes[1];
					commandData.AddRange(setDeviceCommand.ToArray());
					break;
				case MCPLCCommandCode.SetMpe0:
					commandData.AddRange(setMPE0bytes);
					break;
				case MCPLCCommandCode.SetMpe1:
					commandData.AddRange(setMPE1bytes);
					break;
				case MCPLCCommandCode.GetMessageQueue:
					break;
			}
		}	

		/// <summary>
		/// Gets the type of Protocol which is part of IBase command interface.
		/// </summary>
		public ProtocolType ProtocolType
		{
			get{
				return ProtocolType.None;
			}
		}

		/// <summary>
		/// Gets the MCPLC commandcode [Part of IBaseCommand interface]
		/// </summary>
		public int CommandCode
		{
			get { return (int)commandCode; }
		}

		/// <summary>
		/// Gets the command data which will be sent to the drive. [Part of IBaseCommand interface]
		/// </summary>
		public ReadOnlyCollection<byte> CommandData
		{
			get { 
				// commandData is created by its field initializer and never set to null in this
				// class, so this branch always returns a wrapper.
				if(commandData != null)
				{
					return new ReadOnlyCollection<byte>(commandData);
				}

				return null;
			}
		}
	}
}
