/*
 * Parses a gain-setting request from raw bytes and re-encodes it as a fixed-layout block. The
 * constructor reads a mode from the first byte and up to two 16-bit parameters after it. GetBytes
 * then writes the mode, a zero byte, those parameters and fixed filler values, which gives 14
 * bytes for each of the four named modes.
 */
using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Text;
 using Omron.Drives.Comm.Protocols;
 
 namespace Omron.Drives.Comm.Protocols
 {
     #region GainSettingCommandHelper
     public class GainSettingCommandHelper
     {
         public enum GainSettingMode
         {
             Initialize = 0,
             SetGain = 1,
             SetFBAndCS = 2,
             Lock = 4
        }
        
        private GainSettingMode mode;
        private List<ushort> parameters = new List<ushort>();

        /// <summary>
        /// Ten fixed bytes placed after the gain in SetGain mode. With the 2-byte header and the
        /// 2-byte gain they make the 14-byte block.
        /// </summary>
        private byte[] SetGainData = new byte[]
        {
             0, 0, 0x0A, 0x00,
             0, 0x32, 0x00, 
             0, 0x14, 0x00 
       };

        public GainSettingCommandHelper(byte[] data)
        {
            // Null or empty input is treated as a single zero byte, which selects Initialize with
            // no parameters. SetGain needs at least 3 bytes and the other two modes at least 5, or
            // BitConverter throws. A first byte that matches no mode stores no parameters.
            if (data == null || data.Length == 0) data = new byte[] { 0 };

            this.mode = (GainSettingMode)data[0];
            this.parameters = new List<ushort>();

            switch (this.mode)
            {
                case GainSettingMode.Initialize:
                    break;

                case GainSettingMode.SetGain:
                    this.parameters.Add(BitConverter.ToUInt16(data, 1));
                    break;

                case GainSettingMode.SetFBAndCS:
                case GainSettingMode.Lock:
                    this.parameters.Add(BitConverter.ToUInt16(data, 1));
                    this.parameters.Add(BitConverter.ToUInt16(data, 3));
                    break;
                default:
                    break;
            }
        }

        public byte[] GetBytes()
        {
            // Values use host byte order. On a little-endian host, data {1, 0x2C, 0x01} gives a
            // gain of 300 and output 01 00 2C 01 followed by SetGainData. An unknown mode yields
            // only the two header bytes.
            var bytes = new List<byte>();

            bytes.Add((byte)this.mode);
            bytes.Add(0x00);

            switch (this.mode)
            {
                case GainSettingMode.Initialize:
                    bytes.AddRange(new byte[12]);
                    break;

                case GainSettingMode.SetGain:
                    bytes.AddRange(BitConverter.GetBytes(this.parameters[0]));
                    bytes.AddRange(this.SetGainData);
                    break;

                case GainSettingMode.SetFBAndCS:
                    bytes.AddRange(BitConverter.GetBytes(this.parameters[0]));
                    bytes.AddRange(BitConverter.GetBytes((short)500));
                    bytes.AddRange(BitConverter.GetBytes(this.parameters[1]));
                    bytes.AddRange(new byte[6]);
                    break;

                case GainSettingMode.Lock:
                    bytes.AddRange(BitConverter.GetBytes(this.parameters[0]));
                    bytes.AddRange(BitConverter.GetBytes((short)50));
                    bytes.AddRange(BitConverter.GetBytes((short)1000));
                    bytes.AddRange(BitConverter.GetBytes(this.parameters[1]));
                    bytes.AddRange(new byte[4]);
                    break;
                default:
                    break;
            }
            
            return bytes.ToArray();
        }
    }

    #endregion
}
