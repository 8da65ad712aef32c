namespace Omron.Drives.Core
{
  using System;
  using Omron.Common.DataModel;

  /// <summary>
  /// Own Eters address manager class
  /// </summary>
  [Serializable]
  internal class EthercatAddressManager : GenericAddressManager
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EthercatAddressManager" /> class.
    /// </summary>
    /// <param name="deviceAddress">address string</param>
    /// <param name="hexAddress">converted device address to uint address hex value</param>
    /// <param name="mask">mask string</param>
    public EthercatAddressManager(string deviceAddress, string hexAddress, string mask)
    : base(deviceAddress, hexAddress, mask)
    {
      // The byte mask is always FF for this address manager, whatever mask was passed in.
      this.MaskBYTE = "FF";
    }

    /// <summary>
    /// Converts the device address to a compatible string address to be used in CommProvider
    /// </summary>
    /// <returns>return the address as string "InAdrress.subAddress"</returns>
    protected override string GetHexAddress()
    {
      string address = "00000000";
      // A hex address of at least 6 characters maps to "IIII.SS", for example "607A00" gives
      // "607A.00"; a shorter address gives "00000000".
      if (this.HexAddress.Length >= 6)
      {
        address = this.HexAddress.Substring(0, 4) + "." + this.HexAddress.Substring(4, 2);
      }

      return address;
    }
  }
}
