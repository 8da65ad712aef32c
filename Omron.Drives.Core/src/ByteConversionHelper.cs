namespace Omron.Drives.Core
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Class use for ByteConverter and GetTypeSize.
  /// </summary>
  internal static class ByteConversionHelper
  {
    /// <summary>
    /// ByteConverter
    /// </summary>
    /// <param name="byteArray">array of bytes</param>
    /// <param name="parameterType">(Omron.Common.DataModel.ICAParameter)</param>
    /// <returns>ushort,uint, integer and long values</returns>
    internal static long ByteConverter(byte[] byteArray, Type parameterType)
    {
      // Types not listed here return 0. Reading starts at byte 0, using the machine's byte order.
      if (parameterType == typeof(Int16))
      {
        return BitConverter.ToInt16(byteArray, 0);
      }
      else if (parameterType == typeof(UInt16))
      {
        return BitConverter.ToUInt16(byteArray, 0);
      }
      else if (parameterType == typeof(Int32))
      {
        return BitConverter.ToInt32(byteArray, 0);
      }
      else if (parameterType == typeof(UInt32))
      {
        return BitConverter.ToUInt32(byteArray, 0);
      }
      else if (parameterType == typeof(Int64))
      {
        return BitConverter.ToInt64(byteArray, 0);
      }
      else if (parameterType == typeof(UInt64))
      {
        // A UInt64 above long.MaxValue wraps around to a negative number.
        return (long)BitConverter.ToUInt64(byteArray, 0);
      }

      return 0;
    }

    /// <summary>
    /// Get Type Size
    /// </summary>
    /// <param name="type">Type</param>
    /// <returns> Type Size </returns>
    internal static int GetTypeSize(Type type)
    {
      return Marshal.SizeOf(type);
    }
  }
}
