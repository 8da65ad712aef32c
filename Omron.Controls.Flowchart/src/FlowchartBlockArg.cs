namespace Omron.Controls.Flowchart
{
    using System;
    using System.Xml.Serialization;
    using Omron.Common.DataModel;

    /// <summary>
    /// An argument of a <see cref="FlowchartBlock"/>. Saved with the block as its descriptor index
    /// and value; the descriptor itself is set again when the block gets its descriptor.
    /// </summary>
    public class FlowchartBlockArg : ICABlockArgument
    {
        private ICABlockArgumentDescriptor descriptor;

        /// <summary>
        /// Initializes a new instance for deserialization.
        /// </summary>
        public FlowchartBlockArg()
        {
        }

        /// <summary>
        /// Initializes a new instance described by the given descriptor, holding its default value.
        /// </summary>
        public FlowchartBlockArg(ICABlockArgumentDescriptor descriptor)
        {
            Descriptor = descriptor;
            if (descriptor != null)
            {
                CurrentValue = descriptor.DefaultValue;
            }
        }

        /// <summary>
        /// Gets or sets the descriptor. Setting one also sets <see cref="DescriptorIndex"/>;
        /// clearing it keeps the index so that the descriptor can be found again.
        /// </summary>
        [XmlIgnore]
        public ICABlockArgumentDescriptor Descriptor
        {
            get
            {
                return descriptor;
            }

            set
            {
                descriptor = value;
                if (value != null)
                {
                    DescriptorIndex = value.Index;
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the argument descriptor.
        /// </summary>
        public string DescriptorIndex { get; set; }

        /// <summary>
        /// Gets or sets the value of the argument.
        /// </summary>
        public double CurrentValue { get; set; }

        /// <summary>
        /// Gets or sets whether the value was typed in rather than chosen from the options.
        /// </summary>
        public bool IsCustomValue { get; set; }

        /// <summary>
        /// Returns a copy with the same descriptor and value.
        /// </summary>
        public object Clone()
        {
            FlowchartBlockArg copy = new FlowchartBlockArg();
            copy.descriptor = descriptor;
            copy.DescriptorIndex = DescriptorIndex;
            copy.CurrentValue = CurrentValue;
            copy.IsCustomValue = IsCustomValue;
            return copy;
        }
    }
}
