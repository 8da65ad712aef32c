/*
 * Turns a parameter's descriptions into a standalone HTML help page. Build wraps the body from
 * GetHelpBody in a page with a centred heading and a script that cancels the browser's context
 * menu. GetHelpBody starts from the long description and expands two placeholder tags, using the
 * format provider given at construction to format the option lines.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.AutoTune.Controls
{
    class HtmlHelpBuilder
    {
        private ICAFormatProvider provider;

        protected internal HtmlHelpBuilder(ICAFormatProvider provider)
        {
            this.provider = provider;
        }

        public string Build(ICAParameter p, bool addIndex)
        {
            if (p == null) return string.Empty;

            // With addIndex true, an index "P1" and short description "Gain" give "P1 - Gain";
            // with addIndex false the heading is just "Gain".
            string paramHeader = (addIndex) ? p.Index + " - " + p.ShortDescription : p.ShortDescription;

            string sTemp = "<html><script language=\"JavaScript\">";
            sTemp += "function context(){return false;}";
            sTemp += "document.oncontextmenu=context";
            sTemp += "</script>";
            sTemp += "<head><title>" + p.Index + " Parameter Help";
            sTemp += "</title></head>";

            // A null or empty long description yields the fallback sentence instead of an empty
            // paragraph.
            string sBody = GetHelpBody(p);
            if (string.IsNullOrEmpty(sBody))
                sBody = "Documentation not available. Sorry.";

            sTemp += "<body>";
            sTemp += "<p align=\"center\"><b><font size=\"5\">";
            sTemp += paramHeader;
            sTemp += "</font></b></p>";

            sTemp += "<p>" + sBody + "</p>";

            sTemp += "</body>";
            sTemp += "</html>";

            return sTemp;
        }

        private string GetHelpBody(ICAParameter p)
        {
            if (p == null) return string.Empty;

            string body = p.LongDescription;

            if (body != null)
            {
                string tag = "[SDC_ADD_OPTION_LIST]";
                if (body.Contains(tag))
                {
                    string optionList = string.Empty;
                    // Each option becomes one provider-formatted line ending in <br>. If the
                    // parameter has no options, the tag is replaced by nothing.
                    foreach (ICAOption option in p.Options)
                    {
                        optionList += provider.FormatOption(option) + "<br>";
                    }
                    body = body.Replace(tag, optionList);
                }
            }

            // Runs after the option-list expansion, so a name tag that appears inside formatted
            // option text is replaced as well.
            string paramNameTag = "[PARAMETER_NAME]";
            if (body != null && body.Contains(paramNameTag))
            {
                body = body.Replace(paramNameTag, p.Index + ": " + p.ShortDescription);
            }

            return body;
        }
    }
}
