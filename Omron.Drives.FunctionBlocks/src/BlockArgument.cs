using System;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// When built from a parameter, the value is stored in that parameter, so changes are visible
    /// to the device model.
    /// </summary>
    public class BlockArgument : ICABlockArgument, ICloneable
    {
        ICAParameter parameter;
        double currentValue;
        ICABlockArgumentDescriptor descriptor;

        public BlockArgument()
        {
        }

        public BlockArgument(ICAParameter parameter)
        {
            this.parameter = parameter;
            this.descriptor = new BlockArgumentDescriptor(parameter);
        }

        public ICABlockArgumentDescriptor Descriptor
        {
            get { return this.descriptor; }
            set { descriptor = value; }
        }

        public double CurrentValue
        {
            get
            {
                if (this.parameter != null) return this.parameter.CurrentValue;
                else return this.currentValue;
            }
            set
            {
                if (this.parameter != null) this.parameter.CurrentValue = value;
                else this.currentValue = value;
            }
        }

        public Boolean IsCustomValue { get; set; }

        /// <summary>
        /// The clone shares the same parameter instance and gets a new descriptor (without a
        /// parameter it shares the existing descriptor); IsCustomValue and a locally held value
        /// are not copied.
        /// </summary>
        public object Clone()
        {
            if (parameter == null) return new BlockArgument { Descriptor = descriptor };
            return new BlockArgument(parameter);
        }
    }
}
