/*
 * Loads a device file by stepping through the XML one node at a time, filling a FileInformation
 * header from Drive, Model and Family attributes, collecting the device parameters named by
 * Parameter elements with their parsed values, and applying those values to the device once the
 * whole file has been read. Subclasses supply three hooks: ReadParameterCollection runs when
 * ParameterCollection starts, ReadAditionalData runs on every read step, and CanBeAssigned filters
 * which collected parameters get a value. Device must be set before Parameter elements are
 * reached, either by the caller or by ReadParameterCollection. Most loading problems are traced
 * and added to an issues list instead of stopping the read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

using Omron.Common.DataModel;

namespace Omron.Drives.Persistence
{
  public abstract class BaseDeviceReader : BaseReader
  {
    /// <summary>
    /// Device parameters matched by Parameter elements, in file order; SetParameters later reorders
    /// them with the connection's sort strategy before assigning values.
    /// </summary>
    private List<IParameter> parameters = new List<IParameter>();
    /// <summary>
    /// Parsed file values keyed by parameter index; if the same index appears twice in the file,
    /// the later value overwrites the earlier one.
    /// </summary>
    private Dictionary<string, double> parameterValues = new Dictionary<string, double>();
    private FileInformation fileInformation;
    private ICAZone creationZone;
    /// <summary>
    /// Current device instance associated.
    /// </summary>
    private ICADevice device;
    /// <summary>
    /// Rebuilt at the start of every ReadFile, with one " - " prefixed line per issue;
    /// TraceLoadingIssue depends on it existing.
    /// </summary>
    private StringBuilder issuesList;

    /// <summary>
    /// Device starts out null, so a subclass must either assign it before ReadFile or create it in
    /// ReadParameterCollection.
    /// </summary>
    protected BaseDeviceReader(XmlReader reader) : base(reader)
    {
      this.device = null;
    }

    protected ICAZone CreationZone
    {
      get { return this.creationZone; }
    }

    protected FileInformation FileInformation
    {
      get { return this.fileInformation; }
    }

    protected ICADevice Device
    {
      get { return this.device; }
      set { this.device = value; }
    }

    /// <summary>
    /// Each Read() step offers the current node to every header ReadElement call, then to the
    /// collection hook, the Parameter handler and the additional-data hook, so the order of
    /// elements in the file decides what is already known at each point.
    /// </summary>
    protected void ReadFile()
    {
      int zoneId = 0;
      string zoneCaption = null;
      this.issuesList = new StringBuilder();
      this.fileInformation = new FileInformation();
      while (Read())
      {
        ReadElement("Drive", "Version", ref this.fileInformation.FileVersion);
        ReadElement("Drive", "Firmware", ref this.fileInformation.Firmware);
        ReadElement("Drive", "CaseNum", ref this.fileInformation.CaseNumber);
        ReadElement("Drive", "CaseVer", ref this.fileInformation.CaseVersion);
        ReadElement("Drive", "ConnectionID", ref this.fileInformation.ConnId);
        ReadElement("Drive", "GatewayIP", ref this.fileInformation.GatewayConfigStr);
        ReadElement("Drive", "ConfigString", ref this.fileInformation.ConfigStr);
        ReadElement("Model", "Name", ref this.fileInformation.ModelName);
        ReadElement("Family", "Name", ref this.fileInformation.FamilyCode);
        ReadElement("Drive", "Address", ref this.fileInformation.Address);
        // zoneId and zoneCaption are locals that keep their values across passes, so once a
        // non-empty caption has been read the creation zone is built again on every later pass
        // from the same two values.
        ReadElement("Drive", "CreationZoneId", ref zoneId);
        ReadElement("Drive", "CreationZoneCaption", ref zoneCaption);
        if (!string.IsNullOrEmpty(zoneCaption))
        {
          this.creationZone = new Omron.Drives.Catalog.Zone(zoneId, zoneCaption);
        }

        try
        {
          // PerformConversions runs before the hook, so the address and model name the subclass
          // uses for device creation or compatibility checks are already patched.
          if (IsStartElement("ParameterCollection"))
          {
            // get the information for the drive
            Worked(2);
            this.PerformConversions();
            ReadParameterCollection();
            Worked(3);
          }
        }
        catch (WrongDeviceModelException wex)
        {
          // A wrong model aborts the whole read and reaches the caller, unlike the other catalog
          // errors below.
          throw wex;
        }
        catch (CAException cex)
        {
          // Any other CAException raised while handling the collection (for example, a device that
          // cannot be created) is logged, the task is ended, and ReadFile returns without calling
          // SetParameters, so no values are applied.
          this.TraceLoadingIssue(cex.Message);
          this.EndTask();
          return;
        }

        try
        {
          // Problems with a single Parameter element are logged, and reading continues with the
          // next node.
          this.ReadParameter();
        }
        catch (CAException cex)
        {
          this.TraceLoadingIssue(cex.Message);
        }

        // Called on every pass, not only on particular elements, so the hook must test the current
        // node itself.
        this.ReadAditionalData();
      }

      // Values reach the device only here, after the whole file has been consumed, which lets the
      // sort strategy see every collected parameter at once.
      SetParameters();
    }

    private void PerformConversions()
    {
      // The slave address is taken from the configuration string and overwrites the Address read
      // from the file; a failure is only logged, and the address read from the file is kept.
      bool retrieveSlaveAddressResult = PatchHelper.RetrieveSlaveAddress(this.FileInformation.ConfigStr, ref this.FileInformation.Address);
      if (!retrieveSlaveAddressResult)
      {
        TraceLoadingIssue("Cannot set the address of the slave unit: the XML file configString may be corrupted. The slave won't be able to go online. ");
      }

      // The model name read from the file is adjusted according to the family code before any
      // device lookup uses it.
      PatchHelper.MX2ModelNameBackwardsCompatibility(this.FileInformation.FamilyCode, ref this.FileInformation.ModelName);
    }

    private void ReadParameter()
    {
      // Each rejected case logs its reason and skips the element. A parameter is collected only if
      // the device exists, the index is non-empty, the index is not filtered by the compatibility
      // patch, the device knows the index, and the parameter has no NON_SERIALIZABLE role.
      if (IsStartElement("Parameter"))
      {
        if (this.device != null)
        {
          string paramIndex = GetAttribute("Index");
          if (!string.IsNullOrEmpty(paramIndex))
          {
            if (!PatchHelper.IgnoreParameterBackwardCompatibilityWith107b(paramIndex))
            {
              if (this.device.Parameters.ContainsKey(paramIndex))
              {
                // An index that exists but whose entry is not an IParameter is reported as
                // missing.
                IParameter p = this.device.Parameters[paramIndex] as IParameter;
                if (p != null)
                {
                  if (!p.Roles.Contains("NON_SERIALIZABLE"))
                  {
                    this.parameters.Add(p);
                    ParseParameterFileValue(paramIndex, p);
                  }
                }
                else
                {
                  TraceLoadingIssue(string.Concat("Cannot find parameter ", paramIndex,
                    " in ", fileInformation.ModelName, "-FW", fileInformation.Firmware, " ConnId:", fileInformation.ConnId));
                }
              }
              else
              {
                TraceLoadingIssue("Index " + paramIndex + " doesn't exists in the drive. Maybe the XML file is out of date.");
              }
            }
            else
            {
              TraceLoadingIssue(string.Format("The parameter {0} has been ignored during the load of the parameters due to compatibility issues with version 1.07b", paramIndex));
            }
          }
          else
          {
            TraceLoadingIssue("The index of the current parameter in the file is null or empty.");
          }
        }
        else
        {
          TraceLoadingIssue("The device has not been created yet. The order of the elements in the XML file can be wrong.");
        }
      }
    }

    private void SetParameters()
    {
      // The compatibility patch may change the collected value map before anything is assigned;
      // DeviceTransaction.Rollback applies the same patch to its snapshot.
      PatchHelper.ModifyParameterBackwardCompatibility(this.parameterValues);

      // The strategy chosen for the device's connection reorders the collected list in place, so
      // assignments follow that order instead of the file order.
      DeviceParametersSortStrategy.IStrategy strategy = DeviceParametersSortStrategy.Factory.Create(this.device.Connection, this.parameters);
      strategy.SortDeviceParameters();

      foreach (IParameter p in this.parameters)
      {
        string paramIndex = p.Index;
        // A parameter is written only if the subclass allows it and a value was parsed for it;
        // parse failures have already been logged.
        if (this.CanBeAssigned(p) && this.parameterValues.ContainsKey(paramIndex))
        {
          double val = this.parameterValues[paramIndex];
          // Unchanged values are skipped so that only real changes trigger a setter.
          if (this.device.Parameters[paramIndex].CurrentValue != val)
          {
            try
            {
              this.device.Parameters[paramIndex].CurrentValue = val;
            }
            catch (CAException cex)
            {
              // Setter failures go only to the trace, not to the issues list, and the loop goes on
              // with the next parameter.
              Trace.TraceWarning(string.Format("Cannot set parameter index {0}. Message:{1}", paramIndex, cex.Message));
            }
          }
        }

        // Cancellation is checked after each parameter, and values already assigned stay in place;
        // DeviceImporter rolls them back by catching this exception.
        if (this.ProgressMonitor != null && this.ProgressMonitor.Canceled)
        {
          throw new OperationCanceledException("User cancel");
        }
      }
    }

    /// <summary>
    /// Stores the Value attribute of the current Parameter element in parameterValues, or logs why
    /// it could not be stored.
    /// </summary>
    private void ParseParameterFileValue(string parameterIndex, IParameter parameter)
    {
      string val = GetAttribute("Value");
      if (!string.IsNullOrEmpty(val))
      {
        // Both ',' and '.' become the current culture's decimal separator, so the
        // culture-dependent double.TryParse below accepts either one. Example: with a ',' culture,
        // "12.5" becomes "12,5" and parses as 12.5.
        val = val.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        val = val.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

        double value = 0;
        bool parseResult = false;

        // Hex-unit parameters (the unit is spelled in several languages) and user-only parameters
        // are read as invariant hex, matching DeviceWriter.WriteParameter; for example "1F"
        // becomes 31.
        if (parameter.Unit == "Hex" || parameter.Unit == "16 進" ||
          parameter.Unit == "16진수" || parameter.Unit == "16進位" ||
          parameter.Unit == "16进制"
          || parameter.IsUserOnly)
        {
          long hexValue;
          if (long.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hexValue))
          {
            try
            {
              value = hexValue;
              parseResult = true;
            }
            catch (InvalidCastException)
            {
              this.TraceLoadingIssue(string.Format("The long value {0} of the parameter {1} cannot be casted to double.", hexValue, parameterIndex));
            }
          }
        }
        else
        {
          if (double.TryParse(val, out value))
          {
            parseResult = true;
          }
        }

        if (parseResult)
        {
          // Keyed by parameter.Index, which is the same index the parameter was looked up by in
          // ReadParameter.
          parameterValues[parameter.Index] = value;
        }
        else
        {
          this.TraceLoadingIssue(string.Format("The value of the parameter {0} cannot be parsed. The format of the parameter is incorrect. Parameter string: {1}", parameterIndex, val));
        }
      }
      else
      {
        this.TraceLoadingIssue(string.Format("The value of the parameter {0} is null or empty.", parameterIndex));
      }
    }

    /// <summary>
    /// Every issue goes both to the trace warnings and to issuesList, so it must only be called
    /// after ReadFile has created the list.
    /// </summary>
    private void TraceLoadingIssue(string description)
    {
      Trace.TraceWarning(description);
      this.issuesList.AppendLine(" - " + description);
    }

    #region Abstract methods

    /// <summary>
    /// Called when a ParameterCollection element starts, after PerformConversions; if the subclass
    /// has not set Device before ReadFile, this hook must set it.
    /// </summary>
    protected abstract void ReadParameterCollection();
    /// <summary>
    /// Called once per read step, whether or not a device exists yet.
    /// </summary>
    protected abstract void ReadAditionalData();
    /// <summary>
    /// Decides for each collected parameter whether SetParameters may write its file value.
    /// </summary>
    protected abstract bool CanBeAssigned(IParameter parameter);
    #endregion
  }
}
