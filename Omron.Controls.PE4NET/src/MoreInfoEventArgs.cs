/*
 * Event data for a more-info request: a configuration string, an integer document type and the
 * parameter it concerns. All three are set once in the constructor and can only be read
 * afterwards.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET
{
    public class MoreInfoEventArgs : EventArgs
    {
        private string moreInfoStr;
        private int docType;
        private ICAParameter parameter;

        /// <summary>
        /// The name argument becomes MoreInfoConfigString and type becomes Type.
        /// </summary>
        public MoreInfoEventArgs(string name, int type, ICAParameter par)
        {
            moreInfoStr = name;
            parameter = par;
            docType = type;
        }

        /// <summary>
        /// Document Type
        /// </summary>
        public int Type
        {
            get { return docType; }
        }

        public string MoreInfoConfigString
        {
            get { return moreInfoStr;}
        }

        public ICAParameter Parameter
        {
            get { return parameter; }
        }
    }
}
