/*
 * Holds the header values ReadFile collects from the Drive, Model and Family elements; the fields
 * are public so they can be passed by ref to ReadElement and the patch helpers. The internal
 * constructor sets the starting values, and FamilyCode stays null until a Family element supplies
 * it.
 */
namespace Omron.Drives.Persistence
{
  public class FileInformation
  {
    public string FileVersion;
    public int Firmware;
    public int CaseNumber;
    public int CaseVersion;
    public int ConnId;
    public int Address;
    public string ConfigStr;
    public string GatewayConfigStr;
    public string ModelName;
    public string FamilyCode;

    internal FileInformation()
    {
      FileVersion  = "1.0";
      Firmware     = 0;
      CaseNumber   = 0;
      CaseVersion  = 0;
      ConnId       = 0;
      Address      = 0;
      ConfigStr    = string.Empty;
      GatewayConfigStr = string.Empty;
      ModelName    = string.Empty;
    }
  }
}
