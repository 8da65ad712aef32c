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
	/// This class is used to create ETHERCAT commands 
	/// </summary>	
	public class EthercatCommand : IBaseCommand
	{
		/// <summary>
		/// Enumeration that describes the byte values that must be used in the 
		/// TrasmissionDataSDOContrl byte for different command codes
		/// </summary>
		private enum ECatSDOControl
		{
			Read = 0x40,
			ReadString = 0x50,
			ReadStringCompleteAccess = 0x5B,

			WriteByte = 0x2F,
			WriteWord = 0x2B,
			WriteDWord = 0x23,
			WriteCompelteAccess = 0x31,
			WriteByteCompleteAccess = 0x3B
		}

        /// <summary>
        /// Mask used to calculate the Running state from ECAT Status bit
        /// </summary>
        public const byte RunningStateMask = 0x02;
        /// <summary>
        /// Value of Commisioning as stipulaed in ECAT Control Bit
        /// </summary>
        public const byte CommissioningValue = 0x55;
        /// <summary>
        /// Value of Running as stipulaed in ECAT Control Bit
        /// </summary>
        public const byte RunningValue = 0xAA;
		/// <summary>
		/// Index in the response buffer from which the read data starts.
		/// </summary>
		public const int EthercatStartDataIndex = 13;

		/// <summary>
		/// SDO payload bytes carried without the extra size field. Data is padded up to this length
		/// unless complete access is in use.
		/// </summary>
		private const int TrasmissionDataSDOLenght = 4;
		/// <summary>
		/// Fixed part of the CoE transfer length. It is sent as 00 0A for transfers of up to 4
		/// bytes, and added to size for longer or complete-access transfers.
		/// </summary>
		private const int StandardTrasmissionDataLenght = 10;
		
		private List<byte> commandData;
		private List<byte> dataEcat;
		/// <summary>
		/// Fixed payloads used when no data is supplied. They are stored in the order the caller
		/// would give them, because CreateEthercatCommand reverses every payload.
		/// </summary>
		private byte[] saveToEpromData = new byte[]{0x65, 0x76, 0x61, 0x73};
		private byte[] clearAlarmHistoryData = new byte[] { 0x6C, 0x63, 0x68, 0x61 }; 
		private byte[] clearAlarmData = new byte[] { 0x00, 0x02}; 
		private ECatCommandCode commandCode;
		
		private byte[] finsECATHeader = new byte[] { 0x56, 0x78, 0x00, 0x00 };
		// mailbox type
		private byte[] mailBox = new byte[] { 0x00, 0x00, 0x03, 0x00 };
		private byte[] trasmissionDataCOE = new byte[] { 0x00, 0x20 };
		private int size;
		private int standardTrasmissionDataLenght = 0x0A;
		private EcatOperation operation;
		private int? parameterAddress = null;
		private bool WithCompleteAccess { get; set; }
		
		/// <summary>
		/// This constructor intitalizes an isntance of EtehrcatCommand class which is derived from IBaseCommand and 
		/// can be sent to the drive for Ethercat communications. 
		/// </summary>
		/// <param name="command">Commandcode for ethrercat command.</param>
		/// <param name="operation">Ethercat operation whcih is to be performed.</param>
		/// <param name="dataEcat">Ethercat data that is to be written.</param>
		/// <param name="parameterAddress">Address to be written to or read from drive.Should be null for some operations.</param>
		/// <param name="size">Size of data that should be read.</param>
		public EthercatCommand(ECatCommandCode command, EcatOperation operation, ReadOnlyCollection<byte> dataEcat, int parameterAddress, int size)
		{
			this.size = size;
			this.commandCode = command;
			this.operation = operation;
            // Always set, since every constructor supplies an int. The null checks below never
            // trigger through these constructors.
            this.parameterAddress = parameterAddress;
            
			if (dataEcat != null)
			{
				this.dataEcat = dataEcat.ToList();
			}
			else
			{
				switch (this.operation)
				{
					case EcatOperation.ReadAlarm:
						// Alarm reads always request 2 bytes, whatever size was passed.
						this.size = 2;
						this.dataEcat = new List<byte>();						
						break;
					case EcatOperation.SaveToEprom:
						this.dataEcat = new List<byte>(saveToEpromData);
						this.size = saveToEpromData.Length;
						break;
					case EcatOperation.ClearAlarmHistory:
						this.dataEcat = new List<byte>(clearAlarmHistoryData);
                        this.size = clearAlarmHistoryData.Length;
						break;
					case EcatOperation.ClearAlarm:
						this.dataEcat = new List<byte>(clearAlarmData);
                        this.size = clearAlarmData.Length;
						break;
					default:
						this.dataEcat = new List<byte>();
						break;
				}
			}
			CreateEthercatCommand();
        }

		/// <summary>
		/// This constructor intitalizes an isntance of EtehrcatCommand class which is derived from IBaseCommand and 
		/// can be sent to the drive for Ethercat communications.
		/// </summary>
		/// <param name="command">Ethercat command code.</param>
		/// <param name="operation">Ethercat operation.</param>
		/// <param name="parameterAddress">Address to be written to or read from drive.</param>
		/// <param name="size">Size to be read from the drive.</param>
		public EthercatCommand(ECatCommandCode command, EcatOperation operation, int parameterAddress, int size)
			: this(command, operation, null, parameterAddress, size)
		{ 
		}

        /// <summary>
        /// This constructor intitalizes an isntance of EtehrcatCommand class which is derived from IBaseCommand and 
        /// can be sent to the drive for Ethercat communications.
        /// </summary>
        /// <param name="command">Ethercat command code.</param>
        /// <param name="operation">Ethercat operation.</param>
        /// <param name="size">Size to be read from the drive.</param>
        public EthercatCommand(ECatCommandCode command, EcatOperation operation, int size)
            : this(command, operation, null, (int)operation, size)
        {
        }

		/// <summary>
		/// Gets the Command code. [Part of IBaseCommand interface]
		/// </summary>
		public int CommandCode
		{
			get { return (int)this.commandCode; }
		}

		/// <summary>
		/// Gets command data. [Part of IBaseCommand interface]
		/// </summary>
		public ReadOnlyCollection<byte> CommandData
		{
			get { 
				return new ReadOnlyCollection<byte>(commandData);
			}
		}

		/// <summary>
		/// Gets the Protocol type which is part of IBsaeCommand inteface.
		/// </summary>
		public ProtocolType ProtocolType
		{
			get { return ProtocolType.Ethercat; }
		}

		/// <summary>
		/// Gets the size.
		/// </summary>
		public int Size
		{
			get { return size; }
		}

		/// <summary>
		/// Address of parameter to be read or written.
		/// </summary>
		public int Address
		{
			get 
			{
                if (!parameterAddress.HasValue)
                {
                    throw new InvalidOperationException("Cannot use EthercatCommand.Address parameter because the underlying attribute is null");
                }
                return parameterAddress.Value;
            }
		}

        /// <summary>
        /// Get the Ethercat command data
        /// </summary>
        public ReadOnlyCollection<byte> DataEcat
        {
            get { return new ReadOnlyCollection<byte>(dataEcat); }
        }

		/// <summary>
		/// Gets the Ethercat Error message string from the error code. This is parsed from the Response packet
		/// </summary>
		/// <param name="etcErrorCode">The etcErrorCode.</param>
		///  <param name="deviceDetails">Device communication details in the format type@port@ip/unitid</param>
		/// <returns>The Ethercat error message.</returns>
		public static string GetEtcError(int etcErrorCode, string deviceDetails)
		{
			string errorString = string.Empty;

			switch ((EtcErrorCode)etcErrorCode)
			{
				case EtcErrorCode.NodeNoNetwork:
				case EtcErrorCode.UnitNoExists:
                    throw new DriveNotFoundException(string.Format(CultureInfo.CurrentCulture, "Drive not found. Cannot connect to device.\nFINS code: {0}. Device Details: {1}", Convert.ToInt16(etcErrorCode, CultureInfo.CurrentCulture).ToString("X4", CultureInfo.InvariantCulture), deviceDetails));
				case EtcErrorCode.ResponseTimeout:
					errorString = "Response time out";
					break;
				case EtcErrorCode.FailToExecute:
					errorString = "Fail to execute";
					break;
				case EtcErrorCode.ShortCommandLength:
					errorString = "Command length too short";
					break;
				case EtcErrorCode.ElementMismatched:
					errorString = "The specified element / data count mis-matched";
					break;
				case EtcErrorCode.ReplyMaximumLengthExceeded:
					errorString = "Reply (response) exceeds the maximum response length.";
					break;
				case EtcErrorCode.InvalidResponse:
					errorString = "Invalid response received";
					break;
				case EtcErrorCode.CannotExecute:
					errorString = "Unit cannot execute the service because it is in Busy state";
					break;
			}

			// Codes not listed, including no error, return an empty string. Node and unit errors
			// throw instead.
			return errorString;
		}

		/// <summary>
		/// Gets the Ethercat Error message string from the error code. This is parsed from the Status code in the response packet
		/// </summary>
		/// <param name="etcStatusCode">Status code which is parsed from the response packet.</param>
		/// <returns>The Ethercat Status code message.</returns>
		public static string GetEtcStatusError(int etcStatusCode)
		{
			string retValue = string.Empty;
			switch ((EtcStatusCode)etcStatusCode)
			{
				case EtcStatusCode.RequestFailure:
					retValue = "Request Failure in slave side";
					break;
				case EtcStatusCode.IllegalState:
					retValue= "The state is illegal";
					break;
				case EtcStatusCode.IllegalResponse:
					retValue = "Illegal response reception";
					break;
				case EtcStatusCode.NoError:
					break;
			}

			// Unlisted status codes also give an empty string, the same result as NoError.
			return retValue;
		}
		
		private void CreateEthercatCommand()
		{
			// This reads parameterAddress.Value before Validate runs, so a null address would
			// throw InvalidOperationException here instead of ArgumentException.
			List<byte> indexSubIndexList = GetIndexSubindexBytes();

			// Bit 0 of the address selects complete access. Example: 0x20010301 is odd, so
			// complete access is on. A null address compares false.
			WithCompleteAccess = (parameterAddress & 0x01) == 1 && parameterAddress.HasValue;

			Validate();

			commandData = new List<byte>();
			// Frame layout: 4-byte header, 4-byte mailbox, 2-byte length, 2 CoE bytes, 1 SDO
			// control byte, 3 index/subindex bytes. The optional size field and the data start at
			// offset 16.
			commandData.AddRange(finsECATHeader);
			commandData.AddRange(mailBox);

			AddTransferDataLenghtToCommandData();

			commandData.AddRange(trasmissionDataCOE);
			commandData.Add(GetTarsmissionDataSDOControl());
			commandData.AddRange(indexSubIndexList);

			// supplementary bytes 
			if (size > 4 || WithCompleteAccess) // add the size if the size is greater than 4
			{
				// Adds a 4-byte size field, little-endian on the usual platforms. Example: size 8
				// gives 08 00 00 00.
				commandData.AddRange(BitConverter.GetBytes((int) size));
			}

			List<byte> reversedEtcData = new List<byte>(dataEcat);
            // The caller gives data most significant byte first. Reversing it puts it in
            // little-endian order for the mailbox.
            reversedEtcData.Reverse();// Reverse Data As its stored in Little Endian Format

			// Normal transfers always carry exactly 4 data bytes, zero-padded. Complete-access
			// data is sent at its real length.
			if (!WithCompleteAccess)
			{
				// right now fill in up to 4 bytes for size of writes
				for (int i = reversedEtcData.Count; i < 4; i++)
				{
					reversedEtcData.Add(0x00);
				}
			}

			commandData.AddRange(reversedEtcData.ToArray());
		}

		private void AddTransferDataLenghtToCommandData()
		{
			if (size > 4 || WithCompleteAccess)
			{
				// The length is sent high byte first. Example: size 8 gives 18, sent as 0x00,
				// 0x12. Convert.ToInt16 throws when size + 10 exceeds 32767.
				short totalTrasmissionLenght = Convert.ToInt16(size + standardTrasmissionDataLenght);
				byte[] transmissionLenght = BitConverter.GetBytes(totalTrasmissionLenght);
				commandData.Add(transmissionLenght[1]);
				commandData.Add(transmissionLenght[0]);
			}
			else
			{
				commandData.AddRange(new byte[] { 0x00, StandardTrasmissionDataLenght });
			}
		}

		private byte GetTarsmissionDataSDOControl()
		{
			byte tarsnmissionDataSdoControl;

			// Create a Download command
			if (CommandCode == (int)ECatCommandCode.SDODownload)
			{
				// This address takes the byte complete-access control and overrides the size
				// checks below.
				if (Address == 0x43000000)
				{
					tarsnmissionDataSdoControl = (byte)ECatSDOControl.WriteByteCompleteAccess;
				}
				else if (WithCompleteAccess)
				{
					tarsnmissionDataSdoControl = (byte)ECatSDOControl.WriteCompelteAccess;
				}
				else if (size == 1)
				{
					tarsnmissionDataSdoControl = (byte)ECatSDOControl.WriteByte;
				}
				else if (size == 2)
				{
					tarsnmissionDataSdoControl = (byte)ECatSDOControl.WriteWord;
				}
				else if (size == 4)
				{
					tarsnmissionDataSdoControl = (byte)ECatSDOControl.WriteDWord;
				}
				else
				{
					// Download payloads without complete access must be 1, 2 or 4 bytes long. A
					// size of 3, or above 4, ends up here.
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The size {0} is not supported for SDO Download operations", size));
				}
			}
			else if (WithCompleteAccess || size == 0)
			{
				// An upload with size 0 is treated as a string read with complete access.
				tarsnmissionDataSdoControl = (byte)ECatSDOControl.ReadStringCompleteAccess;
			}
			else
			{
				tarsnmissionDataSdoControl = (byte)ECatSDOControl.Read;//0x40
			}

			return tarsnmissionDataSdoControl;
		}

		private List<byte> GetIndexSubindexBytes()
		{
			List<byte> commandList = new List<byte>();
			// With little-endian BitConverter, address 0x60410000 gives bytes 00 00 41 60. Bytes
			// [2] and [3] form the index (41 60, low byte first) and byte [1] is the subindex.
			// Byte [0] carries only the complete-access flag and is not sent.
			byte[] returnVal = BitConverter.GetBytes(parameterAddress.Value);

			// the packet is formatted like xx xx ii ii ss 00
			commandList.Add(returnVal[2]);
			commandList.Add(returnVal[3]);
			commandList.Add(returnVal[1]);

			return commandList;
		}

		private void Validate()
		{
			// Other command codes may run without an address. This only matters if
			// parameterAddress can be null, which the shown constructors never allow.
			if (parameterAddress == null)
			{
				if (commandCode == ECatCommandCode.SDODownload || commandCode == ECatCommandCode.SDOUpload)
				{
					throw new ArgumentException( "parameterAddress cannot be null for SDODownload and SDOUpload commands");
				}
			}
		}

	}
}
