/*
 * Exchanges byte messages with a servo drive by calling a native USB driver through P/Invoke, and
 * exposes this as IDirectManager. The constructor reads the slave and port numbers from an options
 * dictionary. Open asks the driver about the device on that port, checks that its axis address
 * matches the slave number, and then connects, keeping the native handle in driveHandle.
 * SendMessageAndReceive copies the payload to unmanaged memory, sends it through that handle and
 * wraps the reply in a new CommMessage, so Open must succeed before any send. Close or Dispose
 * releases the handle, and non-Ok status codes become DriveNotFoundException,
 * ConnectionErrorException or DirectException.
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
    /// <summary>
    /// Holds one native drive handle per instance; driveHandle is IntPtr.Zero before Open and after
    /// a successful Close, and Dispose relies on that to decide whether a disconnect is still owed.
    /// </summary>
    public class GDirectManager : IDirectManager, IDisposable
    {
        /// <summary>
        /// G5 response Buffer. Currently fixed to 192 according to documentation.
        /// </summary>
        private const int G5Buffer = 192;
        
        #region Fields

        /// <summary>
        /// Set by Dispose(bool) so that repeated Dispose calls do nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Compared with the axis address the driver reports in Open and with byte 1 of every
        /// reply.
        /// </summary>
        private byte slaveNumber;
        /// <summary>
        /// Passed to PTUDL_GetInfo wrapped in an IntPtr and to PTUDL_Connect as the amplifier
        /// number.
        /// </summary>
        private int portNumber;

        private IntPtr driveHandle;
        #endregion
        
        #region IDLL implementation

        /// <summary>
        /// Every native status code is cast to this; a code not listed still casts and prints as
        /// its number in error messages.
        /// </summary>
        public enum G5Result : uint
        {
            Ok = 0x00000000, // Success
            BadParam = 0xE0000001, // The parameter is wrong.
            InvalidAmpHdl = 0xE0000005, // Controller handle is invalid
            AxisNotFound = 0xE0000002, // Controller was not found
            AlreadyConnected = 0xE0000004, // Controller has already been connected
            InternalError = 0xE000FFFF // Internal software error
        }

        /// <summary>
        /// Fills amp with the handle that the send and disconnect calls use later.
        /// </summary>
        [DllImport("PTUsbDrvS7IF.dll")]
        public static extern uint PTUDL_Connect(int ampNo, out IntPtr amp);

        /// <summary>
        /// Sends sndSize bytes from unmanaged sndData and writes at most buffSize reply bytes into
        /// rcvData, with the count in rcvSize.
        /// </summary>
        [DllImport("PTUsbDrvS7IF.dll")]
        public static extern uint PTUDL_SndCmdAndRcvRspEx(IntPtr amp, IntPtr sndSize,
                                                          IntPtr sndData, Int32 buffSize,
                                                          [Out] byte[] rcvData, out int rcvSize);

        [DllImport("PTUsbDrvS7IF.dll")]
        public static extern uint PTUDL_Disconnect(IntPtr amp);

        [DllImport("PTUsbDrvS7IF.dll")]
        public static extern uint PTUDL_GetInfo(IntPtr usbAddr, [Out] byte[] axisAddr, [Out] byte[] ampKind,
                                                [Out] byte[] ampNo, [Out] byte[] motorKind, [Out] byte[] motorNumber);

        #endregion
        #region Constructor

        public GDirectManager(IDictionary<string, object> options)
        {
            // These casts unbox, so the values must be stored as exactly byte and int; a missing
            // key or another boxed type throws here.
            slaveNumber = (byte)options["SlaveNumber"];
            portNumber = (int)options["PortNumber"];
        }

        #endregion
        #region IDirectManager implementation

        public bool Open()
        {
            // Buffer sizes follow the trailing notes; only axisAddress is read afterwards.
            var axisAddress = new byte[1]; // for G5: Axis address[1]
            var ampKindInfo = new byte[12]; // kind of amplifier[12]
            var ampNoInfo = new byte[4]; // amplifier number[2]
            var motorKindInfo = new byte[12]; // kind of motor[12]
            var motorNo = new byte[4]; // motor number[2]

            var result = (G5Result)PTUDL_GetInfo(new IntPtr(this.portNumber), axisAddress, ampKindInfo,
                                                 ampNoInfo, motorKindInfo, motorNo);

            if (result != G5Result.Ok)
                throw new DriveNotFoundException(string.Format(CultureInfo.InvariantCulture,
                                                               "Error opening drive: {0}", result));

            // A device answered on the port but at an axis address other than the configured
            // slave, so it is treated as not found.
            if (axisAddress != null && axisAddress.Count() > 0 && axisAddress[0] != this.slaveNumber)
                throw new DriveNotFoundException(string.Format(CultureInfo.InvariantCulture,
                                                               "Error opening drive: {0}", result));

            result = (G5Result)PTUDL_Connect(this.portNumber, out this.driveHandle);
            // AxisNotFound is checked first so it surfaces as DriveNotFoundException; any other
            // non-Ok code becomes ConnectionErrorException.
            if (result == G5Result.AxisNotFound)
                throw new DriveNotFoundException(string.Format(CultureInfo.InvariantCulture,
                                                               "Error opening drive: {0}", result));

            if (result != G5Result.Ok)
                throw new ConnectionErrorException(string.Format(CultureInfo.InvariantCulture,
                                                                 "Error opening drive: {0}", result));

            return true;
        }
        public void Close()
        {
            var result = (G5Result)PTUDL_Disconnect(this.driveHandle);

            if (result != G5Result.Ok)
                throw new DirectException(string.Format(CultureInfo.InvariantCulture,
                                                        "Error closing G5DirectManager: {0}", result));
            // Cleared only after a successful disconnect; if the disconnect fails the handle stays
            // set, so a later Dispose calls Close again.
            this.driveHandle = IntPtr.Zero;
        }

        public CommMessage SendMessageAndReceive(CommMessage message)
        {
            var responseMessage = new CommMessage();
            byte[] bMessage;
            var rcvDataG5 = new byte[G5Buffer];
            var rcvSizeG5 = 0;

            // Parse message
            try
            {
                // GetMessage throwing InvalidOperationException, meaning the payload is not
                // byte[], is rethrown as ArgumentException.
                bMessage = message.GetMessage<byte[]>();
            }
            catch (InvalidOperationException e)
            {
                throw new ArgumentException("G5DirectManager can only send byte[] messages", "message", e);
            }

            // Unmanaged copy of the payload, freed in the finally block below whether or not the
            // native call succeeds.
            var sndData = this.GetIntPtr(bMessage);
            G5Result result;
            try
            {
                result = (G5Result)PTUDL_SndCmdAndRcvRspEx(this.driveHandle, new IntPtr(bMessage.Length),
                                                           sndData, G5Buffer, rcvDataG5,
                                                           out rcvSizeG5);
            }
            finally
            {
                Marshal.FreeHGlobal(sndData);
            }

            // Byte 1 of the reply is taken as the answering slave number; a reply from any other
            // slave counts as drive not found.
            if (result == G5Result.AxisNotFound || rcvDataG5[1] != this.slaveNumber)
                throw new DriveNotFoundException(string.Format(CultureInfo.CurrentCulture,
                                                               "Drive not found with slave number {0}",
                                                               this.slaveNumber));

            if (result != G5Result.Ok)
                throw new DirectException(string.Format(CultureInfo.CurrentCulture,
                                                        "Error communicating to drive with slave number {0}",
                                                        this.slaveNumber));
            // Returns only the first rcvSizeG5 bytes, so a 10-byte reply gives a 10-element array,
            // not the whole 192-byte buffer.
            responseMessage.SetMessage(rcvDataG5.Take(rcvSizeG5).ToArray());
            return responseMessage;
        }
        #endregion

        #region Disposable
        /// <summary>
        /// Only the explicit path (disposing true) disconnects, and only while a handle is still
        /// held.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing && this.driveHandle != IntPtr.Zero)
                {
                    this.Close();
                }
                this.disposed = true;
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Allocates a pointer to a managed byte array.
        /// </summary>
        /// <param name="managedArray">The array to use.</param>
        /// <returns>An IntPtr to the byte array allocated.</returns>
        private IntPtr GetIntPtr(byte[] managedArray)
        {
            // Marshal.SizeOf of a byte is 1, so size equals the array length, for example 6 bytes
            // for a 6-byte message.
            var size = Marshal.SizeOf(managedArray[0]) * managedArray.Length;
            var pnt = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(managedArray, 0, pnt, managedArray.Length);
            }
            catch (Exception e)
            {
                // Frees the block before rethrowing so that a failed copy does not leak it; the
                // caller owns the pointer only when it is returned.
                Marshal.FreeHGlobal(pnt);
                throw new DirectException(string.Format(CultureInfo.InvariantCulture,
                                                        "Error getting array pointer: {0}", e.Message));
            }
            return pnt;
        }
        
        #endregion
    }
}
