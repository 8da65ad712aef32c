namespace Omron.Drives.Comm.TJ1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Omron.Common.DataModel;
    using Omron.Drives.Comm.Protocols;

    /// <summary>
    /// The TJ1 MX2 Comm Provider.
    /// </summary>
    public class TJ1MX2CXServerCommProvider : TJ1CXServerCommProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TJ1MX2CXServerCommProvider"/> class. 
        /// Constructor
        /// </summary>
        /// <param name="conn">
        /// The device connection info.
        /// </param>
        public TJ1MX2CXServerCommProvider(ICADeviceConnection conn)
            : base(conn)
        {
        }

        /// <summary>
        /// This method is responsible for read the value of the parameter
        /// </summary>
        /// <param name="address">Address of the parameter to read</param>
        /// <param name="count">Number of bytes to read</param>
        /// <returns>The value of the parameter in byte format</returns>
        public override byte[] ReadParameter(long address, int count)
        {
            byte[] response = base.ReadParameter(address, count);
            // The base read result is reordered for the MX2, which returns values in swapped byte
            // order.
            return this.GetMLIIMX2Value(count, response);
        }

        /// <summary>
        /// It is TJ1 And TJ1 MX2
        /// Monitor values are 4 bytes in ASCII
        /// </summary>
        /// <param name="tmpMonitorResult">Monitor values to convert in long format.</param>
        /// <param name="numberOfValues">Number of values in array.</param>
        /// <returns>Long array with the monitor values.</returns>
        protected override long[] GetMonitorValues(byte[] tmpMonitorResult, int numberOfValues)
        {
            var result = new List<long>();

            for (var i = 0; i < numberOfValues * 4; i += 4)
            {
                long idVal;
                byte[] tmpId = new byte[4];

                /*
                 * MX2 has little endian
                 */

                // Here we need to retrieve the value   
                tmpId[0] = tmpMonitorResult[i + 1];
                tmpId[1] = tmpMonitorResult[i];
                tmpId[2] = tmpMonitorResult[i + 3];
                tmpId[3] = tmpMonitorResult[i + 2];

                idVal = Convert.ToInt64(BitConverter.ToInt32(tmpId, 0));
                result.Add(idVal);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Gets the write command for TJ1-MLII drives.
        /// </summary>
        /// <param name="byteValue">
        /// The byte value to write.
        /// </param>
        /// <param name="address">
        /// The address to write.
        /// </param>
        /// <param name="commandSize">
        /// The commmand size.
        /// </param>
        /// <returns>
        /// A IBaseCommand.
        /// </returns>
        protected override IBaseCommand GetWriteCommand(byte[] byteValue, long address, int commandSize)
        {
            byte[] temBuffer = new byte[byteValue.Length];

            // Bytes are swapped in pairs, and for an odd length the last byte is copied unswapped,
            // as GetMLIIMX2Value leaves it when reading.
            for (int i = 0; i < byteValue.Length; i += 2)
            {
                if (byteValue.Length > i + 1)
                {
                    temBuffer[i] = byteValue[i + 1];
                    temBuffer[i + 1] = byteValue[i];
                }
                else
                {
                    temBuffer[i] = byteValue[i];
                }
            }

            // After the pair swap the whole buffer is reversed, for example 01 02 03 04 becomes 02
            // 01 04 03 and then 03 04 01 02.
            temBuffer = temBuffer.Reverse().ToArray();

            return base.GetWriteCommand(temBuffer, address, commandSize);
        }

        /// <summary>
        /// GetMLIIMX2Value
        /// </summary>
        /// <param name="count"> The parameter size</param>
        /// <param name="response"> The original response </param>
        /// <returns> The conveted response </returns>
        private byte[] GetMLIIMX2Value(int count, byte[] response)
        {
            List<byte> tmpResponse = new List<byte>();

            // MLII on TJ1 MX2 returns the value in swapped bytap format
           // TJ1-MX2 ---> 70 17 -- Terminal -> 1770 
            // TJ1-FX100 ---> 1770 -- Terminal -> 1770         
            
            for (int resp = 0; resp < count; resp++)
            {
                tmpResponse.Add(response[resp]);
            }

            // The bytes are reversed first and then swapped in pairs, for example 70 17 becomes 17
            // 70 and then 70 17 again for two bytes, while four bytes 01 02 03 04 become 03 04 01
            // 02.
            tmpResponse.Reverse();
            response = tmpResponse.ToArray();

            for (int parameterBytes = 0; parameterBytes < count; parameterBytes += 2)
            {
                if (count > parameterBytes + 1)
                {
                    // now swap two bytes
                    byte b = response[parameterBytes];
                    response[parameterBytes] = response[parameterBytes + 1];
                    response[parameterBytes + 1] = b;
                }
            }

            return response;
        }
    }
}
