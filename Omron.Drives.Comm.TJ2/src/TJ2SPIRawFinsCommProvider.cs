/*
 * Drives a servo drive by sending FINS frames through a CX-Server raw FINS middleware provider.
 * Parameter, commit and alarm requests are SPI or DPRAM sub-commands placed inside an MRSR FINS
 * frame, while loopback, device state and device model use bare CTRL or MRWR frames. Open creates
 * and initializes the middleware, reads the model text into the device properties and then sends a
 * loopback; Close and Dispose release the middleware, and the public calls that check for an open
 * provider throw after that. Each reply is validated at the FINS level and, where SPI was sent, at
 * the SPI level, before the data bytes are cut out of one or two 16-byte SPI blocks. Multi-offset
 * alarm reads send one frame per offset and join the data bytes in offset order.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Linq;
using System.Diagnostics;

using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviders;
using Omron.Drives.Comm.Protocols;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.BaseCommProviders;


namespace Omron.Drives.Comm.TJ2
{
    /// <summary>
    /// Relies on inherited members that are not declared here: Connection, MiddlewareProvider,
    /// Options, MasterNumber, DA2Number, SlaveNumber, CheckErrors, CheckCommProviderIsOpen and the
    /// device property setters.
    /// </summary>
    public class TJ2SPIRawFinsCommProvider : BaseCommProvider
    {
        // Size, or string length, in data of the AlarmInfo that we read from the SPI message 
        private const int AlarmInfoDataTimeLength = 19;

        // Positions in data of the first bytes of each AlarmInfo that we read from the SPI message 
        private const int GapsBetweenAlarmInfoDataTimes = 13;

        // When reading parameter, the element that contains the number of bytes of the parameter.
        private const int Parameter32bits = 4;
        /// <summary>
        /// Parameter byte counts. ReadParameter accepts 2 or 4, and WriteParameter accepts 1, 2 or
        /// 4.
        /// </summary>
        private const int Parameter16bits = 2;
        private const int Parameter8bits = 1;

        // Most of read SPI command are sent with an EncapsulateCommand, our SPI length is zero.
        // For the read signal status that we need to send the SPI length (three bytes)
        // (zero bytes for data, two bytes for command and one byte fo the mode)
        private const int ReadAddressLength = 5;
        private const int ParameterReadAddressLength = 3;
        private const int ParameterWriteAddressLength = 3;

        // The following indices are stored in the array of three or four bytes composed by: ClassEnd(1 byte), ClassStart(1 byte), Class number (2 bytes)
        private const int ParamClassStartDataIndex = 0;
        private const int ParamNumberStartDataIndex = 1;
        private const int ParameterEndDataIndex = 2;



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection"></param>
        public TJ2SPIRawFinsCommProvider(ICADeviceConnection connection)
            : base(connection)
        {

        }

        /// <summary>
        /// Device State
        /// </summary>
        public override DeviceStateType DeviceState
        {
            // Nothing is cached, so each read of DeviceState sends a CTRL frame to the drive.
            get
            {
               return GetDeviceState();
            }
            // Assignments are accepted and ignored.
            set
            {

            }
        }


        /// <summary>
        /// Open communications with the device
        /// </summary>
        public override bool Open()
        {
            Trace.TraceInformation("TJ2SPIRawFinsCommProvider: open " + this.Connection.BoardName);

            bool retVal;

            try
            {
                // Runs before the middleware provider exists, so it must not depend on
                // MiddlewareProvider.
                Initialize();
                
                // Stays true if the factory returns null, so in that case Open reports success
                // without a provider and without reading device properties.
                retVal = true;

                this.MiddlewareProvider = MiddlewareProviderFactory.Create(MiddlewareProviderType.CXServerRawFins, null);

                if (this.MiddlewareProvider != null)
                {

                    // A false result skips reading the device properties and the loopback, and
                    // Open returns false.
                    retVal = this.MiddlewareProvider.Initialize(this.Connection);

                    if (retVal)
                    {
                        // Must follow the middleware initialization, because GetDeviceModel sends
                        // its MRWR frame through MiddlewareProvider.
                        InitializeDeviceProperties();


                        Trace.TraceInformation("VENDOR MODEL: {0}", VendorModel);
                        Trace.TraceInformation("VENDOR FIRMWARE: {0}", VendorFirmware);
                        Trace.TraceInformation("MOTOR NAME: {0}", MotorName);
                        Trace.TraceInformation("MOTOR NUMBER: {0}", MotorNumber); 

                        try
                        {
                            // Loopback returns true or throws. An AlarmDetectedException still
                            // counts as a successful open, because the drive did reply.
                            retVal = Loopback();
                        }
                        catch (AlarmDetectedException)
                        {
                            retVal = true;
                        }

                    }
                }
 
            }
            catch (MiddlewareProviderException MPExc)
            {
                // Only middleware exceptions are wrapped here. A ConnectionErrorException from
                // Loopback, or a substring error while parsing the model text, propagates
                // unchanged.
                throw new CommProviderException("Error opening the middleware provider.", MPExc);
            }

            return retVal;
        
        }

        /// <summary>
        /// Close communications with the device
        /// </summary>
        public override void Close()
        {
            Trace.TraceInformation("TJ2SPIRawFinsCommProvider: closing " + this.Connection.BoardName);

            try
            {
                // The null check lets Close run more than once. Setting the field to null
                // afterwards stops Dispose from closing again.
                if (this.MiddlewareProvider != null)
                {
                    this.MiddlewareProvider.Close();
                    this.MiddlewareProvider.Dispose();
                    this.MiddlewareProvider = null;
                }
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new CommProviderException("Error closing the middleware provider.", MPExc);
            }
            
        }

        /// <summary>
        /// Read a parameter object from the TJ1-FT0X device
        /// </summary>
        /// <param name="address">index of parameter</param>       
        public override byte[] ReadParameter(long address, int count)
        {
            // Only 2 or 4 bytes can be read. Any other count, including the 1 that WriteParameter
            // accepts, throws before the open check.
            if (count == Parameter16bits || count == Parameter32bits)
            {
                CheckCommProviderIsOpen();

                FinsCommand commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);
                SPICommand spiCommand = null;
                if (count == Parameter16bits)
                {
                    // A 16-bit read is one SPI ReadObject with Size.Zero, which produces a 32-byte
                    // reply carrying a single SPI block.
                    spiCommand = new SPICommand(SPICommandCode.SPI, SPIOperation.ReadObject, null, address, Size.Zero, ByteOrder.LowerOrFirst);
                    commandToSend.EncapsulateCommand(spiCommand);
                }
                else if (count == Parameter32bits)
                {
                    // A 32-bit read puts two ReadObject commands for the same address into one
                    // FINS frame, the lower half first and the higher half second. The reply is
                    // then 48 bytes, and the data of both halves is joined in that order.
                    spiCommand = new SPICommand(SPICommandCode.SPI, SPIOperation.ReadObject, null, address, Size.FirstParam, ByteOrder.LowerOrFirst);
                    commandToSend.EncapsulateCommand(spiCommand);
                    spiCommand = new SPICommand(SPICommandCode.SPI, SPIOperation.ReadObject, null, address, Size.FirstParam, ByteOrder.HigherOrSecond);
                    commandToSend.EncapsulateCommand(spiCommand);

                }
                
                MiddlewareProviderResponse response;
                try 
	            {	        
		            response = MiddlewareProvider.Send(commandToSend);
	            }
	            catch (MiddlewareProviderException MPExc)
	            {
		            throw new Omron.Drives.CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: {0}", MPExc.Message), MPExc);
	            }

                // This check is outside the try, so SPI or FINS error exceptions from it reach the
                // caller without the ReadParameter wrapper.
                this.CheckResponse(response);

                return GetDataBytesFromSPIoFINSResponse(response).ToArray<byte>();

            }
            else
            {
                throw new Omron.Drives.CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in ReadParameter command: cannot read parameter greater than 32-bit"));
            }
        }
        
        /// <summary>
        /// Write a parameter value in drive
        /// </summary>
        /// <param name="address">index of parameter</param>
        /// <param name="values">16 bit or 32 bit values to send in drive</param>
        public override void WriteParameter(long address, byte[] values)
        {
            // The size check comes before the open check, so an invalid size throws even when the
            // provider is closed. A null array fails on Length with a NullReferenceException.
            int numberOfValueBytes = values.Length;
            if (numberOfValueBytes != Parameter8bits &&
                numberOfValueBytes != Parameter16bits &&
                numberOfValueBytes != Parameter32bits)
            {
                throw new Omron.Drives.CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in WriteParameter command: invalid parameter size")); 
            }
            CheckCommProviderIsOpen();

            // Logs the address as at least four uppercase hex digits. For example, 26 is logged as
            // 001A.
            Trace.TraceInformation("TJ2SPIRawFinsCommProvider: write parameter " + address.ToString("X4", CultureInfo.InvariantCulture));

            FinsCommand commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);
            SPICommand spiCommand;
            MiddlewareProviderResponse response;
            if (numberOfValueBytes == Parameter8bits)
            {
                // We need to send 2 bytes of data, the first 0, the second the actual data
                SPICommandCode spiCommandCode = SPICommandCode.SPI;
                SPIOperation spiOperation = SPIOperation.WriteObject;
                // Pads a single byte into one 16-bit word with a zero first byte. For example,
                // 0x05 is sent as 00 05.
                byte[] dataBytes = new byte[2] { 0x00, values[0] };
                ReadOnlyCollection<byte> readOnlyDataBytes = new ReadOnlyCollection<byte>(dataBytes);
                spiCommand = new SPICommand(spiCommandCode, spiOperation, readOnlyDataBytes, address, Size.Zero, ByteOrder.LowerOrFirst);
                commandToSend.EncapsulateCommand(spiCommand);
            }
            else if (numberOfValueBytes == Parameter16bits)
            {
                // We need to just send the bytes of data
                spiCommand = new SPICommand(SPICommandCode.SPI, SPIOperation.WriteObject, new ReadOnlyCollection<byte>(values), address, Size.Zero, ByteOrder.LowerOrFirst);
                commandToSend.EncapsulateCommand(spiCommand);
            }
            else 
            {
                // We need to first send the rightmost bytes and then the leftmost bytes
                SPICommandCode spiCommandCode = SPICommandCode.SPI;
                SPIOperation spiOperation = SPIOperation.WriteObject;
                // For 4 bytes, indices 2 and 3 are the lower word and indices 0 and 1 the higher
                // word. For example, {12,34,56,78} sends 56 78 as LowerOrFirst and then 12 34 as
                // HigherOrSecond, both in the same frame.
                byte[] dataBytes = new byte[2] {values[2], values[3]};
                ReadOnlyCollection<byte> readOnlyDataBytes = new ReadOnlyCollection<byte>(dataBytes);
                spiCommand = new SPICommand(spiCommandCode, spiOperation, readOnlyDataBytes, address, Size.FirstParam, ByteOrder.LowerOrFirst);
                commandToSend.EncapsulateCommand(spiCommand);

                spiCommandCode = SPICommandCode.SPI;
                spiOperation = SPIOperation.WriteObject;
                dataBytes = new byte[2] { values[0], values[1] };
                readOnlyDataBytes = new ReadOnlyCollection<byte>(dataBytes);
                spiCommand = new SPICommand(spiCommandCode, spiOperation, readOnlyDataBytes, address, Size.FirstParam, ByteOrder.HigherOrSecond);
                commandToSend.EncapsulateCommand(spiCommand);
            }

            try
            {
                response = MiddlewareProvider.Send(commandToSend);
                // Unlike in ReadParameter, the response check runs inside the try, so a
                // MiddlewareProviderException thrown by it is also wrapped.
                this.CheckResponse(response);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error in WriteParameter command: {0}", MPExc.Message), MPExc);
            }


        }

        /// <summary>
        /// Refresh the parameter values.
        /// </summary>
        /// <param name="addresses">The parameter addresses to references.</param>
        /// <returns>The parameters values.</returns>
        public override long[] MonitorParameters(byte[] addresses)
        {
            // Monitoring is not available through this provider, and every call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// With this method we can use special commands
        /// </summary>
        /// <param name="command"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public override byte[] SendCommmand(CommProviderCommand command, byte[] args)
        {
            // Fails before any frame is built if the provider is not open.
            CheckCommProviderIsOpen();

            byte[] retVal;

            try
            {
                // A command not handled in the switch returns null.
                retVal = null;

                // master node = DA2, destination node = SlaveNumber
                FinsCommand commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);

                // A command with no case sends nothing and returns null. Clear and commit commands
                // also return null.
                switch (command)
                {
                    case CommProviderCommand.AlarmClearCommand: // CXDrive - DPRAM command written to FINS "Alarm clear" (DPRAMc = 1, REQCMD = 4, OPRCODE = 5)
                        ClearAlarm(commandToSend);
                        break;
                    case CommProviderCommand.AlarmHistoryClearCommand: // TJ1+WinDrive - MWAT2__RST__CLR__ALARMHISTORY, CXDrive - DPRAM command written to FINS "History clear" (DPRAMc = 1, REQCMD = 8, OPRCODE = 5)
                        ClearAlarmHistory(commandToSend);
                        break;
                    case CommProviderCommand.AlarmCommand: // CXDrive - DPRAM command written to FINS "Active alarm read" (DPRAMc = 1, REQCMD = 4, OPRCODE = 1)
                        retVal = ReadAlarm(commandToSend);
                        break;

                    // Both cases read alarm info. The handler receives the command so that it can
                    // choose one offset range or all four.
                    case CommProviderCommand.AlarmParameterReading: // CXDrive - DPRAM command written to FINS "Active alarm info list read" (DPRAMc = 8, REQCMD = 4, OPRCODE = 16)
                    case CommProviderCommand.AlarmInfoListReading: // CXDrive - DPRAM command written to FINS "Active alarm info list read" (DPRAMc = 8, REQCMD = 4, OPRCODE = 16)
                        retVal = PerformAlarmInfoAction(command);
                        break;

                    case CommProviderCommand.AlarmHistoryInfoListReading: // CXDrive - DPRAM command written to FINS "Alarm history info list read" (DPRAMc = 8, REQCMD = 8, OPRCODE = 13)
                        retVal = PerformAlarmHistoryAction(commandToSend);
                        break;

                    case CommProviderCommand.AlarmHistoryOccurrenceTimeReading: // TJ1 - MWAT2__READ__IA // CXDrive - DPRAM command written to FINS "Alarm history occurrence point read" (DPRAMc = 1, REQCMD = 8, OPRCODE = 5)
                        retVal = this.PerformAlarmHistoryOccurrences(commandToSend);
                        break;

                    case CommProviderCommand.CommitConfigCommand:
                        Commit();
                        break;
                }

            
            }
            catch (MiddlewareProviderException MPExc)
            {
                // The format string has only one placeholder, so the text names the command and
                // the middleware message is kept only as the inner exception.
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Communication error detected sending command {0}", command.ToString(), MPExc.Message), MPExc);
            }

            return retVal;
        }

        /// <summary>
        /// Sends a loopback command to the device
        /// </summary>
        /// <returns>True if loopback response received correctly.</returns>
        public override bool Loopback()
        {
            CheckCommProviderIsOpen();

            try
            {
                Trace.TraceInformation("TJ2SPIRawFinsCommProvider: sending loopback");

                // Both options are switched off before the frame is sent and are not restored
                // here, so they stay off after Open.
                this.Options[CommProviderOptions.AlarmDetectionEnabled] = false;
                this.Options[CommProviderOptions.ScanAndSelectDriveAlmPrm] = false;

                // A bare CTRL frame with no SPI payload, so only the FINS level of the reply is
                // checked.
                FinsCommand commandToSend = new FinsCommand(FinsCommandCode.CTRL, this.MasterNumber, this.DA2Number, SlaveNumber);
                MiddlewareProviderResponse response = MiddlewareProvider.Send(commandToSend);
                BaseCommProvider.ValidateResponse(response);
                CheckFinsResponse(response);
                // Loopback never returns false: either the reply passes both checks or an
                // exception is thrown.
                return true;

            }
            catch (MiddlewareProviderException MPExc)
            {
                // Middleware failures become ConnectionErrorException here. Open does not catch
                // this type.
                throw new ConnectionErrorException(
                    string.Format(CultureInfo.CurrentCulture, "Communication error detected in Loopback command: \n{0}.",
                    MPExc.Message), MPExc);

            }

        }

        /// <summary>
        /// Commit the data from RAM to EEPROM
        /// </summary>
        public override void Commit()
        {
            Trace.TraceInformation("TJ2SPIRawFinsCommProvider: Commit");

            CheckCommProviderIsOpen();

            try
            {
                FinsCommand commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);
                // Commit carries no data and uses address 0. The SPI level of the reply is still
                // checked.
                SPICommand spiCommand = new SPICommand(SPICommandCode.SPI, SPIOperation.Commit, null, 0, Size.Zero, ByteOrder.LowerOrFirst);
                commandToSend.EncapsulateCommand(spiCommand);

                MiddlewareProviderResponse response = MiddlewareProvider.Send(commandToSend);

                this.CheckResponse(response);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new CommProviderException("Communication error detected in Commit command", MPExc);
            }
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        public override void Dispose()
        {
            // Closes through Dispose(true) and then removes this object from finalization.
            Dispose(true);
            GC.SuppressFinalize(this); 
            
        }

        /// <summary>
        /// We need this method to remove the necessity of specifying the drive, since it doesn't add any value in TJ2 case.
        /// </summary>
        /// <param name="value"></param>
        protected virtual void Dispose(bool value)
        {
            // The flag is ignored. The provider is closed only while a middleware provider still
            // exists.
            if (this.MiddlewareProvider != null)
            {
                Close();
            }
        }

        /// <summary>
        /// Gets the VendorModel from the drive. Consists of VendorModel, SoftwareVersion, MotorName and MotorSerial.
        /// </summary>
        /// <returns></returns>
        protected string GetDeviceModel()
        {
            Trace.TraceInformation("TJ2SPIRawFinsCommProvider: getting device model");
            this.CheckCommProviderIsOpen();            

            try
            {
                // A bare MRWR frame with no encapsulated command. Its reply after the header is
                // the model text.
                FinsCommand commandToSend = new FinsCommand(FinsCommandCode.MRWR, this.MasterNumber, this.DA2Number, SlaveNumber);
                MiddlewareProviderResponse response = this.MiddlewareProvider.Send(commandToSend);
                BaseCommProvider.ValidateResponse(response);
                CheckFinsResponse(response);
                List<byte> responseBytes = new List<byte>(GetResponseBytes(response));

                // Drops the first 16 reply bytes, the same FINS header length that
                // GetSPIOverFINSResponse skips. A reply shorter than 16 bytes makes RemoveRange
                // throw an ArgumentException.
                responseBytes.RemoveRange(0, 16);

                // .NET's ASCII decoding turns any byte above 0x7F into '?'.
                string decodedString = System.Text.Encoding.ASCII.GetString(responseBytes.ToArray());
                return decodedString;
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new CommProviderException("Communication error detected in GetDeviceModel command.", MPExc);
            }

        }

        
        /// <summary>
        /// Set the list of commands supported by the device
        /// </summary>
        protected override void SetListOfCommandsSupported()
        {

            // Registers eight commands, one for each case handled in SendCommmand.
            AddSupportedCommand(CommProviderCommand.AlarmHistoryClearCommand);

            AddSupportedCommand(CommProviderCommand.AlarmCommand);

            AddSupportedCommand(CommProviderCommand.AlarmClearCommand);

            AddSupportedCommand(CommProviderCommand.AlarmHistoryInfoListReading);

            AddSupportedCommand(CommProviderCommand.CommitConfigCommand);

            AddSupportedCommand(CommProviderCommand.AlarmParameterReading);

            AddSupportedCommand(CommProviderCommand.AlarmInfoListReading);

            AddSupportedCommand(CommProviderCommand.AlarmHistoryOccurrenceTimeReading);
        }

        /// <summary>
        /// Sends one MRWR frame through GetDeviceModel and splits the text into four 24-character
        /// fields at offsets 0, 24, 48 and 72.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            CheckCommProviderIsOpen();

            try
            {
                // Text shorter than 96 characters makes Substring throw an
                // ArgumentOutOfRangeException. Only middleware exceptions are wrapped below, so
                // that exception escapes unchanged.
                string deviceModelText = this.GetDeviceModel();

                //Decode the text by the format <driver model><SP><version><SP>V<motor ID><SP><motor Serial>
                VendorModel = deviceModelText.Substring(0, 24).Trim();
                VendorFirmware = deviceModelText.Substring(24, 24).Trim();// version;
                // For example, "V1.20" becomes "1.20" once V is removed, and then "1020".
                VendorFirmware = VendorFirmware.Trim().Replace("V", string.Empty).Replace(".", "0");// I have done the replament of . by 0 because if we dont do...in the datamodel always change this character for 0
                MotorName = deviceModelText.Substring(48, 24).Trim();
                MotorNumber = deviceModelText.Substring(72, 24).Trim();
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(
                   "Communication error detected initializing Device properties", MPExc);
            }
        }

        /// <summary>
        /// Validates the FINS and SPI parts of a response.
        /// </summary>
        /// <param name="response"></param>
        /// <exception cref="Omron.Drives.CommProviderException">
        /// </exception>
        private void CheckResponse(MiddlewareProviderResponse response)
        {
            // Order of checks: the generic response validation, then FINS error codes on the whole
            // reply, then SPI error codes on the SPI slice only.
            BaseCommProvider.ValidateResponse(response);
            
            CheckErrors(response.ResponseData, typeof(FinsCommand), this.MiddlewareProvider.GetType());
            CheckSPIResponse(response);
        }


        /// <summary>
        /// Validates the SPI part of a response.
        /// </summary>
        /// <param name="response"></param>
        /// <exception cref="Omron.Drives.CommProviderException">
        /// </exception>
        private void CheckSPIResponse(MiddlewareProviderResponse response)
        {
            // The cast uses 'as', so a ResponseData that is not a CXServerResponse becomes null
            // and fails here with a NullReferenceException.
            List<byte> responseBytes = new List<byte>((response.ResponseData as CXServerResponse).DataReceivedFromMessage);
            // The slice is null when the reply is at least 32 bytes long but is neither 32 nor 48.
            byte[] spiResponse = GetSPIOverFINSResponse(responseBytes);
            CheckErrors(spiResponse, typeof(SPICommand), this.MiddlewareProvider.GetType());

        }

        /// <summary>
        /// Used for frames that carry no SPI payload, such as loopback and the device model read.
        /// </summary>
        private void CheckFinsResponse(MiddlewareProviderResponse response)
        {
            CheckErrors(response.ResponseData, typeof(FinsCommand), this.MiddlewareProvider.GetType());
        }

        /// <summary>
        /// Strips the 16-byte FINS part and returns the SPI blocks that follow. A 32-byte reply
        /// gives one 16-byte block, a 48-byte reply gives two blocks (32 bytes), and any other
        /// length of 32 or more gives null.
        /// </summary>
        private byte[] GetSPIOverFINSResponse(List<byte> responseBytes)
        {
            if (responseBytes.Count < 32)
            {
                // The raw reply is attached to the exception so that the short frame can be
                // inspected.
                throw new InvalidReplyLengthException("Response from drive too short.", responseBytes.ToArray());
            }

            byte[] retVal = null;
            if (responseBytes.Count == 32)
            {
                retVal = responseBytes.GetRange(16, 16).ToArray(); // 16 = total fins bytes - ResponseSent
            }
            else if (responseBytes.Count == 48)
            {
                retVal = responseBytes.GetRange(16, 16 * 2).ToArray(); // 16 = total fins bytes - ResponseSent
            }

            return retVal;
        }
        /// <summary>
        /// Returns the whole received message, FINS header included. Only GetDeviceModel uses it,
        /// and that method strips the header itself.
        /// </summary>
        private byte[] GetResponseBytes(MiddlewareProviderResponse response)
        {
            return (response.ResponseData as Omron.Common.DataModel.CXServerResponse).DataReceivedFromMessage.ToArray();
            
        }
        /// <summary>
        /// Cuts the data bytes out of each SPI block. Starting at the index that
        /// SPICommand.GetStartDataIndex finds, it takes bytes up to the block's last byte but
        /// leaves that last byte out. If ResponseData is not a CXServerResponse, the 'as' cast
        /// gives null and this throws a NullReferenceException.
        /// </summary>
        private byte[] GetDataBytesFromSPIoFINSResponse(MiddlewareProviderResponse response)
        {
            List<byte> responseBytes = new List<byte>((response.ResponseData as CXServerResponse).DataReceivedFromMessage);
            byte[] spiResponse = this.GetSPIOverFINSResponse(responseBytes);

            // A null slice, from an odd reply length, makes Count() throw an
            // ArgumentNullException.
            if (spiResponse.Count() == 16)
            {
                int start = SPICommand.GetStartDataIndex(spiResponse);
                // For example, with start = 3 this takes bytes 3 to 14 (12 bytes), and byte 15 is
                // left out.
                responseBytes = spiResponse.ToList().GetRange(start, 16 - start - 1);// 13 = (parameters of spi command*2)-3
            }
            else if (spiResponse.Count() == 32)
            {
                int start = SPICommand.GetStartDataIndex(spiResponse);
                responseBytes = spiResponse.ToList().GetRange(start, 16 - start - 1);// 13 = (parameters of spi command*2)-3

                // 16= length of response fins - response code
                responseBytes.AddRange(spiResponse.ToList().GetRange(16 + start, 16 - start - 1));// 13 = (parameters of spi command*2)-3
            }
            else
            {
                throw new CommProviderException(string.Format(CultureInfo.CurrentCulture, "Error receiving SPI response from drive {0}", this.VendorModel));
            }

            return responseBytes.ToArray();
        }

        private byte[] PerformAlarmHistoryOccurrences(FinsCommand commandToSend)
        {
            List<byte> allarmHistoryOccurrenceResponses = new List<byte>();
            // Reads offsets 64 to 77 inclusive, which is 14 DPRAM requests. A new frame is needed
            // for each offset, because EncapsulateCommand adds to a frame rather than replacing
            // its content.
            for (int alarmHistoryOccurrenceOrder = 64; alarmHistoryOccurrenceOrder <= 77; alarmHistoryOccurrenceOrder++)
            {
                commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);
                allarmHistoryOccurrenceResponses.AddRange(ReadAlarmHistoryOccurrence(commandToSend, alarmHistoryOccurrenceOrder));
            }

            // If any read throws, the bytes gathered so far are discarded. An empty result is
            // returned as null.
            return allarmHistoryOccurrenceResponses.Count == 0 ? null : allarmHistoryOccurrenceResponses.ToArray();
        }

        private byte[] PerformAlarmHistoryAction(FinsCommand commandToSend)
        {
            List<byte> allarmHistoryResponses = new List<byte>();
            // Reads offsets 48 to 54 inclusive, which is 7 requests, one frame each, with the data
            // joined in offset order.
            for (int alarmHistoryOrder = 48; alarmHistoryOrder <= 54; alarmHistoryOrder++)
            {
                commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);
                allarmHistoryResponses.AddRange(ReadAlarmHistory(commandToSend, alarmHistoryOrder));
            }

            return allarmHistoryResponses.Count == 0 ? null : allarmHistoryResponses.ToArray();
        }

        private byte[] PerformAlarmInfoAction(CommProviderCommand command)
        {
            // The first range is 128 to 147, because 128 + 19 = 147 and the loop includes its end,
            // giving 20 reads. AlarmInfoListReading stops after this range.
            int startIndex = 128;
            int endIndex = startIndex + AlarmInfoDataTimeLength;

            List<byte> alarmInfoResponses = new List<byte>();

            GetAlarmInfoBytes(ref alarmInfoResponses, startIndex, endIndex);

            if (command == CommProviderCommand.AlarmParameterReading)
            {
                // For AlarmParameterReading, each later range starts 13 after the previous end:
                // 160 to 179, then 192 to 211, then 224 to 243. That is 80 reads in total across
                // the four ranges.
                startIndex = endIndex + GapsBetweenAlarmInfoDataTimes;
                endIndex = startIndex + AlarmInfoDataTimeLength;

                GetAlarmInfoBytes(ref alarmInfoResponses, startIndex, endIndex);

                startIndex = endIndex + GapsBetweenAlarmInfoDataTimes;
                endIndex = startIndex + AlarmInfoDataTimeLength;

                GetAlarmInfoBytes(ref alarmInfoResponses, startIndex, endIndex);

                startIndex = endIndex + GapsBetweenAlarmInfoDataTimes;
                endIndex = 243;

                GetAlarmInfoBytes(ref alarmInfoResponses, startIndex, endIndex);
            }
            
            // Data from every range is appended in the order read. An empty list is returned as
            // null.
            return alarmInfoResponses.Count == 0 ? null : alarmInfoResponses.ToArray();

        }

        /// <summary>
        /// Sends one ReadAlarmInfo request for each offset from startIndex to endIndex, both ends
        /// included, and appends each reply's data bytes to the caller's list.
        /// </summary>
        private void GetAlarmInfoBytes(ref List<byte> alarmInfoValues, int startIndex, int endIndex)
        {
            if (alarmInfoValues == null)
            {
                throw new CommProviderException("alarmInfoValues parameter cannot be null");
            }

            FinsCommand commandToSend;
            // If startIndex is greater than endIndex, nothing is sent and the list is left
            // unchanged.
            for (int alarmInfoResponseIndex = startIndex; alarmInfoResponseIndex <= endIndex; alarmInfoResponseIndex++)
            {
                commandToSend = new FinsCommand(FinsCommandCode.MRSR, this.MasterNumber, this.DA2Number, SlaveNumber);
                alarmInfoValues.AddRange(ReadAlarmInfodata(commandToSend, alarmInfoResponseIndex));
            }
        }

        /// <summary>
        /// Adds a DPRAM ClearAlarm sub-command with offset 0 to the frame received from
        /// SendCommmand, sends it, and checks the reply. No data is returned.
        /// </summary>
        private void ClearAlarm(FinsCommand commandToSend)
        {
            //Clear Alarms
            commandToSend.EncapsulateCommand(new SPICommand(SPICommandCode.DPRAM, SPIOperation.ClearAlarm, 0));
            MiddlewareProviderResponse response;


            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, "Error in ClearAlarm command: {0}", MPExc.Message), MPExc);

            }

            // This check runs outside the try, so its exceptions are not wrapped with the
            // ClearAlarm message.
            this.CheckResponse(response);



        }

        private void ClearAlarmHistory(FinsCommand commandToSend)
        {
            // Same pattern as ClearAlarm, using the ClearAlarmHistory DPRAM operation at offset 0.
            commandToSend.EncapsulateCommand(new SPICommand(SPICommandCode.DPRAM, SPIOperation.ClearAlarmHistory, 0));

            MiddlewareProviderResponse response;

            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, "Error in ClearAlarmHistory command: {0}", MPExc.Message), MPExc);

            }


            this.CheckResponse(response);



        }

        private byte[] ReadAlarm(FinsCommand commandToSend)
        {
            // A DPRAM ReadAlarm with offset 0, sent in the frame that SendCommmand built.
            commandToSend.EncapsulateCommand(new SPICommand(SPICommandCode.DPRAM, SPIOperation.ReadAlarm, 0));
            MiddlewareProviderResponse response;
            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, "Error in ReadAlarm command: {0}", MPExc.Message), MPExc);

            }

            CheckResponse(response);

            byte[] dataBytes = GetDataBytesFromSPIoFINSResponse(response);


            // Only the first two data bytes are returned. Fewer than two data bytes would throw an
            // IndexOutOfRangeException.
            return new byte[] { dataBytes[0], dataBytes[1] };

        }

        private byte[] ReadAlarmHistory(FinsCommand commandToSend, int offset)
        {
            // The offset, one of 48 to 54 from PerformAlarmHistoryAction, selects the history
            // entry to read. All data bytes of the reply are returned.
            commandToSend.EncapsulateCommand(new
                SPICommand(SPICommandCode.DPRAM, SPIOperation.ReadAlarmHistory, offset));
            MiddlewareProviderResponse response;
            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, "Error in ReadAlarmHistory command: {0}", MPExc.Message), MPExc);

            }

            CheckResponse(response);

            byte[] dataBytes = GetDataBytesFromSPIoFINSResponse(response);


            return dataBytes;

        }

        private byte[] ReadAlarmHistoryOccurrence(FinsCommand commandToSend, int offset)
        {
            // The offset comes from the 64 to 77 loop in PerformAlarmHistoryOccurrences. All data
            // bytes of the reply are returned.
            commandToSend.EncapsulateCommand(new
                SPICommand(SPICommandCode.DPRAM, SPIOperation.ReadAlarmHistoryOccurrence, offset));
            MiddlewareProviderResponse response;
            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, "Error in ReadAlarmHistoryOccurrence command: {0}", MPExc.Message), MPExc);

            }

            CheckResponse(response);

            byte[] dataBytes = GetDataBytesFromSPIoFINSResponse(response);


            return dataBytes;

        }

        private byte[] ReadAlarmInfodata(FinsCommand commandToSend, int offset)
        {
            // The offset comes from one of the ranges built by PerformAlarmInfoAction. All data
            // bytes of the reply are returned.
            commandToSend.EncapsulateCommand(new SPICommand(SPICommandCode.DPRAM, SPIOperation.ReadAlarmInfo, offset));

            MiddlewareProviderResponse response;
            try
            {
                response = this.MiddlewareProvider.Send(commandToSend);
            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new Omron.Drives.CommProviderException(string.Format(
                    CultureInfo.CurrentCulture, "Error in ReadAlarmInfo command: {0}", MPExc.Message), MPExc);

            }
            CheckResponse(response);
            byte[] dataBytes = GetDataBytesFromSPIoFINSResponse(response);

            return dataBytes;
        }

        private DeviceStateType GetDeviceState()
        {
            Trace.TraceInformation("TJ2SPIRawFinsCommProvider: get device state ");
            CheckCommProviderIsOpen(); 
            // This starting value is always overwritten, by one of the two branches below, before
            // it is returned.
            DeviceStateType retVal = DeviceStateType.OperationEnabled;

            try
            {
                // Sends the same bare CTRL frame as Loopback and checks FINS error codes inline,
                // without any SPI check.
                FinsCommand commandToSend = new FinsCommand(FinsCommandCode.CTRL, this.MasterNumber, this.DA2Number, SlaveNumber);
                MiddlewareProviderResponse response = MiddlewareProvider.Send(commandToSend);
                BaseCommProvider.ValidateResponse(response);
                CheckErrors(response.ResponseData, typeof(FinsCommand), this.MiddlewareProvider.GetType());

                // A direct cast, so a ResponseData of another type throws an InvalidCastException,
                // unlike the 'as' casts used elsewhere.
                CXServerResponse cxResponse = (CXServerResponse)response.ResponseData;

                byte[] bytesResponse = cxResponse.DataReceivedFromMessage.ToArray();
                // GetAlarmInfo responseByte lenght = 29, the eighth byte is between (0x00 - device stopped) & (0x01, 0x02, 0x03 - device running)
                // GetCurrentPosition response byte lenght = 21, the last byte is between (0x00 - device stopped) & (0x01, 0x02, 0x03 - device running)
                if (bytesResponse[bytesResponse.Length - 1] == 0x00)
                {
                    retVal = DeviceStateType.OperationEnabled;
                }
                else
                {
                    retVal = DeviceStateType.OperationDisabled;
                }
                return retVal;

            }
            catch (MiddlewareProviderException MPExc)
            {
                throw new CommProviderException("Communication error detected in GetDeviceState command.", MPExc);
            }

        }
    }
}
