using System;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET
{
    /// <summary>
    /// Class used to build the html page for the help panel
    /// </summary>
    internal class HTMLHelpBuilder
    {
        /// <summary>
        /// The disable right click Script.
        /// </summary>
        private const string DisableRightClickScript = "<script language=\"JavaScript\">function context(){ return false; } document.oncontextmenu=context</script>";
        
        /// <summary>
        /// The html provider.
        /// </summary>
        private Omron.Common.DataModel.ICAFormatProvider provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="HTMLHelpBuilder"/> class.
        /// </summary>
        /// <param name="provider">The helper's specific format provider.</param>
        protected internal HTMLHelpBuilder(Omron.Common.DataModel.ICAFormatProvider provider)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Builds the html help page for the given parameter.
        /// </summary>
        /// <param name="p">The current parameter.</param>
        /// <returns>The html help page.</returns>
        public string Build(CAParameter p)
        {
            // The index and short description go into the page without HTML encoding, so markup in
            // them is rendered.
            string title = p.Index + " - " + p.ShortDescription;

            // The disabling script is written inline here rather than from
            // DisableRightClickScript, and it comes before the head element, unlike in EmptyHtml.
            string page = "<html><script language=\"JavaScript\">function context(){ return false; } document.oncontextmenu=context</script>";
            page = page + "<head><title>" + p.Index + " Parameter Help";
            page = page + "</title></head>";

            string body = this.GetHelpBody(p);
            // Only a null long description gets the fallback text; an empty string gives an empty
            // paragraph.
            if (body == null)
                body = "Documentation not available. Sorry.";
            page = page + "<body><p align=\"center\"><b><font size=\"5\">";
            page = page + title;
            page = page + "</font></b></p>";
            page = page + "<p>" + body + "</p>";
            page = page + "</body></html>";

            return page;
        }

        /// <summary>
        /// Builds an empty/invisible html page.
        /// </summary>
        /// <returns> the invisible html page.</returns>
        public string EmptyHtml()
        {
            string page = "<html><head>";
            page = page + DisableRightClickScript;
            page = page + "</head></html>";

            return page;
        }

        /// <summary>
        ///  Get the helpBody from the HelpNodeCollection. 
        ///  Contains the Syntax for substitutions to the parameter displayed.
        /// </summary>
        /// <returns>The help text.</returns>
        private string GetHelpBody(CAParameter p)
        {
            string body = string.Empty;

            // get the helpBody from the HelpNodeCollection, contains the Syntax for subsitutions to the parameter displayed.
            body = p.LongDescription;

            if (body != null && (body.Contains("[SDC_ADD_OPTION_LIST]")))
            {
                string commaSeperated = string.Empty;
                // Options are listed in the order of ValueDescription.Values, each on its own
                // line, with the same text as FormatOption. An empty collection leaves the
                // placeholder replaced by nothing.
                foreach (CAOption option in p.ValueDescription.Values)
                {
                    commaSeperated = commaSeperated + provider.FormatOption(option) + "<br>";
                }
                body = body.Replace("[SDC_ADD_OPTION_LIST]", commaSeperated);
            }

            // The null check is needed again because a null description skips the first block and
            // stays null.
            if (body != null && (body.Contains("[PARAMETER_NAME]")))
            {
                // Every occurrence of the placeholder is replaced, in the form "index: short
                // description".
                body = body.Replace("[PARAMETER_NAME]", p.Index + ": " + p.ShortDescription);
            }

            return body;
        }
    }
}
