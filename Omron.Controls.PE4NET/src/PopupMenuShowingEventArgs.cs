/*
 * Event data that carries the array of selected parameters for a popup menu that is about to show.
 * It is set once and exposed only through a getter.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        ICAParameter[] parameters;

        public PopupMenuShowingEventArgs(ICAParameter[] parameters)
        {
            this.parameters = parameters;
        }

        public ICAParameter[] SelectedParameter
        {
            get { return parameters; }
        }
    }
}
