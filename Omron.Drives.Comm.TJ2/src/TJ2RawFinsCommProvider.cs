using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.TJ2
{
	/// <summary>
	/// This class implements a TJ2 comunication provider based on Fins commands.
	/// </summary>
	public class TJ2RawFinsCommProvider : BaseCommProvider
	{
		/// <summary>
		/// Initializes a new instance of the TJ2RawFinsCommProvider class.
		/// </summary>
		/// <param name="connection">A Comm Connection provider.</param>
		public TJ2RawFinsCommProvider(ICADeviceConnection connection) : base(connection) { }

		#region Implementation of IDeviceProvider
		
		/// <summary>
		/// Gets or sets the DeviceStateType.
		/// </summary>
		public override DeviceStateType DeviceState
		{
			get { return GetDeviceState(); }
			set { SetDeviceState(value); }
		}

		/// <summary>
		/// Gets the start index of the alarm history data.
		/// </summary>
		public int AlarmHistoryDataStartIndex
		{ 
			// The start offsets passed to Normalize for each kind of alarm read.
			get { return 11; }
		}

		/// <summary>
		/// Gets the start index of the alarm info data.
		/// </summary>
		public int AlarmInfoDataStartIndex
		{
			get { return 5; }
		}

		/// <summary>
		/// Gets the start index of the alarm occurrency data.
		/// </summary>
		public int AlarmOccurrencyDataStartIndex
		{
			get { return 4; }
		}

		#endregion

		#region Implementation of ICommProvider

		/// <summary>
		/// Opens the connection, initialize middleware provider and retrieves Vendor configuration data.
		/// </summary>
		/// <returns>
		/// Returns true if the connection opened succesfully.
		/// </returns>
		public override bool Open()
		{
			Trace.TraceInformation("TJ2RawFinsCommProvider: open " + Connection.BoardName);
			try
			{
				bool success;
				// Initialize runs before the middleware is created.
				Initialize();
				success = true;

				//Initialize and Open Middleware provider
				MiddlewareProvider = MiddlewareProviderFactory.Create(MiddlewareProviderType.CXServerRawFins, null);

				if (MiddlewareProvider != null)
				{
					success = MiddlewareProvider.Initialize(Connection);

					if (success)
					{
						// The device properties are read before the loopback, so the model is
						// already known if a later error message uses it.
						InitializeDeviceProperties();

						Trace.TraceInformation("VENDOR MODEL: {0}", VendorModel);
						Trace.TraceInformation("VENDOR FIRMWARE: {0}", VendorFirmware);
						Trace.TraceInformation("MOTOR NAME: {0}", MotorName);
						Trace.TraceInformation("MOTOR NUMBER: {0}", MotorNumber);

						//Check drive's communications
						try
						{
							// An alarm raised during the loopback still means the drive is
							// answering, so Open counts it as success.
							success = Loopback();
						}
						catch (AlarmDetectedException)
						{
							//Alarm state drive is ready for communications.
							success = true;
						}
					}
				}

				return success;

			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Error opening the middleware provider.", ex);
			}
		}

		/// <summary>
		/// Closes the connection and the middleware provider if were opened.
		/// </summary>
		public override void Close()
		{
			Trace.TraceInformation("TJ2RawFinsCommProvider: closing " + this.Connection.BoardName);
			try
			{
				if (MiddlewareProvider != null)
				{
					MiddlewareProvider.Close();
					// The provider is nulled after Dispose, so a second Close or Dispose does
					// nothing.
					MiddlewareProvider.Dispose();
					MiddlewareProvider = null;
				}
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Error closing the middleware provider.", ex);
			}
		}

		/// <summary>
		/// Reads the value of a parameter.
		/// </summary>
		/// <param name="address">The parameter's address.</param>
		/// <param name="count">The quantity of bytes to read.</param>
		/// <returns>The ethercat response value.</returns>
		public override byte[] ReadParameter(long address, int count)
		{
			CheckCommProviderIsOpen();
			// (int)address keeps only the low 32 bits of the long. An address above int.MaxValue
			// keeps its bit pattern as a negative int.
			FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.ETHER_CATMessage, MasterNumber, DA2Number, SlaveNumber);

			EthercatCommand ethercatCommand = new EthercatCommand(ECatCommandCode.READ,
																EcatOperation.READ_EXPEDITED,
																(int)address,
																count);

			command.EncapsulateCommand(ethercatCommand);

			MiddlewareProviderResponse response;

			try
			{
				response = MiddlewareProvider.Send(command);
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", ex.Message), ex);
			}
			
			// CheckResponse is outside the try block, so its exceptions reach the caller without
			// being wrapped.
			CheckResponse(response);
			return GetDataBytesFromECAToFINSResponse(response).ToArray();
		}

		/// <summary>
		/// Writes the value of a parameter.
		/// </summary>
		/// <param name="address">The parameter's address.</param>
		/// <param name="values">The parameter value.</param>
		public override void WriteParameter(long address, byte[] values)
		{
			CheckCommProviderIsOpen();
			Trace.TraceInformation("TJ2RawFinsCommProvider: write parameter " + address.ToString("X4", CultureInfo.InvariantCulture));
			FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.ETHER_CATMessage, MasterNumber, DA2Number, SlaveNumber);

			// A null values array throws before anything is sent, because ReadOnlyCollection
			// rejects null.
			EthercatCommand ethercatCommand = new EthercatCommand(ECatCommandCode.WRITE,
																EcatOperation.WRITE_EXPEDITED,
																new ReadOnlyCollection<byte>(values),
																(int)address,
																values.Length);

			command.EncapsulateCommand(ethercatCommand);

			try
			{
				MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
				CheckResponse(response);
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", ex.Message), ex);
			}
		}

		/// <summary>
		/// Refresh the parameter values.
		/// </summary>
		/// <param name="addresses">The parameter addresses to references.</param>
		/// <returns>The parameters values.</returns>
		public override long[] MonitorParameters(byte[] addresses)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends a command to the drive.
		/// </summary>
		/// <param name="command">The command to be sent.</param>
		/// <param name="args">The command args.</param>
		/// <returns>The command response.</returns>
		public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
		{
			CheckCommProviderIsOpen();
			try
			{
				byte[] response = null;
				MiddlewareProviderResponse fins_response;
				// Only the Loopback and ReadAlarm cases use this command. The other cases build
				// their own command.
				FinsExtendedCommand commandToSend = new FinsExtendedCommand(FinsCommandCode.ETHER_CATMessage, MasterNumber, DA2Number, SlaveNumber);

				switch (command)
				{
					case CommProviderCommand.ClearAlarm:
						this.ClearAlarm();
						break;
					case CommProviderCommand.ReadAlarm:
						response = this.ReadAlarm(commandToSend);
						break;
					case CommProviderCommand.Loopback:
						// This case sends a TOGGLE write and runs the full EtherCAT check, unlike
						// Loopback(), which sends a LOOPBACK read.
						commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.WRITE, EcatOperation.TOGGLE, 0));
						fins_response = MiddlewareProvider.Send(commandToSend);
						CheckResponse(fins_response);
						break;
					case CommProviderCommand.ReadCompleteAccess:
						response = this.ReadCompleteAccess(args);
						break;
					case CommProviderCommand.ReadObject:
						response = this.ReadCompleteAccess(args);
						// Each alarm read returns the complete-access data trimmed by Normalize
						// from its own start index.
						response = Normalize(response, this.AlarmInfoDataStartIndex);
						break;
					case CommProviderCommand.ReadAlarmHistory:
						response = this.ReadCompleteAccess(args);
						response = Normalize(response, this.AlarmHistoryDataStartIndex);
						break;
					case CommProviderCommand.ReadAlarmOccurrency:
						response = this.ReadCompleteAccess(args);
						response = Normalize(response, this.AlarmOccurrencyDataStartIndex);
						break;
					case CommProviderCommand.WriteCompleteAccess:
						this.WriteCompleteAccess(args);
						break;
					case CommProviderCommand.ReadAddress:
						response = this.ReadAddress(args);
						response = Normalize(response, this.AlarmInfoDataStartIndex);
						break;
				}

				// Null is returned for ClearAlarm, WriteCompleteAccess, Loopback and any command
				// not listed in the switch.
				return response;

			}
			catch (MiddlewareProviderException ex)
			{
				CultureInfo culture = CultureInfo.CurrentCulture;
				string message = string.Format(culture, "Communication error detected sending command {0}", command.ToString(), ex.Message);
				throw new CommProviderException(message, ex);
			}

		}

		/// <summary>
		/// Performs a loopback test.
		/// </summary>
		public override bool Loopback()
		{
			CheckCommProviderIsOpen();
			// This method only checks the envelope and the FINS level. It returns true or throws
			// and never returns false.
			try
			{
				Trace.TraceInformation("TJ2RawFinsCommProvider: send loopback");
				FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.ETHER_CATMessage, MasterNumber, DA2Number, SlaveNumber);

				EthercatCommand ethercatCommand = new EthercatCommand(ECatCommandCode.READ,
																EcatOperation.LOOPBACK,
																2);

				command.EncapsulateCommand(ethercatCommand);

				MiddlewareProviderResponse fins_response = MiddlewareProvider.Send(command);
				ValidateResponse(fins_response);
				CheckErrors(fins_response.ResponseData, typeof(FinsExtendedCommand), MiddlewareProvider.GetType());

				return true;
			}
			catch (MiddlewareProviderException ex)
			{
				CultureInfo culture = CultureInfo.CurrentCulture;
				string message = string.Format(culture, "Communication error detected in Loopback command: \n{0}.", ex.Message);
				// A failure here is raised as ConnectionErrorException, not CommProviderException.
				throw new ConnectionErrorException(message, ex);
			}
		}

		/// <summary>
		/// It is used for the middleware provider implement a commit of the command changes before.
		/// </summary>
		public override void Commit()
		{
			Trace.TraceInformation("TJ2RawFinsCommProvider: Commit");
			CheckCommProviderIsOpen();
			try
			{
				FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.ETHER_CATMessage, MasterNumber, DA2Number, SlaveNumber);

				EthercatCommand ethercat_command = new EthercatCommand(ECatCommandCode.WRITE,
																EcatOperation.COMMIT,
																0);

				command.EncapsulateCommand(ethercat_command);

				MiddlewareProviderResponse fins_response = MiddlewareProvider.Send(command);
				// The commit is checked at both the FINS and the EtherCAT level, like a parameter
				// write.
				CheckResponse(fins_response);
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Communication error detected in Commit command", ex);
			}
		}

		#endregion

		#region Implementation of IDisposable

		/// <summary>
		/// Releases the resources.
		/// </summary>
		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Free the resources.
		/// </summary>
		/// <param name="value">True or false parameter.</param>
		protected virtual void Dispose(bool value)
		{
			// Close runs only while a middleware provider is still held.
			if (MiddlewareProvider != null)
			{
				this.Close();
			}

		}

		#endregion

		#region Private methods

		/// <summary>
		/// Gets the current device model.
		/// </summary>
		/// <returns>The device model.</returns>
		protected string GetDeviceModel()
		{
			Trace.TraceInformation("Tj2RawFinsCommProvider: getting device model");
			CheckCommProviderIsOpen();
			try
			{
				FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.CODE_READ,
																	  MasterNumber,
																	  DA2Number,
																	  SlaveNumber);

				MiddlewareProviderResponse response = MiddlewareProvider.Send(command);

				ValidateResponse(response);
				CheckErrors(response.ResponseData, typeof(FinsExtendedCommand), MiddlewareProvider.GetType());

				List<byte> drive_response = new List<byte>((response.ResponseData as CXServerResponse).DataReceivedFromMessage);
				// The first 17 bytes of the reply come before the ASCII text. A reply shorter than
				// that makes RemoveRange throw.
				drive_response.RemoveRange(0, 17);

				string model = System.Text.Encoding.ASCII.GetString(drive_response.ToArray());
				return model;
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Communication error detected in GetDeviceModel command.", ex);
			}
		}

		/// <summary>
		/// Overrides the Supported commands
		/// </summary>
		protected override void SetListOfCommandsSupported()
		{
			AddSupportedCommand(CommProviderCommand.Loopback);
			AddSupportedCommand(CommProviderCommand.ReadAlarm);
			AddSupportedCommand(CommProviderCommand.ClearAlarm);
			AddSupportedCommand(CommProviderCommand.ReadCompleteAccess);
			AddSupportedCommand(CommProviderCommand.WriteCompleteAccess);
			AddSupportedCommand(CommProviderCommand.ReadAlarmHistory);
			AddSupportedCommand(CommProviderCommand.ReadAddress);
		}

		/// <summary>
		/// Sets initial properties of the device.
		/// </summary>
		protected override void InitializeDeviceProperties()
		{
			CheckCommProviderIsOpen();

			try
			{
				string response = GetDeviceModel();

				// The model string is four fixed 24-character fields: model, firmware, motor name
				// and motor number. A reply shorter than 96 characters throws
				// ArgumentOutOfRangeException, which this catch does not wrap.
				VendorModel = response.Substring(0, 24);
				VendorModel = VendorModel.Trim();

				VendorFirmware = response.Substring(24, 24);
				// The firmware is made digits-only, for example "V1.20" becomes "1.20" and then
				// "1020".
				VendorFirmware = VendorFirmware.Trim().Replace("V", string.Empty).Replace(".", "0");

				MotorName = response.Substring(48, 24);
				MotorName = MotorName.Trim();

				MotorNumber = response.Substring(72, 24);
				MotorNumber = MotorNumber.Trim();

				// String.Trim removes whitespace but not NUL characters, so a field the drive
				// leaves filled with NULs survives the Trim and is cleared here instead.
				if (MotorName.StartsWith("\0\0"))
				{
					MotorName = string.Empty;
				}

				if (MotorNumber.StartsWith("\0\0"))
				{
					MotorNumber = string.Empty;
				}

			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Communication error detected initializing Device properties", ex);
			}
		}

		/// <summary>
		/// Reads the parameter whose address is in the first fields of the args field.
		/// </summary>
		/// <param name="args">The parameter address and the number of bytes to read.</param>
		/// <returns>The parameter value.</returns>
		private byte[] ReadAddress(byte[] args)
		{
			if (args.Length < 5)
			{
				throw new ArgumentException("The field args must contain at leads 4 bytes to specific the address and the size to read in a ReadAddress operation");
			}

			int length = Convert.ToInt32(args[4], CultureInfo.InvariantCulture);

			// The last byte is dropped and the rest reversed so BitConverter reads args[0..3] as a
			// big-endian address on a little-endian host. For example {0x00,0x00,0x60,0x40,0x02}
			// gives address 0x00006040 and a length of 2. Args[4] is the length only when args
			// holds exactly five bytes.
			List<byte> param_data = new List<byte>(args);
			param_data.RemoveAt(param_data.Count - 1);
			param_data.Reverse();

			UInt32 address = BitConverter.ToUInt32(param_data.ToArray(), 0);

			return ReadParameter(address, length);
		}

		/// <summary>
		/// Validates the Fins and Ethercat response.
		/// </summary>
		/// <param name="response">The response to check.</param>
		private void CheckResponse(MiddlewareProviderResponse response)
		{
			// The order is: validate the envelope, then check errors at the outer FINS level, then
			// check errors in the encapsulated EtherCAT reply.
			ValidateResponse(response);
			CheckErrors(response.ResponseData, typeof(FinsExtendedCommand), MiddlewareProvider.GetType());
			CheckEthercatResponse(response);
		}

		/// <summary>
		/// Validate the Device response to the internal command (Ethercat)
		/// </summary>
		/// <param name="response">The ethercat over Fins response.</param>
		private void CheckEthercatResponse(MiddlewareProviderResponse response)
		{
			List<byte> ethercat_response = new List<byte>((response.ResponseData as CXServerResponse).DataReceivedFromMessage);
			byte[] device_response = GetEthercatOverFINSresponse(ethercat_response);
			CheckErrors(device_response, typeof(EthercatCommand), MiddlewareProvider.GetType());
		}

		/// <summary>
		/// Gets the Ethercat response bytes from the Fins Ethercat Over message reception.
		/// </summary>
		/// <param name="responseBytes">Fins Ethercat Over response bytes.</param>
		/// <returns>The Device response in bytes.</returns>
		private byte[] GetEthercatOverFINSresponse(List<byte> responseBytes)
		{
			// The check asks for at least 16 bytes, so at least two bytes remain after the 14-byte
			// prefix is removed.
			if (responseBytes.Count < 16)
				throw new Common.DataModel.InvalidReplyLengthException("Response from drive too short.", responseBytes.ToArray());

			byte[] deviceResponse = responseBytes.GetRange(14, responseBytes.Count - 14).ToArray();
			return deviceResponse;
		}

		/// <summary>
		/// Gets the data bytes inside an Ethercat response over FINS/UDP.
		/// </summary>
		/// <param name="response">Response from the fins/ethercat command.</param>
		/// <returns>Bytes with the device response.</returns>
		private byte[] GetDataBytesFromECAToFINSResponse(MiddlewareProviderResponse response)
		{
			List<byte> protocolResponse = new List<byte>((response.ResponseData as CXServerResponse).DataReceivedFromMessage);

			// More than 31 bytes are required, so a reply of exactly 31 bytes throws rather than
			// returning empty data.
			if (protocolResponse.Count > 31)
			{
				protocolResponse.RemoveRange(0, 31);
			}
			else
			{
				throw new CommProviderException(string.Format(CultureInfo.CurrentCulture,
															  "Error receiving ethercat response from drive {0}",
															  this.VendorModel));
			}
			return protocolResponse.ToArray();
		}

		/// <summary>
		/// Sends a command for clearing alarm.
		/// </summary>
		private void ClearAlarm()
		{
			CheckCommProviderIsOpen();

			// Alarms are cleared with a plain FINS command, so only the outer FINS level is
			// checked.
			FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.CLEAR_ERROR, MasterNumber, DA2Number, SlaveNumber);
			MiddlewareProviderResponse response;
			try
			{
				response = MiddlewareProvider.Send(command);
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", ex.Message), ex);
			}

			ValidateResponse(response);
			CheckErrors(response.ResponseData, typeof(FinsExtendedCommand), MiddlewareProvider.GetType());
		}

		/// <summary>
		/// Sends a command for reading alarm.
		/// </summary>
		private byte[] ReadAlarm(FinsCommand commandToSend)
		{
			commandToSend.EncapsulateCommand(new EthercatCommand(ECatCommandCode.READ,
																EcatOperation.READ_MEMORY,
																0));

			MiddlewareProviderResponse response = MiddlewareProvider.Send(commandToSend);
			ValidateResponse(response);
			CheckErrors(response.ResponseData, commandToSend.GetType(), MiddlewareProvider.GetType());

			byte[] deviceResponse = GetDataBytesFromECAToFINSResponse(response);
			return deviceResponse;
		}

		/// <summary>
		/// Gets the value of the attribute device state.
		/// </summary>
		/// <returns>The device state: DeviceStateType.On or DeviceStateType.Off.</returns>
		private DeviceStateType GetDeviceState()
		{
			Trace.TraceInformation("Tj2RawFinsCommProvider: get device state ");
			CheckCommProviderIsOpen();

			DeviceStateType state = DeviceStateType.On;
			try
			{
				FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.CONTROLLER_STATUS_READ,
																  MasterNumber,
																  DA2Number,
																  SlaveNumber);

				MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
				ValidateResponse(response);
				CheckErrors(response.ResponseData, typeof(FinsExtendedCommand), MiddlewareProvider.GetType());

				CXServerResponse serverResponse = (CXServerResponse)response.ResponseData;
				byte[] deviceResponse = serverResponse.DataReceivedFromMessage.ToArray();

				// Only the last byte of the status reply matters: zero means On and any other
				// value means Off. An empty reply throws IndexOutOfRangeException.
				if (deviceResponse[deviceResponse.Length - 1] == 0)
				{
					state = DeviceStateType.On;
				}
				else
				{
					state = DeviceStateType.Off;
				}

				return state;
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Communication error detected in GetDeviceState command.", ex);

			}
		}

		/// <summary>
		/// Sets the attribute device state according to the passed parameter.
		/// </summary>
		/// <param name="type">The device state type.</param>
		private void SetDeviceState(DeviceStateType type)
		{
			Trace.TraceInformation("Tj2RawFinsCommProvider: Set device state ");

			CheckCommProviderIsOpen();

			try
			{
				// Off sends 0x55 and every other state sends 0xAA, as a one-byte expedited write
				// to the fixed address 0x43000100.
				FinsExtendedCommand command = new FinsExtendedCommand(FinsCommandCode.ETHER_CATMessage, MasterNumber, DA2Number, SlaveNumber);

				byte state = type == DeviceStateType.Off ? (byte)0x55 : (byte)0xAA;

				command.EncapsulateCommand(new EthercatCommand(ECatCommandCode.WRITE,
															EcatOperation.WRITE_EXPEDITED,
															new ReadOnlyCollection<byte>(new byte[] { state }),
															0x43000100,
															1));

				MiddlewareProviderResponse response = MiddlewareProvider.Send(command);
				CheckResponse(response);
			}
			catch (MiddlewareProviderException ex)
			{
				throw new CommProviderException("Communication error detected in GetDeviceState command.", ex);
			}
		}


		/// <summary>
		/// Writes the value of a parameter. Uses Complete access to write parameters / singature.
		/// </summary>
		/// <param name="args">It contains the address of the parameter. The next bytes are the values of the parameter.</param>
		private void WriteCompleteAccess(byte[] args)
		{
			if (args.Length < 4)
			{
				throw new ArgumentException("The field args must contain at leads 4 bytes to specify the address to write in a writeCompleteAccess operation");
			}

			// The Complete access byte must always be set to 1 (Intra-communication IPC objects cannot be accesed yet from COM objects).
			if (args[3] != 1)
			{
				// This writes into the caller's array, so the forced byte is visible to the caller
				// after the call.
				args[3] = 1;
			}

			// Everything after the four address bytes is the value. Four bytes exactly give an
			// empty value.
			byte[] value = args.ToList().GetRange(4, args.Length - 4).ToArray();

			// Big-endian packing. For example {0x10,0x20,0x00,0x05,...} becomes 0x10200001 after
			// the low byte is forced to 1. When args[0] is 0x80 or more the int is negative, but
			// the 32 bits that reach the drive are the same.
			int address = args[0] << 24 | args[1] << 16 | args[2] << 8 | args[3];

			this.WriteParameter(address, value);
		}

		/// <summary>
		/// Reads the value of a parameter. Uses Complete access to read parameters / singature.
		/// </summary>
		/// <param name="args">It contains the address of the parameter. The next bytes are the values of the parameter.</param>
		/// <returns>The values returned by the drive.</returns>
		private byte[] ReadCompleteAccess(byte[] args)
		{
			if (args.Length < 4)
			{
				throw new ArgumentException("The field args must contain at leads 4 bytes to specify the address tio read in a ReadCompleteAccess operation");
			}

			// The Complete access byte must always be set to 1 (Intra-communication IPC objects cannot be accesed yet from COM objects).
			if (args[3] != 1)
			{
				args[3] = 1;
			}

			// The address is built the same way as in WriteCompleteAccess, and a count of 0 is
			// passed.
			int address = args[0] << 24 | args[1] << 16 | args[2] << 8 | args[3];

			// The length always be 0.
			return this.ReadParameter(address, 0);
		}
		#endregion
	}
}
