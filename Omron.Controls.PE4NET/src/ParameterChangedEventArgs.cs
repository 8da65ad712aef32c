/*
 * Event data that carries one parameter, given to the constructor and exposed only through a
 * getter.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET
{
    public class ParameterChangedEventArgs : EventArgs
    {
        private ICAParameter parameter;

        public ParameterChangedEventArgs(ICAParameter par)
        {
            parameter = par;
        }

        public ICAParameter Parameter
        {
            get { return parameter; }
        }
    }
}
