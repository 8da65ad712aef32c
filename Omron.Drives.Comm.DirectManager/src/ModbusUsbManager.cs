/*
 * Talks to a drive over USB through the native HUsbd library; the factory uses it for USB and
 * ModbusUsb connections. Open stores the native handle in a field that Close and
 * SendMessageAndReceive then use, so Open must succeed first. Each exchange sends one byte array
 * and blocks for one reply of at most 64 bytes. Any non-zero native result becomes a
 * DirectException naming the slave number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Omron.Common.DataModel;
using Omron.Drives.Comm.MiddlewareProviderData;

namespace Omron.Drives.Comm.DirectManager
{
    public class ModbusUsbManager : IDirectManager, IDisposable
    {
        #region Interop
        #region Enum
        /// <summary>
        /// Maps the int results of Husbd_Send and Husbd_Receive. A code outside these values still
        /// casts, and prints as its number in the error text.
        /// </summary>
        private enum ModBusUsbCommResults
        {
            Ok = 0,
            Timeout = -1,
            DeviceRemoved = -2,
            HandleNotExists = -3,
            TransferSizeZero = -4
        }
        #endregion
        #endregion

        private const int InvalidHandleValue = -1;
        private const UInt32 TimeOut = 3000;
        private const int ReceivedSize = 64;
        
        private byte slaveNumber;
        private IntPtr driveHandle;
        
        #region DllImports
        [DllImport("HUsbd.dll")]
        public static extern IntPtr Husbd_Open_mask(uint flag, IntPtr vendorID, IntPtr productID, string slaveID, uint bufferSize);
        [DllImport("HUsbd.dll")]
        public static extern int Husbd_Send(IntPtr deviceHandle, byte[] buffer, uint bufferLen, out uint numberOfBytesWrite, UInt32 timeout);
        [DllImport("HUsbd.dll")]
        public static extern int Husbd_Receive(IntPtr deviceHandle, out byte buffer, UInt32 recieveSize, out uint numberOfBytesRead, UInt32 timeout);
        [DllImport("HUsbd.dll")]
        public static extern bool Husbd_ClearBuff(IntPtr deviceHandle);
        [DllImport("HUsbd.dll")]
        public static extern bool Husbd_Close(IntPtr deviceHandle);
        #endregion

        #region Methods
        public ModbusUsbManager(IDictionary<string, object> options)
        {
            // The value must be boxed as a byte, as the factory adds it. Another boxed type throws
            // InvalidCastException, and a missing key throws KeyNotFoundException.
            slaveNumber = (byte)options["SlaveNumber"];
        }

        public bool Open()
        {
            // Assigns the handle, then clears the buffer only if the handle is not -1, because &&
            // short-circuits. Either failure returns false.
            return (int)(driveHandle = Husbd_Open_mask(0, new IntPtr(0), new IntPtr(0), "0", 1024)) != InvalidHandleValue
                        && Husbd_ClearBuff(driveHandle);
        }

        public void Close()
        {
            // Uses the handle stored by Open. A false return from the native close becomes a
            // DirectException.
            if (!Husbd_Close(driveHandle))
            {
                throw new DirectException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Error closing ModbusUsb."));
            }
        }

        public CommMessage SendMessageAndReceive(CommMessage message)
        {
            var response = new CommMessage();
            byte[] byteMessage;
            var byteResponse = new byte[ReceivedSize];
            uint numberOfBytesWritten;
            uint numberOfBytesRead = 0;

            try
            {
                // A payload that is not a byte[] surfaces as InvalidOperationException and is
                // rethrown as ArgumentException naming the parameter.
                byteMessage = message.GetMessage<byte[]>();
            }
            catch (InvalidOperationException ex)
            {
                throw new ArgumentException("ModbusUsb can only send byte[] messages", "message", ex);
            }

            var result =
                (ModBusUsbCommResults)
                Husbd_Send(driveHandle, byteMessage.ToArray(), (uint)byteMessage.Length, out numberOfBytesWritten, TimeOut);

            if (result != ModBusUsbCommResults.Ok)
            {
                throw new DirectException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Error sending to drive with slave number {0}. Error: {1}",
                        this.slaveNumber,
                        result.ToString()));
            }

            result =
                (ModBusUsbCommResults)
                Husbd_Receive(driveHandle, out byteResponse[0], ReceivedSize, out numberOfBytesRead, 5000);

            if (result != ModBusUsbCommResults.Ok)
            {
                throw new DirectException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Error receiving from drive with slave number {0}. Error: {1}",
                        this.slaveNumber,
                        result.ToString()));
            }

            // Keeps only the bytes actually read. With 10 bytes read, the reply is
            // byteResponse[0..9], not the full 64-byte buffer.
            response.SetMessage(byteResponse.Take((int)numberOfBytesRead).ToArray());

            return response;
        }

        public void Dispose()
        {
        }

        #endregion
    }
}
