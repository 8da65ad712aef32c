namespace Omron.Drives.Comm.DirectManager
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using LibUsbDotNet;
    using LibUsbDotNet.Main;

    using Omron.Common.DataModel;
    using Omron.Drives.Comm.MiddlewareProviderData;

    /// <summary>
    /// A DM used for bypassing pass-through enable mechanism used in USB connection type
    /// </summary>
    public class UsbManager : IDirectManager, IDisposable
    {
        /// <summary>
        /// Number of retry for sending message.
        /// </summary>
        private const int NumberOfRetry = 3;
        
        /// <summary>
        /// Send/receive timeout.
        /// </summary>
        private const int Timeout = 1000;

        /// <summary>
        /// Object that will be responsible for reading from USB HID.
        /// </summary>
        private UsbEndpointReader reader;

        /// <summary>
        /// Object that will be responsible for writting to USB HID.
        /// </summary>
        private UsbEndpointWriter writer;

        /// <summary>
        /// The USB device object.
        /// </summary>
        private IUsbDevice usbdevice;

        /// <summary>
        /// The error code for the last LibUsb operation.
        /// </summary>
        private ErrorCode errorcode;

        /// <summary>
        /// The drive axis number/address
        /// </summary>
        private byte slaveNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsbManager"/> class.
        /// </summary>
        /// <param name="options">
        /// The options.
        /// </param>
        public UsbManager(IDictionary<string, object> options)
        {
            // Throws if the key is absent, and throws on unboxing if the value is not a boxed
            // byte.
            this.slaveNumber = (byte)options["SlaveNumber"];
        }

        /// <summary>
        /// Gets or sets the slave/axis number of the G5.
        /// </summary>
        private byte SlaveNumber { get; set; }

        /// <summary>
        /// Dispose the instance.
        /// </summary>
        public void Dispose()
        { }

        /// <summary>
        /// Closes USB Device, allowing communication by other applications.
        /// </summary>
        public void Close()
        {
            try
            {
                // Only an open device has an interface to release. The reference is cleared and
                // the library shut down even when nothing was open.
                if (this.usbdevice != null && this.usbdevice.IsOpen)
                {
                    if (!ReferenceEquals(this.usbdevice, null))
                    {
                        this.usbdevice.ReleaseInterface(0);
                    }

                    this.usbdevice.Close();
                }

                this.usbdevice = null;
                // This shuts down the library for the whole process, not just this device.
                UsbDevice.Exit();
            }
            catch (Exception ex)
            {
                // Any failure while releasing, closing or exiting comes out wrapped as a
                // DirectException.
                throw new DirectException("Error closing USB Device", ex);
            }
        }

        /// <summary>
        /// Search for USB HID that matches filter inside registered USB devices.
        /// </summary>
        /// <returns>
        /// Returns true if found a device on USB that matches the filter, otherwise false.
        /// </returns>
        public bool Open()
        {
            var isFound = false;
            // Copies the axis number into the property that the error messages and the reply check
            // use.
            this.SlaveNumber = this.slaveNumber;

            // Scan for HIDs and add them to a list.
            try
            {
                List<LibUsbDotNet.LibUsb.LibUsbRegistry> allDevices = LibUsbDotNet.LibUsb.LibUsbRegistry.DeviceList;

                foreach (var device in allDevices)
                {
                    // Matching is by device name only, so a later matching device replaces the
                    // earlier one, and only the last one found is kept.
                    if (device.FullName.ToUpper(CultureInfo.InvariantCulture).Contains("OMRON"))
                    {
                        // A matching device that is not open throws rather than being skipped. The
                        // catch below turns this into a DirectException, so Open never returns
                        // false for this case.
                        if (device.Device.IsOpen)
                        {
                            this.usbdevice = device.Device as IUsbDevice;

                            // Initialize endpoint reader and writer
                            this.InitializeUsbDevice();

                            isFound = true;
                        }
                        else
                        {
                            throw new ConnectionErrorException(
                                string.Format(CultureInfo.InvariantCulture, "Drive with axis number {0} is not connected.", this.SlaveNumber));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the scan, from the device setup, and the not-connected error all
                // come out wrapped the same way.
                throw new DirectException("Error initializing USB Device", ex);
            }

            return isFound;
        }

        /// <summary>
        /// The send message through UsbManager.
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        /// <returns>The translated response in CommMessage.</returns>
        public CommMessage SendMessageAndReceive(CommMessage message)
        {
            CommMessage response = new CommMessage();
            byte[] byteMessage;

            try
            {
                byteMessage = message.GetMessage<byte[]>();
            }
            catch (InvalidOperationException ex)
            {
                throw new ArgumentException("UsbManager can only send byte[] messages", "message", ex);
            }

            if (!this.SendMessage(byteMessage))
            {
                throw new DirectException(
                    string.Format(CultureInfo.CurrentCulture, "Cannot send message to device axis number {0}.", this.SlaveNumber));
            }

            // ReceiveMessage also throws when the reply comes from another axis. A false return
            // here only means zero bytes were read.
            if (!this.ReceiveMessage(ref response))
            {
                throw new DirectException(
                    string.Format(CultureInfo.CurrentCulture, "Cannot receive message from device axis number {0}.", this.SlaveNumber));
            }

            return response;
        }

        /// <summary>
        /// Check the slave number of the response.
        /// </summary>
        /// <param name="response">
        /// Message response.
        /// </param>
        /// <returns>
        /// True if the response has a matching slave number.
        /// False if the response mismatches the slave number
        /// </returns>
        private bool CheckSlaveNumber(CommMessage response)
        {
            var result = false;

            // Byte 1 of the reply carries the axis address. A reply shorter than two bytes throws
            // an index exception.
            if (response.GetMessage<byte[]>()[1] == this.SlaveNumber)
            {
                result = true;
            }

            return result;
        }
        
        /// <summary>
        /// Initialize the USB device.
        /// <example>
        /// Configure 1, to see this use usbdeveiw.exe from microsoft: http://www.microsoft.com/en-us/download/details.aspx?id=38931
        /// </example>
        /// </summary>
        private void InitializeUsbDevice()
        {
            // The device must take configuration 1 and claim interface 0 before its endpoints can
            // be opened.
            this.usbdevice.SetConfiguration(1);
            this.usbdevice.ClaimInterface(0);

            // Configure endpoint
            this.reader = this.usbdevice.OpenEndpointReader((ReadEndpointID)(int)this.usbdevice.Configs[0].InterfaceInfoList[0].EndpointInfoList[1].Descriptor.EndpointID);
            this.writer = this.usbdevice.OpenEndpointWriter((WriteEndpointID)(int)this.usbdevice.Configs[0].InterfaceInfoList[0].EndpointInfoList[0].Descriptor.EndpointID);
        }

        /// <summary>
        /// The receive message through UsbManager.
        /// </summary>
        /// <param name="response">The message received.</param>
        /// <returns>True if the transaction is successful.</returns>
        private bool ReceiveMessage(ref CommMessage response)
        {
            var result = false;

            // Buffer to store the received stream.
            var byteResponse = new byte[4096];
            try
            {
                // Read the received bytes
                int ioResult;
                // Blocks for up to the timeout. The buffer size of 4096 sets the upper limit for
                // one reply.
                this.errorcode = this.reader.Read(byteResponse, Timeout, out ioResult);

                if (this.errorcode == ErrorCode.Success && ioResult != 0)
                {
                    result = true;
                    response.SetMessage(byteResponse.Take(ioResult).ToArray());
                }

                // Any non-success code throws, even if some bytes were read.
                if (this.errorcode != ErrorCode.Success)
                {
                    throw new DirectException(string.Format(
                        CultureInfo.InvariantCulture, "Error receiving message from device with axis number: {0}. Error: {1}.", this.SlaveNumber, this.errorcode.ToString()));
                }

                // Check whether drive with slave number is connected
                if (!this.CheckSlaveNumber(response))
                {
                    throw new DriveNotFoundException(
                        string.Format(
                        CultureInfo.InvariantCulture, 
                        "Drive with slave number {0} not found.", 
                        this.slaveNumber));
                }
            }
            catch
            {
                throw;
            }

            return result;
        }
        
        /// <summary>
        /// Send a message thru UsbManager.
        /// </summary>
        /// <param name="byteMessage">- Message to be sent.</param>
        /// <returns>Validation if message has been successfully sent or not.</returns>
        private bool SendMessage(byte[] byteMessage)
        {
            var result = false;

            try
            {
                // Send out the write Byte
                for (int i = 0; i < NumberOfRetry; i++)
                {
                    int ioResult;
                    // Retries only when the write succeeds but sends fewer bytes than the message
                    // holds. A write error throws on the first attempt. If all three attempts are
                    // short, the method returns false.
                    this.errorcode = this.writer.Write(byteMessage, Timeout, out ioResult);

                    if (this.errorcode == ErrorCode.Success && ioResult == byteMessage.Length)
                    {
                        result = true;
                        break;
                    }

                    if (this.errorcode != ErrorCode.Success)
                    {
                        throw new DirectException(string.Format(
                            CultureInfo.InvariantCulture, "Error sending message to device with axis number: {0}. Error: {1}.", this.SlaveNumber, this.errorcode.ToString()));
                    }
                }
            }
            catch
            {
                throw;
            }

            return result;
        }
    }
}
