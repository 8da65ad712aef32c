namespace Omron.Drives.Core
{
  using System;
  using Omron.Common.DataModel;

  /// <summary>
  ///  Class use for get an specific parameterdatamanager.
  /// </summary>
  internal class ParameterDataManagerFactory
  {
    /// <summary>
    /// Instance of the singleton class
    /// </summary>
    private static ParameterDataManagerFactory instance;

    /// <summary>
    /// Initializes static members of the ParameterDataManagerFactory class.
    /// </summary>
    static ParameterDataManagerFactory()
    {
      // The single instance is created by the static constructor, before first use.
      instance = new ParameterDataManagerFactory();
    }

    /// <summary>
    /// Prevents a default instance of the <see cref="ParameterDataManagerFactory" /> class from being created.
    /// </summary>
    private ParameterDataManagerFactory()
    {
    }

    /// <summary>
    /// Gets instance property of the ParameterDataManagerFactory class
    /// </summary>
    public static ParameterDataManagerFactory Instance
    {
      get
      {
        return instance;
      }
    }

    /// <summary>
    /// Factory Method, choose an specific parameterdatamanager.
    /// </summary>
    /// <param name="dev">ICAdevice object.
    /// </param>
    /// <returns> parameterdatamanager to handle the specific device.</returns>
    public IParameterDataManager Create(ICADevice dev)
    {
      IParameterDataManager manager = null;

      // Servo and Pulse drives get the IO data manager; every other device type, including unknown
      // type ids, gets the default manager.
      switch ((EnDeviceType)((ICABaseDevice)dev).Connection.Firmware.Model.Family.Type.Id)
      {
        case EnDeviceType.Servo:
        case EnDeviceType.Pulse:
          manager = new ParameterIODataManager(dev);
          break;
        default:
          manager = new ParameterDataManagerDefault(dev);
          break;
      }

      return manager;
    }
  }
}
