using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.Protocols
{
	/// <summary>
	/// This class is used to send MLII commands specified in the class
	/// </summary>	
	public class MLIICommand : IBaseCommand
	{
		/// <summary>
		/// Enumeration that describes encoded PNU_ERR values in response messages for parameter x PNU access classified as warnings.
		/// </summary>
		public enum ParamXErrorCode
		{
			PNU_ERR_LIMIT_VIOLATION = 2,
			PNU_ERR_ILLEGAL_INDEX = 3,
			PNU_ERR_STATE_ERROR = 17,
			PNU_ERR_PARTIAL_DWORD_ACCESS = 0x65
		}

		/// <summary>
		/// FINS response length. In FINS UDP over TCP this value is 16
		/// </summary>
		public const int MLIICommandLength = 16;

		/// <summary>
		///Command response alarm byte index.  
		/// </summary>
		public const int CommandAlarmByteIndex = 1;

		/// <summary>
		/// Parameter x PNU access error byte index in command response.
		/// </summary>
		public const int ParamXErrorByteIndex = 4;

		/// <summary>
		/// Command response status byte index.
		/// </summary>
		public const int CommandStatusByteIndex = 2;

		/// <summary>
		/// Subcommand response status byte index.
		/// </summary>
		public const int SubcommandStatusByteIndex = 1;

		/// <summary>
		/// Mask to get alarm based on response code.
		/// </summary>
		public const byte AlarmMask = 0x01;

		/// <summary>
		/// Mask to get warning based on response code.
		/// </summary>
		public const byte WarningMask = 0x02;

		/// <summary>
		/// MLIII error code for data setting warning.
		/// </summary>
		public const byte ErrorCode94 = 0x94;

		/// <summary>
		/// MLII error code for command warning.
		/// </summary>
		public const byte ErrorCode95 = 0x95;

		/// <summary>
		/// MLII error code for communications warning.
		/// </summary>
		public const byte ErrorCode96 = 0x96;

		/// <summary>
		/// String displayed for data setting warning.
		/// </summary>
		public const string ErrorMessage94 = "MECHATROLINK II - Data Setting Warning";

		/// <summary>
		/// String displayed for command warning.
		/// </summary>
		public const string ErrorMessage95 = "MECHATROLINK II - Command Warning";

		/// <summary>
		/// String displayed for communications warning.
		/// </summary>
		public const string ErrorMessage96 = "MECHATROLINK II - Communications warning";

		/// <summary>
		/// For every code except NoOperationCommand, CreateMLIICommand pads this to at least
		/// MLIICommandLength bytes. A data list longer than the space left is kept whole, so the
		/// frame then exceeds 16 bytes.
		/// </summary>
		private List<byte> commandData;
		private List<byte> dataMLII;
		private bool subcommand;
		private MLIICommandCode commandCode;
		private int size;

		/// <summary>
		/// This constructor intializes an instance of MLIICommand for commands 
		/// that take boolean subcommand and byte array of data.
		/// </summary>
		/// <param name="commandCode">Command to be sent to the drive.</param>		
		public MLIICommand(MLIICommandCode commandCode)
			: this(commandCode, null, null, 0, true)
		{
		}


		/// <summary>
		/// This constructor intializes an instance of MLIICommand for commands 
		/// that take boolean subcommand and byte array of data.
		/// </summary>
		/// <param name="commandCode">Command to be sent to the drive.</param>
		/// <param name="subcommand">Represents the 2 or 4 Byte subcommand</param>
		public MLIICommand(MLIICommandCode commandCode, bool subcommand)
			: this(commandCode, null, null, 0, subcommand)
		{
		}

		/// <summary>
		/// This constructor intializes an instance of MLIICommand for commands that take data
		/// </summary>
		/// <param name="commandCode">Command to be sent to the drive.</param>
		/// <param name="dataMLII">This parameter specifies the data for the MLII command.</param>
		public MLIICommand(MLIICommandCode commandCode, ReadOnlyCollection<byte> dataMLII)
			: this(commandCode, dataMLII, null, 0, true)
		{
		}

		private int? parameterAddress = null;
		
		/// <summary>
		/// This constructor intializes an instance of MLIICommand for commands targeted to the drive 
		/// that take optional data 
		/// </summary>
		/// <param name="commandCode">Command to be sent to the drive.</param>
		/// <param name="dataMLII">This parameter specifies data for the WriteParameter,
		/// ReadId, ClearAlarms, ReadAlarms and Configure commands.</param>
		/// <param name="parameterAddress">This parameter specifies the address for ReadParameter, WriteParameter and MonitorParameter commands.</param>
		/// <param name="size">This parameter specifies the size for ReadParameter commands.</param>
		/// <param name="subcommand">Speicfies whether the command is a Subcommand or not</param>
		public MLIICommand(MLIICommandCode commandCode, ReadOnlyCollection<byte> dataMLII, Nullable<int> parameterAddress, int size, bool subcommand)
		{
			this.size = size;
			this.commandCode = commandCode;

			commandData = new List<byte>();
			// A no-operation frame is 16 zero bytes. It skips validation and leaves subcommand
			// false.
			if (this.commandCode == MLIICommandCode.NoOperationCommand)
			{
				commandData.AddRange(new byte[MLIICommandLength]);
				return;
			}

			if (parameterAddress.HasValue)
			{
				this.parameterAddress = parameterAddress.Value;
			}

			if (dataMLII != null)
			{
				this.dataMLII = dataMLII.ToList();
			}

			this.subcommand = subcommand;
			// The fields above must be set before this call, because Validate and the switch read
			// them.
			CreateMLIICommand();
		}
		
		/// <summary>
		/// This constructor intializes an instance of MLIICommand for commands 
		/// that take address and number of data in return
		/// </summary>
		/// <param name="commandCode">Command to be sent to the drive.</param>
		/// <param name="parameterAddress">This parameter specifies the address for ReadParameter commands.</param>
		/// <param name="size">This parameter specifies the size for ReadParameter commands.</param>
		public MLIICommand(MLIICommandCode commandCode, int parameterAddress, int size)
			: this(commandCode, null, parameterAddress, size, true)
		{
		}

		/// <summary>
		/// Gets the type of Protocol which is part of IBase command interface.
		/// </summary>
		public ProtocolType ProtocolType
		{
			get
			{
				return ProtocolType.MLII;
			}
		}

		/// <summary>
		/// Gets a bool value which indictes whether the command is a subcommand or not.
		/// </summary>
		public bool IsSubcommand
		{
			get
			{
				return subcommand;
			}
		}

		/// <summary>
		/// Gets the command code of the MLII command.
		/// </summary>
		public int CommandCode
		{
			get
			{
				return (int)commandCode;
			}
		}

		/// <summary>
		/// Gets the command data of the MLII command.
		/// </summary>
		public ReadOnlyCollection<byte> CommandData
		{
			get
			{
				return new ReadOnlyCollection<byte>(commandData);
			}
		}

		/// <summary>
		/// Gets Size
		/// </summary>
		public int Size
		{
			get { return size; }
		}

		#region IBaseCommand Members

		/// <summary>
		/// Start index from which to read the command response data
		/// </summary>
		public int DataStartIndex
		{
			get 
			{
				// this should return a const but I feel that will expose too many implementation details
				if(!IsSubcommand)
				{
					// These offsets match the padding in CreateMLIICommand: the code byte plus 3
					// bytes for a main command, or plus 1 byte for a subcommand.
					return 4;
				}
				return 2;
			}
		}

		#endregion

		private static byte[] ConvertIntValueToByteArray(int value)
		{
			return ConvertIntValueToByteArray(value, 2);
		}

		/// <summary>
		/// Returns an 8-byte array with the value in big-endian order in the first size bytes. The
		/// loop steps by 2, so it handles one 16-bit word per pass. With size 2 and 0x1234 the
		/// result is [0] = 0x12, [1] = 0x34. Bits above the requested size are dropped.
		/// </summary>
		private static byte[] ConvertIntValueToByteArray(int value, int size)
		{
            byte[] convertedBytes = new byte[8];
            int and255 = 255;
            int shiftBits;
            // now convert from the LSB to 0 offset
            for (int numBytesSet = size - 1; numBytesSet >= 0; numBytesSet -= 2)
            {
				// even 0 offset, odd the low byte of the next value to set
                shiftBits = (size - (numBytesSet + 1)) * 8;
                convertedBytes[size - numBytesSet] = Convert.ToByte((value & (and255 << shiftBits)) >> shiftBits);

                // now get the high byte
                shiftBits = (size - numBytesSet) * 8;
                convertedBytes[size - (numBytesSet + 1)] = Convert.ToByte((value & (and255 << shiftBits)) >> shiftBits);
            }

			return convertedBytes;
		}

		private void CreateMLIICommand()
		{
            byte[] byteParamAddress;
			bool writeFlag;
			Validate();

            // The code byte must fit 0..255. Convert.ToByte throws for larger enum values.
            commandData.Add(Convert.ToByte(commandCode,CultureInfo.InvariantCulture));

			// In this context the subcommand will be normal and we need to set the 
			// starting index to 2
			if (IsSubcommand == true)
			{
                commandData.AddRange(new byte[1]);
			}
			else
			{
                commandData.AddRange(new byte[3]);
			}

            switch (commandCode)
			{
				case MLIICommandCode.ReadParameter:
				case MLIICommandCode.WriteParameter:
				case MLIICommandCode.WriteParameterOnEprom:
				case MLIICommandCode.ReadParameterX:
				case MLIICommandCode.WriteParameterX:
                    // Only the low 16 bits of the address are sent. Elements [1] then [0] are
                    // added, so the address goes low byte first: 0x1234 becomes 0x34, 0x12.
                    byteParamAddress = ConvertIntValueToByteArray(parameterAddress.Value);
					commandData.Add(byteParamAddress[1]);
					commandData.Add(byteParamAddress[0]);
					// size is sent as one byte. Convert.ToByte throws for values outside 0..255.
					commandData.Add(Convert.ToByte(size));
					writeFlag = commandCode == MLIICommandCode.WriteParameterOnEprom || 
								commandCode == MLIICommandCode.WriteParameter ||
								commandCode == MLIICommandCode.WriteParameterX;
					if (writeFlag)
					{
						commandData.AddRange(dataMLII);
					}
					break;
				case MLIICommandCode.ReadId:
					commandData.AddRange(dataMLII);
					break;
				case MLIICommandCode.Configure:
					commandData.AddRange(dataMLII);
					break;
				case MLIICommandCode.ReadAlarms:
				case MLIICommandCode.ClearAlarms:
					commandData.AddRange(dataMLII);
					break;
				case MLIICommandCode.MonitorParameter:
					// Monitor takes a one-byte address. Validate has already checked that it
					// parses as a byte.
					commandData.Add(Convert.ToByte(parameterAddress,CultureInfo.InvariantCulture));
					break;
				case MLIICommandCode.Loopback:
					break;					
			}

			// Zero-pad up to 16 bytes. If the frame is already longer, bytesPending is negative
			// and nothing is added or cut.
			int bytesPending = MLIICommandLength-commandData.Count;
			for (int i = 0; i < bytesPending; i++)
			{
				commandData.Add(0x00);
			}
		}

		private void Validate()
		{
			// Each of these codes appends dataMLII in the switch, so null data is rejected here
			// rather than inside AddRange.
			bool mustHaveData = commandCode == MLIICommandCode.WriteParameterOnEprom ||
				commandCode == MLIICommandCode.WriteParameter ||
				commandCode == MLIICommandCode.WriteParameterX ||
				commandCode == MLIICommandCode.ReadId ||
				commandCode == MLIICommandCode.ClearAlarms ||
				commandCode == MLIICommandCode.ReadAlarms ||
				commandCode == MLIICommandCode.Configure;

			if (mustHaveData && dataMLII == null)
			{
				throw new ArgumentException("dataMLII cannot be null for WriteParameter, ReadId, ClearAlarms, ReadAlarms and Configure commands");
			}

			bool mustHaveAddr = commandCode == MLIICommandCode.WriteParameterOnEprom ||
				commandCode == MLIICommandCode.WriteParameter ||
				commandCode == MLIICommandCode.WriteParameterX ||
				commandCode == MLIICommandCode.ReadParameter ||
				commandCode == MLIICommandCode.ReadParameterX ||
				commandCode == MLIICommandCode.MonitorParameter;

			if (mustHaveAddr && parameterAddress.HasValue == false)
			{
				throw new ArgumentException("parameterAddress cannot be null for ReadParameter, WriteParameter and MonitorParameter commands");
			}

			byte adTemp;
			// TryParse on the address text accepts exactly 0..255. This mirrors the single byte
			// written for MonitorParameter.
			if(commandCode == MLIICommandCode.MonitorParameter && !byte.TryParse(parameterAddress.ToString(),out adTemp))
			{
				throw new ArgumentException("parameterAddress type must be byte for monitor command");
			}

		}
	}
}
