using System;
using System.Xml;

using Omron.Common.DataModel;

namespace Omron.Drives.Persistence
{
  /// <summary>
  /// Imports parameter values into an existing device, keeping a snapshot so the old values can be
  /// restored on cancellation or error.
  /// </summary>
  public class DeviceImporter : BaseDeviceReader
  {
    private DeviceTransaction transaction;

    public DeviceImporter(XmlReader reader) : base(reader)
    {
     
    }

    /// <summary>
    /// During the execution of this method the number of parameters thrown in the uploading are shown. Also trought 
    /// the execution of the method, it can be canceled thanks to the BeginTask and EndTask methods. 
    /// </summary>
    /// <exception cref="ArgumentNullException">When the parameter device is null.</exception>
    /// <param name="device">Current device instance tool to import the parameters.</param>
    public void ImportDevice(ICADevice device)
    {
      if (device == null)
      {
        throw new ArgumentNullException("device parameter cannot be null");
      }

      this.Device = device;
      IParameterManager pm = Device.ParameterManager as IParameterManager;
      // The snapshot is taken by BeginTransaction after SerializeMode has been set and before any
      // value is read from the file.
      this.transaction = new DeviceTransaction(device);
      try
      {
        if (pm != null)
        {
          // Turns off the parameter init in order to speed up the importation
          pm.SerializeMode = true;
        }

        BeginTask("Reading Device", 6);

        transaction.BeginTransaction();

        Worked(1);

        //This initialization of the strategy pre-processes all parameters to improve import performance.
        if (pm != null &&
            pm.ParameterStrategy != null)
        {
          pm.ParameterStrategy.PreProcessImport(Device.Parameters.Values);
        }

        this.ReadFile();

        transaction.Commit();
      }
      catch (OperationCanceledException)
      {
        // it is ok, user cancel 
        transaction.Rollback();
      }
      catch (Exception ex)
      {
        // if there are omething bad, return the device to the past state
        transaction.Rollback();
        // "throw ex" resets the exception's stack trace.
        throw ex;
      }
      finally
      {
        // Also after a cancel or an error, once the rollback has put the values back.
        if (pm != null)
        {
          pm.SerializeMode = false;
        }
        EndTask();
      }
    }

    /// <summary>
    /// This runs at ParameterCollection, before any parameter is accepted, so a file from another
    /// family aborts the import before anything is written.
    /// </summary>
    protected override void ReadParameterCollection()
    {
      CheckDeviceCompatibility();
    }

    protected override void ReadAditionalData()
    {
    }

    /// <summary>
    /// Access code 0 - normal and code 2 - maintenance parameters are imported if those access code is in the
    /// import list, nevertheless, access code 1 - protected parameters are never imported. 
    /// </summary>
    protected override bool CanBeAssigned(IParameter parameter)
    {
      // User parameters are imported unless they have the DONOTIMPORT role. UserMaintenance
      // parameters are imported only when they have the IMPORT role. Protected and any other types
      // are never imported.
      bool result = false;
      switch (parameter.Type)
      {
        case ParameterType.User:
          result = !parameter.Roles.Contains("DONOTIMPORT");
          break;
        case ParameterType.UserMaintenance:
          result = parameter.Roles.Contains("IMPORT");
          break;
        case ParameterType.Protected:
        default:
          break;
      }
      return result;
    }

    private void CheckDeviceCompatibility()
    {
      if (this.FileInformation.FamilyCode != this.Device.Connection.Firmware.Model.Family.Code)
      {
        string msg = string.Format("Incompatible device ({0} family), parameters cannot be imported", this.FileInformation.FamilyCode);
        throw new WrongDeviceModelException(msg) { Family = this.FileInformation.FamilyCode };
      }
    }
  }
}
