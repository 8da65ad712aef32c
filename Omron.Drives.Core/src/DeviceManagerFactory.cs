namespace Omron.Drives.Core
{
  using Omron.Common.DataModel;
  
  /// <summary>
  /// Factory of device managers
  /// </summary>
  public class DeviceManagerFactory
  {
    /// <summary>
    /// Instance of the singleton class
    /// </summary>
    private static DeviceManagerFactory instance;

    /// <summary>
    /// Initializes static members of the DeviceManagerFactory class.
    /// </summary>
    static DeviceManagerFactory()
    {
      instance = new DeviceManagerFactory();
    }

    /// <summary>
    /// Prevents a default instance of the <see cref="DeviceManagerFactory" /> class from being created.
    /// </summary>
    private DeviceManagerFactory()
    {
    }

    /// <summary>
    /// Gets instance property of the DeviceManagerFactory class.
    /// </summary>
    public static DeviceManagerFactory Instance
    {
      get
      {
        return instance;
      }
    }

    /// <summary>
    /// Factory method, creates de device manager acording the drive/option board needs
    /// </summary>
    /// <param name="dev">The device</param>
    /// <returns>The device manager</returns>
    public ICADeviceManager Create(ICoreDevice dev)
    {
      // Every device gets the generic manager, whatever its type.
      return new GenericDeviceManager(dev);
    }
  }
}
