/*
 * Builds a variation record from database reader rows, converting each column to an integer
 * property; the parameterless constructor leaves every property at zero.
 */
using System;
using System.Data.Common;

namespace Omron.Drives.Db
{
  using System.Xml.Serialization;

  public class Variation
  {
    public Variation() { }

    public Variation(DbDataReader reader, Boolean isDeviceVariation)
    {
      // Loops over every remaining row, so with several rows the last one's values win; with no
      // rows all properties, GroupId included, stay zero.
      while (reader.Read())
      {
        this.Id = Convert.ToInt32(reader["VariationID"]);
        this.FirmwareNumber = Convert.ToInt32(reader["FirmwareNumber"]);
        this.PreviousId = Convert.ToInt32(reader["VariationPreviousID"]);
        this.ParameterGroupId = Convert.ToInt32(reader["ParameterGroupID"]);
        this.GraphGroupId = Convert.ToInt32(reader["GraphGroupID"]);
        this.StatusGroupId = Convert.ToInt32(reader["StatusGroupID"]);

        // Read only for device variations; otherwise set to -1.
        this.FunctionBlockGroupId = isDeviceVariation ? Convert.ToInt32(reader["FunctionBlockGroupId"]) : -1;

        this.GroupId = -1;
      }
    }

    public Int32 Id { get; set; }
    public Int32 GraphGroupId { get; set; }
    public Int32 PreviousId { get; set; }
    public Int32 StatusGroupId { get; set; }
    public Int32 GroupId { get; set; }
    public Int32 FirmwareNumber { get; set; }
    public Int32 ParameterGroupId { get; set; }
    public Int32 FunctionBlockGroupId { get; set; }
  }
}
