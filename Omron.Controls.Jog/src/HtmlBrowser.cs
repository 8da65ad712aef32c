/*
 * A user control that shows HTML in a docked WebBrowser, either a page supplied by the caller or a
 * help page built for an ICAParameter. LoadHtmlHelp passes the control's format provider to the
 * nested builder. The builder wraps the parameter's title and long description in a page, filling
 * in placeholders for the option list and the parameter name. The provider is fixed at
 * construction, and both load methods end by copying the browser's width to the control.
 */
namespace Omron.Controls.Jog {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Controls.PE4NET;

    public class HtmlBrowser : UserControl {
        private IContainer components = null;
        private WebBrowser webBrowser;
        private readonly ICAFormatProvider formatProvider;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new Size(332, 270);
            this.webBrowser.TabIndex = 0;
            // 
            // HtmlBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser);
            this.Name = "HtmlBrowser";
            this.Size = new Size(332, 270);
            this.ResumeLayout(false);

        }

        public HtmlBrowser() {
            this.InitializeComponent();
            this.formatProvider = new NormalFormatProvider(new PELogger());
        }

        /// <summary>
        /// Sets the provider that option formatting calls; the parameterless constructor uses the
        /// normal one, as the help popups do.
        /// </summary>
        public HtmlBrowser(ICAFormatProvider formatProvider) {
            this.InitializeComponent();
            this.formatProvider = formatProvider;
        }

        public void LoadHtmlHelp(ICAParameter item, bool fullFormat) {
            var h = new HTMLHelpBuilder(this.formatProvider);
            // A null item shows an empty page without building anything; fullFormat becomes the
            // builder's addIndex flag.
            string html = item == null ? string.Empty : h.Build(item, fullFormat);

            this.webBrowser.DocumentText = html;

            this.Width = this.webBrowser.Width;
        }

        /// <summary>
        /// Shows a page of HTML given by the caller.
        /// </summary>
        public void LoadHtmlContent(string html) {
            // A null argument is shown as an empty page.
            this.webBrowser.DocumentText = html ?? string.Empty;

            this.Width = this.webBrowser.Width;
        }

        internal class HTMLHelpBuilder {
            private readonly ICAFormatProvider provider;


            protected internal HTMLHelpBuilder(ICAFormatProvider provider) {
                this.provider = provider;
            }

            public string Build(ICAParameter p, bool addIndex) {
                if(p == null)
                    return string.Empty;

                // With addIndex true, Index 12 and ShortDescription "Speed", the title is "12 -
                // Speed"; with it false, just "Speed".
                string title = addIndex ? (p.Index + " - " + p.ShortDescription) : p.ShortDescription;

                // The script returns false from oncontextmenu, which suppresses the page's
                // right-click menu.
                string html = "<html><script language=\"JavaScript\">" +
                              "function context(){return false;}" +
                              "document.oncontextmenu=context" +
                              "</script><head><title>" + p.Index + " Parameter Help" +
                              "</title></head>";


                string body = GetHelpBody(p);
                // A null or empty body, including a null LongDescription, is shown as the fallback
                // message.
                if(String.IsNullOrEmpty(body))
                    body = "Documentation not available. Sorry.";


                html += "<body><p align=\"center\"><b><font size=\"5\">";
                html += title;
                html += "</font></b></p>";
                // The body is inserted unescaped, so markup in the long description renders as
                // HTML.
                html += "<p>" + body + "</p>";
                html += "</body></html>";

                return html;
            }

            private string GetHelpBody(ICAParameter p) {
                if(p == null)
                    return String.Empty;

                string formattedText = p.LongDescription;

                string stringToBeReplaced = "[SDC_ADD_OPTION_LIST]";
                //handle options
                if(formattedText != null && formattedText.Contains(stringToBeReplaced)) {
                    string options = string.Empty;
                    foreach(var opt in p.Options) {
                        // Each option is formatted by the provider and followed by a line break;
                        // with no options, the placeholder is removed.
                        options += provider.FormatOption(opt) + "<br>";
                    }
                    formattedText = formattedText.Replace(stringToBeReplaced, options);
                }

                stringToBeReplaced = "[PARAMETER_NAME]";
                //handle the parameter name
                if(formattedText != null && formattedText.Contains(stringToBeReplaced)) {
                    // For Index 12 and "Speed", the placeholder becomes "12: Speed".
                    formattedText = formattedText.Replace(stringToBeReplaced, (p.Index + ": " + p.ShortDescription));
                }

                return formattedText;
            }
        }
    }
}
