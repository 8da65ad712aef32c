namespace Omron.Drives.Core
{
  using System;
  using System.Resources;
  using System.Text;
  using System.Text.RegularExpressions;
  using Omron.Common.DataModel;
  using Omron.Common.Resources;
  using Omron.Drives.Catalog;
  using Microsoft.Win32;

  
  /// <summary>
  /// Represents build structure and facility to help html
  /// </summary>
  public class HtmlHelpBuilder
  {
    /// <summary>
    /// HTML special tag format
    /// [SDC_IMAGE:Image.jpg]
    /// [SDC_LINK:FileName.pdf]
    /// </summary>
    private const string RegexPattern = @"\[SDC_IMAGE:+([a-zA-Z0-9_\-.]+\]+)";
    private const string RegexPatternLink = @"\[SDC_LINK:+([a-zA-Z0-9_\-.]+\]+)";

    public HtmlHelpBuilder(IParameterDataManager manager, ICALanguage lang)
    {
      this.Parameter = manager;
      this.Language = lang;
    }

    /// <summary>
    /// Language used to build the html body
    /// </summary>
    public ICALanguage Language { get; set; }

    /// <summary>
    /// Current Parameter object
    /// </summary>
    public IParameterDataManager Parameter { get; set; }

    /// <summary>
    /// Main action 
    /// </summary>
    /// <param name="body">html body passed as reference to build</param>
    public void BuildHtml(ref string body)
    {
      // The order is fixed: notes, affected parameters, then image and link tags are expanded, and
      // special tags are replaced last.
      body = body + "<br/>";
      this.BuildHtmlNotes(ref body);
      this.BuildHtmlAffectedParameters(ref body);
      this.BuildHtmlImages(ref body);
      this.BuildHtmlLinks(ref body);

      this.BuildHtmlSpecialTags(ref body);
    }

    /// <summary>
    /// Add notes if needed
    /// </summary>
    /// <param name="body">The body.</param>
    private void BuildHtmlNotes(ref string body)
    {
      // Inverter parameters with a precision above zero get a unit warning note.
      if ((this.Parameter.Device.Connection.Firmware.Model.Family.Type.Id == (int)EnDeviceType.Inverter ) && (this.Parameter.Precision > 0))
      {
        body = body + string.Format("<br/>{0}", Omron.Common.Resources.Resources.Core_ParameterHelpUnitWarning);
      }

      if (this.Parameter.Roles.Contains("MOTORTYPENOTE"))
      {
        body = body + string.Format("<br/>{0}", Omron.Common.Resources.Resources.Core_ParameterHelpMotorTypeNote);
      }
    }

    /// <summary>
    /// Add affected parameter
    /// </summary>
    /// <param name="body">The body.</param>
    private void BuildHtmlAffectedParameters(ref string body)
    {
      if (this.Parameter.AffectedParameters != null && this.Parameter.AffectedParameters.Count > 0)
      {
        StringBuilder str = new StringBuilder(body);
        str.Append("<br/>" + Omron.Common.Resources.Resources.Core_ParameterHelpValidationRuleWarningPre + " ");
        foreach (string aff in this.Parameter.AffectedParameters)
        {
          str.Append(aff + ", ");
        }

        // Only the last comma is removed, so the trailing space stays before the closing text.
        str.Remove(str.ToString().LastIndexOf(","), 1);
        str.Append(Omron.Common.Resources.Resources.Core_ParameterHelpValidationRuleWarningPost);

        body = str.ToString();
      }
    }

    /// <summary>
    /// Replace special tag such as option list in file
    /// </summary>
    /// <param name="body">The body.</param>
    private void BuildHtmlSpecialTags(ref string body)
    {
      if (body.IndexOf("[SDC_ADD_OPTION_LIST]") >= 0)
      {
        string optionlist = this.BuildOptionList();
        body = body.Replace("[SDC_ADD_OPTION_LIST]", optionlist);
      }

      if (body.IndexOf("[PARAMETER_NAME]") >= 0)
      {
        body = body.Replace("[PARAMETER_NAME]", this.Parameter.Index);
      }
    }

    /// <summary>
    /// Builds HTML links for the link tags.
    /// </summary>
    /// <param name="body">html body</param>
    private void BuildHtmlLinks(ref string body)
    {
      Regex regex = new Regex(RegexPatternLink, RegexOptions.IgnoreCase | RegexOptions.Compiled
      | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

      // Link targets are resolved under the working directory at the moment of the call, in
      // Files/<language>/.
      string dir = Environment.CurrentDirectory;
      string lang = this.Language.Lang + @"/";

      MatchCollection mc = regex.Matches(body);
      foreach (Match tag in mc)
      {
        // The file name is taken from the tag text by removing the prefix and every ']' character.
        string filename = tag.Value.Replace("[SDC_LINK:", string.Empty).Replace("]", string.Empty).Trim();
        string htmlLink = "<a href=\"" + @"file:///" + dir + "/Files/" + lang + filename + "\">" + filename + "</a>";
        body = body.Replace(tag.Value, htmlLink);
      }
    }

    /// <summary>
    /// Builds the HTML image.
    /// </summary>
    /// <param name="body">The body.</param>
    private void BuildHtmlImages(ref string body)
    {
      Regex regex = new Regex(RegexPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled
       | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);

      string dir = Environment.CurrentDirectory;
      // Images come from DBPath\DriveDB\<database version> when the HKLM SOFTWARE\Omron\DDP2 key
      // exists; otherwise the working directory is used.
      RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE");
      if (key != null)
      {
        key = key.OpenSubKey("Omron");
        if (key != null)
        {
          key = key.OpenSubKey("DDP2");
          if (key != null)
          {
            dir = key.GetValue("DBPath").ToString();
            dir += "\\DriveDB\\";
            dir += CatalogManager.DatabaseVersion;
          }
        }
      }


      string lang = this.Language.Lang + @"/";
      MatchCollection mc = regex.Matches(body);
      foreach (Match tag in mc)
      {
        string imgname = tag.Value.Replace("[SDC_IMAGE:", string.Empty).Replace("]", string.Empty).Trim();
        string htmlImage = "<img border=\"0\" src=\"" + @"file:///" + dir + "/Images/" + lang + imgname + "\">";
        body = body.Replace(tag.Value, htmlImage);
      }
    }

    /// <summary>
    /// Builds the option list.
    /// </summary>
    /// <returns>option list in string format</returns>
    private string BuildOptionList()
    {
      string str = string.Empty;
      if (this.Parameter.Options.Count > 0)
      {
        StringBuilder bld = new StringBuilder();

        foreach (Option optobj in this.Parameter.Options)
        {
          // Hex units (also "16 進") are formatted as hex and all other units as decimal, both padded to
          // Precision digits; for example value 10 with precision 4 gives "000A" or "0010".
          string value = (this.Parameter.Unit == "Hex" || this.Parameter.Unit == "16 進") ? optobj.Value.ToString(("X" + this.Parameter.Precision)) : optobj.Value.ToString(("D" + this.Parameter.Precision));

          bld.Append(value);
          bld.Append(": ");
          bld.Append(optobj.Caption);
          bld.Append("<br/>");
        }

        str = bld.ToString();
      }

      return str;
    }
  }
}
