using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.Protocols
{
	/// <summary>
	/// Derives from IBaseCommand and is used to send FINS commands to the drive.
	/// </summary>   		
	public class FinsCommand : IBaseCommand
	{
		/// <summary>
		/// Length of a response to a FINS Command
		/// </summary>
		public const int ResponseLength = 16;
		/// <summary>
		/// Minimum length of a valid Fins Command
		/// </summary>
		public const int MinimumFinsCommandLength = 14;
        /// <summary>
        /// Shared by every FinsCommand instance. Only GetMessageNumber reads or changes it, under
        /// lockObject.
        /// </summary>
        private static int messageNumber;

		/// <summary>
		/// Offset of the header byte that CheckDA2Number overwrites when a gateway DA2 number is
		/// given.
		/// </summary>
		private const int DestinationUnitAddressIndex = 5;

		private FinsCommandCode commandCode;
		/// <summary>
		/// Per-instance header, because CheckDA2Number writes into it. The message number is
		/// appended after it, so command data begins at finsHeader.Length + 1 = 10.
		/// </summary>
		private byte[] finsHeader = new byte[] { 0x80, 0x00, 0x07, 0x00, 0x00, 0x00, 0x00, 0xB1, 0x00 };
		
		private List<byte> commandData;

		// Holds all the subcommands that are clubbed together for MultiSlaveDriver commadn scenario.
		private List<IBaseCommand> innerCommands = new List<IBaseCommand>();

		private int master;
		private int da2;
		private int slave;

		/// <summary>
		/// This constructor intializes an instance of FinsCommand class for commands 
		/// targeted to the drive i.e. set IsNoDriveCommand = false for this instance.
		/// </summary>
		/// <param name="commandCode">The type of FINS command to be sent to the drive.</param>
		/// <param name="masterAddress">Fins address of the Master. In FINS over UDP this value is always Zero.</param>
		/// <param name="plcMasterAddress">Specifies the DA2 number of Fins gatway where this FINS command will be routed to.
		/// In FINS over UDP this value is always Zero.</param>
		public FinsCommand(FinsCommandCode commandCode, int masterAddress, int plcMasterAddress)
			: this(commandCode, masterAddress, plcMasterAddress, 0, true)
		{
		}

		/// <summary>
		/// This constructor intializes an instance of FinsCommand class for commands 
		/// targeted to the drive i.e. set IsNoDriveCommand = false for this instance.
		/// </summary>
		/// <param name="commandCode">The type of FINS command to be sent to the drive.</param>
		/// <param name="masterAddress">Fins address of the Master. In FINS over UDP this value is always Zero.</param>
		/// <param name="plcMasterAddress">Specifies the DA2 number of Fins gatway where this FINS command will be routed to.
		/// In FINS over UDP this value is always Zero.</param>
		/// <param name="slaveStationAddress">Specifies the Fins network address of drive.</param>
		public FinsCommand(FinsCommandCode commandCode, int masterAddress, int plcMasterAddress, int slaveStationAddress)
			: this(commandCode, masterAddress, plcMasterAddress, slaveStationAddress, false)
		{ 
		}

		/// <summary>
		/// This constructor intializes an instance of FinsCommand class.
		/// </summary>
		/// <param name="commandCode">The type of FINS command to be sent to the drive.</param>
		/// <param name="masterAddress">Fins address of the Master. In FINS over UDP this value is always Zero.</param>
		/// <param name="plcMasterAddress">Specifies the DA2 number of Fins gatway where this FINS command will be routed to.
		/// In FINS over UDP this value is always Zero.</param>
		/// <param name="slaveStationAddress">Specifies the Fins network address of drive.</param>
		/// <param name="controllerCommand">This is a boolean value which determines whether the FINS command is
		/// targeted directly to an Omron drive or not.</param>
		protected FinsCommand(FinsCommandCode commandCode, int masterAddress, int plcMasterAddress, int slaveStationAddress, bool controllerCommand)
		{
			this.master = masterAddress;
			this.da2 = plcMasterAddress;
			this.slave = slaveStationAddress;
			this.commandCode = commandCode;
			this.IsNoDriveCommand = controllerCommand;
			// This calls the virtual SetSlaveAddressBytes from inside the base constructor. An
			// override runs before the derived constructor body, so the derived class's own fields
			// still hold their initializer or default values.
			CreateFinsCommand();
		}

		/// <summary>
		/// Gets the Fins address of the slave drive.
		/// </summary>
		public int Slave
		{
			get
			{
				return slave;
			}
		}

		/// <summary>
		/// Gets the protocol Type which will be part of IBaseCommand interface
		/// </summary>
		public ProtocolType ProtocolType
		{
			get
			{
				return ProtocolType.Fins;
			}
		}

		/// <summary>
		/// Gets the command data bytes. [Part of IBaseCommand interface]
		/// </summary>
		public ReadOnlyCollection<byte> CommandData
		{
			get
			{
				return new ReadOnlyCollection<byte>(commandData);
			}
		}

		/// <summary>
		/// Gets the command data after the fins header bytes have been completed
		/// </summary>
		public ReadOnlyCollection<byte> NoHeaderCommandData
		{
			get
			{
				// Skips the 9 header bytes and the message number byte and starts at the two
				// command-code bytes. This assumes CreateFinsCommand has run, which every
				// constructor does.
				return new ReadOnlyCollection<byte>(commandData.GetRange(finsHeader.Length + 1, commandData.Count - (finsHeader.Length + 1)));
			}
		}

		/// <summary>
		/// Gets the command code associated with the FINS command. [Part of IBaseCommand interface]
		/// </summary>
		public int CommandCode
		{
			get { return (int)commandCode; }
		}

		/// <summary>
		/// Gets the index from which data for this FINS should start. [Part of IBaseCommand interface]
		/// </summary>
		public int DataStartIndex
		{
			get { return finsHeader.Length + 1; }
		}

		/// <summary>
		/// Gets the Subcommands.
		/// </summary>
		public ReadOnlyCollection<IBaseCommand> Subcommands
		{
			get 
				{ return new ReadOnlyCollection<IBaseCommand>(innerCommands); }
		}

		/// <summary>
		/// Gets / Sets the flag if the Fins command is targeted for Drive or Controller. [Part of IBaseCommand interface]
		/// Controller commands dont need DestinationNodeNumber, DestinationUnitNumber and 
		/// Controller commands set already route the FINS command to the drive they are supposed to
		/// communicate with.
		/// </summary>
		public bool IsNoDriveCommand { get; set; }

		/// <summary>
		/// Gets the Fins command data. This data will be a subset of CommandData and will not contain the Fins 
		/// packet header
		/// </summary>
		protected ReadOnlyCollection<byte> CommandDataToSet
		{
			get { return new ReadOnlyCollection<byte>(commandData); }
			// Replaces the whole frame. value must be non-null, or ToList throws.
			set { commandData = value.ToList(); }
		}

		/// <summary>
		/// Gets the Fins Error message string from the error code. This is parsed from the Fins Response
		/// </summary>
		/// <param name="finsErrorCode">The FINS error code</param>
		/// <param name="deviceDetails">Device communication details in the format type@port@ip/unitid</param>
		/// <returns>The Fins error message</returns>
		public static string GetFinsError(int finsErrorCode, string deviceDetails)
		{
			// NoError yields this empty string. Callers tell success apart by an empty result, not
			// by null.
			string errorMessage = string.Empty;
			
			switch ((FinsErrorCode)finsErrorCode)
			{
				case FinsErrorCode.NoError:
					break;
				case FinsErrorCode.ServiceInterrupted:
					errorMessage = "Service interrupted";
					break;
				case FinsErrorCode.DestinationNodeError1:
				case FinsErrorCode.DestinationNodeError2:
				case FinsErrorCode.DestinationNodeError3:
				case FinsErrorCode.DestinationNodeError4:
                    // Destination-node errors throw instead of returning text. Example: a code of
                    // 0x0101 is shown as "0101". Convert.ToInt16 throws for codes above 32767.
                    throw new DriveNotFoundException(string.Format(CultureInfo.CurrentCulture, "Drive not found. Cannot connect to device.\nFINS code: {0}.", Convert.ToInt16(finsErrorCode, CultureInfo.CurrentCulture).ToString("X4", CultureInfo.InvariantCulture)));
				case FinsErrorCode.GatewayTimeout:
					errorMessage = "Gateway Timeout";
					break;
				case FinsErrorCode.WrongModeError:
					// A wrong-mode response is also turned into an exception. deviceDetails is
					// only used here.
					throw new DeviceStateException(string.Format(CultureInfo.CurrentCulture, "Device is in wrong mode.\nDevice details: {0}", deviceDetails));
				case FinsErrorCode.DriveBusyError:
					errorMessage = "Drive is busy";
					break;
				case FinsErrorCode.NotExecutable:
					errorMessage = "The command is in wrong format";
					break;
				default:
					errorMessage = "Unspecified FINS error";
					break;
			}

			return errorMessage;
		}

		/// <summary>
		/// This method adds subcommands to the current FINS command
		/// </summary>
		/// <param name="command">The command to append</param>
		public void EncapsulateCommand(IBaseCommand command)
		{
			innerCommands.Add(command);
		}

		/// <summary>
		/// Adds the slave address bytes. Can be overridden.
		/// </summary>
		protected virtual void SetSlaveAddressBytes()
		{
			// Convert.ToByte throws OverflowException for slave addresses outside 0..255.
			commandData.Add(Convert.ToByte(slave));
		}
		
		private static object lockObject = new object();
		private static byte GetMessageNumber()
		{
			byte retValue;
            lock (lockObject)
            {
                // The modulo keeps the ID in 0..254, so the sequence wraps from 254 back to 0. The
                // lock stops two threads from getting the same number from one increment.
                retValue = Convert.ToByte(messageNumber++ % 0xFF);
            }
            return retValue;
		}

		/// <summary>
		/// Creates the command data and appends the header according to attributes set in the instance
		/// </summary>
		private void CreateFinsCommand()
		{
			commandData = new List<byte>();

            // This must run before the header is copied into commandData, because it edits
            // finsHeader in place.
            CheckDA2Number();

			commandData.AddRange(finsHeader);
			commandData.Add(GetMessageNumber());

			// The command code is written high byte first. Example: 0x0102 becomes 0x01, 0x02.
			commandData.Add(Convert.ToByte(((CommandCode & 0xFF00) >> 8)));
			commandData.Add(Convert.ToByte(CommandCode & 0xFF));

			// Controller commands dont need DestinationNodeNumber, DestinationUnitNumber and 
			// Controller commands set already route the FINS command to the drive they are supposed to
			// communicate with.
			if (!IsNoDriveCommand)
			{
				commandData.Add(Convert.ToByte(master));
			
                SetSlaveAddressBytes();
			}
		}

		private void CheckDA2Number()
		{
			//00 is the Fins code for local to local. (port num) 0 : The 0 serial port is 0
			if (da2 != 0)
			{
				// Example: da2 = 3 stores 16 + 3 = 19. Convert.ToByte throws when 16 + da2 is
				// outside 0..255, so da2 must be in -16..239.
				finsHeader[DestinationUnitAddressIndex] = Convert.ToByte(ResponseLength + da2);
			}
		}
	}
}
