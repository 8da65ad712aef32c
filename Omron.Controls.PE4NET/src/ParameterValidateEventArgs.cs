/*
 * Event data for validating one parameter. The parameter is fixed at construction, while IsValid
 * starts true and handlers may set it false to mark the parameter invalid.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET
{
    public class ParameterValidateEventArgs : EventArgs
    {
        private ICAParameter parameter;
        private Boolean valid = true;

        public ParameterValidateEventArgs(ICAParameter param)
        {
            parameter = param;
            valid = true;
        }

        public ICAParameter Parameter
        {
            get { return parameter; }
        }

        public Boolean IsValid
        {
            get { return valid; }
            set { valid = value; }
        }
    }
}
