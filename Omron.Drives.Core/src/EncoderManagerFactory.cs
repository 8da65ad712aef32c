namespace Omron.Drives.Core
{
  using System;
  using Omron.Common.DataModel;
  using Omron.Drives.Catalog;

  /// <summary>
  /// Encoder Manager Factory
  /// </summary>
  public class EncoderManagerFactory
  {
    /// <summary>
    /// Instance of the singleton class
    /// </summary>
    private static EncoderManagerFactory instance;

    /// <summary>
    /// Initializes static members of the EncoderManagerFactory class.
    /// </summary>
    static EncoderManagerFactory()
    {
      instance = new EncoderManagerFactory();
    }

    /// <summary>
    /// Gets instance property of the EncoderManagerFactory class
    /// </summary>
    public static EncoderManagerFactory Instance
    {
      get
      {
        return instance;
      }
    }

    /// <summary>
    /// EncoderManagerFactory
    /// </summary>
    /// <param name="device"> Device </param>
    /// <returns>new instance of <see cref="EncoderManager"/></returns>
    public ICAEncoderManager Create(Device device)
    {
      if (device == null)
      {
        throw new System.ArgumentNullException("device", "device cannot be null.");
      }

      ICAEncoderManager manager = null;

      //// Create EncoderManager in case of EtherCAT Profile of 5xP Family
      if (device.Connection.Firmware.Model.Family.Code == "R88D-KN"
      || device.Connection.Firmware.Model.Family.Code == "R88D-KN-L"
      || device.Connection.Firmware.Model.Family.Code == "R88D-KN-SK")
      {
        if (device.Connection.Type == ProtocolType.EtherCat
        || device.Connection.Type == ProtocolType.EtherCat2)
        {
          manager = new EncoderManager(device, "ENCODER_PARAMS", "CLEAR_ENCODER", "CLEAR_BATTERY");
        }
      }

      return manager;
    }
  }
}
