/*
 * Writes a device as a Drive element in this order: header attributes, Type, Family, Model,
 * ParameterCollection, and then the output of each sub-writer unless the options exclude all of
 * them. Attribute names, the parameter filters and the hex encoding match what BaseDeviceReader
 * expects. Standalone controls whether the document start and end are written, so the element can
 * also be embedded in a larger document.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Omron.Common.DataModel;

namespace Omron.Drives.Persistence
{
  public class DeviceWriter : BaseWriter, ICAWriter
  {
    /// <summary>
    /// Written as the Version attribute; DeviceReader passes it on to the review reader when
    /// loading.
    /// </summary>
    private const string FileVersion = "3.1";
    private List<ICAWriter> writerList = new List<ICAWriter>();
    private bool standalone = true;

    public DeviceWriter(XmlWriter writer) : base(writer)
    {
      if (writer == null)
      {
        throw new CAException("Argument cannot be null", new ArgumentNullException("writer"));
      }

      this.writerList.Add(new ProgramWriter(this));
      this.writerList.Add(new ReviewWriter(this));
    }

    public ICollection<ICAWriter> Writers
    {
      get
      {
        return this.writerList;
      }
    }

    public bool Standalone
    {
      get { return this.standalone; }
      set { this.standalone = value; }
    }

    public void WriteDevice(ICADevice dev)
    {
      WriteDevice(dev, DeviceWriterOptions.None);
    }

    public void WriteDevice(ICADevice dev, DeviceWriterOptions options)
    {
      // A standalone writer owns the whole document; otherwise the caller must open and close it.
      if (this.standalone)
      {
        WriteStartDocument();
      }

      WriteStartElement("Drive");

      // Drive section
      WriteAttributeString("Version", DeviceWriter.FileVersion);
      WriteAttributeString("Address", dev.Connection.Address.ToString());
      WriteAttributeString("Firmware", dev.Connection.Firmware.Version.ToString());
      WriteAttributeString("CaseNum", dev.Connection.Firmware.CaseNumber.ToString());
      WriteAttributeString("CaseVer", dev.Connection.Firmware.CaseVersion.ToString());
      WriteAttributeString("ConnectionID", ((int)dev.Connection.Type).ToString());
      WriteAttributeString("GatewayIP", dev.Connection.GatewayConfigString);
      WriteAttributeString("ConfigString", dev.Connection.ConfigString);
      // The zone id and caption are stored so that DeviceReader can create the device again in the
      // same zone.
      WriteAttributeString("CreationZoneId", dev.Zone.Id.ToString());
      WriteAttributeString("CreationZoneCaption", dev.Zone.Caption);
      
      // type
      WriteType(dev.Connection.Firmware.Model.Family.Type);

      // family
      WriteFamily(dev.Connection.Firmware.Model.Family);

      // Model
      WriteModel(dev.Connection.Firmware, dev.Zone);

      // Parameter collection section
      WriteStartElement("ParameterCollection");

      // avoid the parameters that are not present in the "old" version of the drives
      foreach (string paramIndex in dev.Parameters.Keys)
      {
        // Uses the same two filters as ReadParameter, so every parameter written here is accepted
        // by the reader.
        if (!PatchHelper.IgnoreParameterBackwardCompatibilityWith107b(paramIndex))
        {
          ICAParameter p = dev.Parameters[paramIndex];
          if (!p.Roles.Contains("NON_SERIALIZABLE"))
          {
            WriteParameter(p);
          }
        }
      }
      WriteEndElement(); // end of Parameter collection section
      // The parameter section is flushed before the sub-writers append their own output.
      Flush();

      // Sub-writers are skipped only when every bit of ExcludeAllWriters is set in options.
      if ((options & DeviceWriterOptions.ExcludeAllWriters) != DeviceWriterOptions.ExcludeAllWriters)
      {
        foreach (ICAWriter writer in this.writerList)
        {
          WriteRaw(Environment.NewLine);
          writer.WriteDevice(dev);
        }
      }

      WriteEndElement(); // end of Drive section

      if (this.standalone)
      {
        WriteEndDocument();
      }
    }


    #region Write template methods

    protected void WriteType(ICADeviceType type)
    {
      WriteStartElement("Type");
      WriteAttributeString("ID", type.Id.ToString());
      WriteAttributeString("Name", type.Caption);
      WriteEndElement();
    }

    protected void WriteParameter(ICAParameter par)
    {
      WriteStartElement("Parameter");
      WriteAttributeString("Index", par.Index);

      if (par.Unit == "Hex" || par.Unit == "16 進" ||
      par.Unit == "16진수" || par.Unit == "16進位" ||
      par.Unit == "16进制" || par.IsUserOnly)
      {
        // The cast truncates any fraction and the value is written as uppercase invariant hex; for
        // example, 255.0 becomes "FF", and the reader parses that back as 255.
        int tmp = (int)par.CurrentValue;
        WriteAttributeString("Value", tmp.ToString("X", CultureInfo.InvariantCulture));
      }
      else
      {
        // Invariant culture always writes '.' as the decimal separator; the reader converts it to
        // the current culture before parsing.
        WriteAttributeString("Value", par.CurrentValue.ToString(CultureInfo.InvariantCulture));
      }
      WriteEndElement();
    }

    protected void WriteFamily(ICADeviceFamily fam)
    {
      WriteStartElement("Family");
      WriteAttributeString("Name", fam.Code);
      WriteEndElement();
    }

    protected void WriteModel(ICADeviceFirmware deviceFirmware, ICAZone deviceZone)
    {
      WriteStartElement("Model");
      string modelName = deviceFirmware.Model.Name;

      // The model name may be rewritten based on family code, firmware version and zone before it
      // is saved; the reader applies its own adjustment on load.
      PatchHelper.MX2ModelNameForwardsCompatibility(
        deviceFirmware.Model.Family.Code, 
        deviceFirmware.Version, 
        ref modelName, 
        deviceZone
      );

      WriteAttributeString("Name", modelName);
      WriteEndElement();
    }
    #endregion
  }
}
