/*
 * Builds a new device from a saved file. ReadDevice checks that a factory and a catalog are set,
 * remembers the catalog's current zone, and runs ReadFile. During ReadFile, the
 * ParameterCollection hook switches to the file's creation zone and creates the device from a
 * catalog connection. Afterwards ReadDevice restores the zone, turns serialize mode off, and
 * copies the connection settings from the file header onto the device. Once the device exists, the
 * program and review sub-readers run on every read step. Cancellation returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Omron.Common.DataModel;
using Omron.Drives.Catalog;

namespace Omron.Drives.Persistence
{
  public class DeviceReader : BaseDeviceReader
  {
    private ICADeviceFactory factory;
    private ICACatalogManager catalogManager;
    /// <summary>
    /// Starts with a program reader and a review reader; the list is exposed, so callers can change
    /// which sub-readers run in ReadAditionalData.
    /// </summary>
    private List<ICAReader> readers = new List<ICAReader>();

    public DeviceReader(XmlReader reader) : base(reader)
    {
      if (reader == null)
      {
        throw new CAException("Argument cannot be null", new ArgumentNullException("reader"));
      }

      this.readers.Add(new ProgramReader(this));
      readers.Add(new ReviewReader(this));
    }

    public List<ICAReader> Readers
    {
      get
      {
        return this.readers;
      }
    }

    public ICADeviceFactory DeviceFactory
    {
      get { return this.factory; }
      set { this.factory = value; }
    }

    public ICACatalogManager CatalogManager
    {
      get { return this.catalogManager; }
      set { this.catalogManager = value; }
    }

    public ICADevice ReadDevice()
    {
      if (this.DeviceFactory == null)
      {
        throw new InvalidOperationException("DeviceFactory cannot be null");
      }
      if (this.CatalogManager == null)
      {
        throw new InvalidOperationException("CatalogManager cannot be null");
      }

      // Cleared so that ReadParameterCollection, not an earlier call, supplies the device that is
      // returned.
      this.Device = null;

      // save the current zone before reading the file
      ICAZone currentZone = this.DeviceFactory.CatalogManager.CurrentZone;

      // The task is sized at 10 units; ReadFile reports its own progress steps against it.
      BeginTask("Reading Device", 10);
      try
      {
        ReadFile();
      }
      catch (OperationCanceledException)
      {
        // it is ok, user cancel 
        if (this.CreationZone != null)
        {
          this.DeviceFactory.CurrentZone = currentZone;
          this.DeviceFactory.CatalogManager.CurrentZone = currentZone;
        }
        EndTask();
        IParameterManager cancelledParamMgr = this.Device != null ? this.Device.ParameterManager as IParameterManager : null;
        if (cancelledParamMgr != null)
        {
          cancelledParamMgr.SerializeMode = false;
        }
        return null;
      }

      // restore current zone
      if (this.CreationZone != null)
      {
        this.DeviceFactory.CurrentZone = currentZone;
        this.DeviceFactory.CatalogManager.CurrentZone = currentZone;
      }
      EndTask();

      IParameterManager paramMgr = this.Device.ParameterManager as IParameterManager;
      if (paramMgr != null)
      {
        paramMgr.SerializeMode = false;
      }

      // these parameters has to be set by the file set, and not the device factory used
      this.Device.Connection.Address = this.FileInformation.Address;
      if (!string.IsNullOrEmpty(this.FileInformation.GatewayConfigStr))
      {
        this.Device.Connection.GatewayConfigString = this.FileInformation.GatewayConfigStr;
      }
      this.Device.Connection.ConfigString = this.FileInformation.ConfigStr;

      return this.Device;
    }

    protected override void ReadParameterCollection()
    {
      // Creates the device from header values that ReadFile and PerformConversions filled in
      // before this hook runs.
      Device = CreateDevice(this.FileInformation.ModelName, this.FileInformation.Firmware, this.FileInformation.ConnId, this.FileInformation.ConfigStr, this.FileInformation.Address);

      IParameterManager paramMgr = this.Device.ParameterManager as IParameterManager;
      if (paramMgr != null)
      {
        // Serialize mode stays on while the file is loaded and is switched off by ReadDevice after
        // the read ends or is cancelled.
        paramMgr.SerializeMode = true;
      }
    }


    protected override void ReadAditionalData()
    {
      if (this.Device != null)
      {
        ReviewReader rReader;

        // Sub-readers run on every read step once the device exists; the review reader is given
        // the file's version before it reads.
        foreach (ICAReader reader in this.readers)
        {
          rReader = reader as ReviewReader;
          if (rReader != null)
          {
            rReader.CurrentFileVersion = this.FileInformation.FileVersion;
          }
          reader.ReadDevice(this.Device);
        }
      }

    }

    /// <summary>
    /// When a new device is built from a file, every collected parameter receives its file value.
    /// </summary>
    protected override bool CanBeAssigned(IParameter parameter)
    {
      return true;
    }

    private ICADeviceConnection FindConnection(string modelName, int firmware, int connId)
    {
      ICADeviceConnection connection = null;
      if (CatalogManager != null)
      {
        // Lookup by identifier comes first, with FindConnection as a fallback; connId is the
        // integer protocol type that DeviceWriter writes as ConnectionID.
        connection = CatalogManager.FindConnectionByIdentifier(modelName, firmware, (ProtocolType)connId) ??
            CatalogManager.FindConnection(modelName, firmware, (ProtocolType)connId);
      }
      return connection;
    }

    private ICADevice  CreateDevice(string modelName, int firmware, int connId, string configStr, int address)
    {
      ICADevice device = null;

      // Devices are always created in the creation zone... it is different from the current zone...
      // the current zone is the active zone in the catalog for the units already created
      // Creation zone can be a lost zone....
      if (this.CreationZone != null)
      {
        // Both the factory and the catalog are switched to the file's zone; ReadDevice switches
        // them back after the read.
        this.DeviceFactory.CurrentZone = this.CreationZone;
        this.DeviceFactory.CatalogManager.CurrentZone = this.CreationZone;
      }

      // search the connection
      ICADeviceConnection connection = FindConnection(modelName, firmware, connId);
      if (connection == null)
      {
        string msgErr = string.Format("Cannot find model {0}-FW{1} ConnId:{2} in Catalog Manager.", modelName, firmware, connId);
        LogError(msgErr);
        // ReadFile catches this CAException, logs it, and stops reading the file.
        throw new CAException(msgErr);
      }

      connection.ConfigString = configStr;
      ((DeviceConnection)connection).Address = address;

      // creates the device
      device = this.DeviceFactory.Create(connection);
      if (device == null)
      {
        string msgErr = string.Format("Cannot create device {0}-FW{1} ConnId:{2}.", modelName, firmware, connId);
        LogError(msgErr);
        throw new CAException(msgErr);
      }

      return device;
    }
  }
}
