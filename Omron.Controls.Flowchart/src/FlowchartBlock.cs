/*
 * Holds one flowchart block: its descriptor, its block numbers, its label and a dictionary of
 * arguments keyed by argument descriptor index, and it reads and writes them as XML. When the
 * block is loaded from XML only the descriptor's index string is kept. Assigning Descriptor later
 * rebuilds the arguments to match the new descriptor while keeping the values of surviving
 * indices. Each instance, including clones, takes a new Id from a static counter.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;
using System.Xml;

namespace Omron.Controls.Flowchart
{
    public class FlowchartBlock : ICAAtomicBlock, IXmlSerializable
    {

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the reader to be on the block's wrapper element, which ReadStartElement
        /// consumes. Child elements go to ReadXmlElement in any order, and the loop stops at the
        /// wrapper's end tag.
        /// </summary>
        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            reader.ReadStartElement();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        this.ReadXmlElement(reader);
                        break;
                    default:
                        // Text, whitespace and other non-element nodes are stepped over so the
                        // loop keeps advancing.
                        reader.Read();
                        break;
                }
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Responsible for reading the specified element.
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXmlElement(System.Xml.XmlReader reader)
        {
            // Every case consumes its whole element, and unknown names are consumed through Skip;
            // the calling loop relies on this to reach the end tag.
            switch (reader.Name)
            {
                case "BlockNumber":
                    this.blockNumber = reader.ReadElementContentAsInt();
                    break;
                case "FixedBlockNumber":
                    this.fixedBlockNumber = reader.ReadElementContentAsInt();
                    break;
                case "Descriptor":
                    // Only the index string is kept here. The descriptor object stays null until
                    // Descriptor is assigned, and until then DescriptorIndex returns this string.
                    this.descriptorIndex = reader.ReadElementContentAsString();
                    break;
                case "Label":
                    this.Label = reader.ReadElementContentAsString();
                    break;
                case "FlowchartBlockArg":
                    {
                        // the block types for each argument stored in the descriptor will need to be set
                        // in the owner element along with the XSD validation values etc.
                        XmlSerializer serializer = new XmlSerializer(typeof(FlowchartBlockArg));
                        FlowchartBlockArg arg = serializer.Deserialize(reader) as FlowchartBlockArg;
                        if (arg != null)
                        {
                            // Arguments are keyed by their own DescriptorIndex, so a repeated
                            // index replaces the earlier argument.
                            this.arguments[arg.DescriptorIndex] = arg;
                        }
                    }
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }

        /// <summary>
        /// Writes only the child elements and leaves the enclosing element to the caller, which
        /// matches ReadXml consuming a wrapper. Numbers use the invariant culture so
        /// ReadElementContentAsInt can read them back in any locale.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("BlockNumber");
            writer.WriteString(this.blockNumber.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            writer.WriteStartElement("FixedBlockNumber");
            writer.WriteString(this.fixedBlockNumber.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            string index = this.DescriptorIndex;
            // The Descriptor element is omitted when DescriptorIndex is null, and reading such a
            // block then leaves the stored index null.
            if (index != null)
            {
                writer.WriteStartElement("Descriptor");
                writer.WriteString(index);
                writer.WriteEndElement();
            }
            writer.WriteStartElement("Label");
            writer.WriteString(this.Label);
            writer.WriteEndElement();

            // Null entries are skipped. Each argument is written with an XmlSerializer for
            // FlowchartBlockArg, the type ReadXmlElement deserializes.
            foreach (ICABlockArgument argument in this.arguments.Values)
            {
                if (argument == null)
                {
                    continue;
                }
                XmlSerializer argumentSerializer = new XmlSerializer(typeof(FlowchartBlockArg));
                argumentSerializer.Serialize(writer, argument);
            }
        }

        #endregion


        #region Fields
        /// <summary>
        /// This counter is shared by all instances. Each construction takes its current value and
        /// then increments it, so Ids run 0, 1, 2 in creation order.
        /// </summary>
        private static int uniqueIdGenerator = 0;
        ICABlockDescriptor descriptor;
        string descriptorIndex;
        int blockNumber = -1;
        int fixedBlockNumber = -1;
        /// <summary>
        /// Field initializers run for every constructor, including the copy constructor, so a clone
        /// never shares its source's Id.
        /// </summary>
        int id = uniqueIdGenerator++;

        Dictionary<string, FlowchartBlockArg> arguments = new Dictionary<string, FlowchartBlockArg>();        
        #endregion

        public FlowchartBlock()
        {
            
        }

        public FlowchartBlock(ICABlockDescriptor descriptor)
        {
            this.Descriptor = descriptor;       
        }

        /// <summary>
        /// Copies the descriptor and the stored index, and deep-copies the arguments through Clone.
        /// It does not copy the block numbers, label, ProgramInternalLine or Id, so the copy starts
        /// at -1 for both numbers and gets a new Id.
        /// </summary>
        public FlowchartBlock(FlowchartBlock other)
        {
            this.descriptor = other.descriptor;
            this.descriptorIndex = other.descriptorIndex;
            this.blockNumber = -1; // do not init from other
            foreach (FlowchartBlockArg arg in other.Arguments)
            {
                FlowchartBlockArg otherArg = arg.Clone() as FlowchartBlockArg;
                if (otherArg != null)
                {
                    this.arguments[otherArg.DescriptorIndex] = otherArg;
                }
            }
        }

        /// <summary>
        /// Gets or sets the descriptor.
        /// </summary>        
        /// <remarks>
        /// The values of any matching argument definitions are preserved
        /// and transferred to the new set of argument definitions supplied
        /// by descriptor. Any argument not supported by descriptor is removed
        /// from the collection of arguments. 
        /// </remarks>
        public ICABlockDescriptor Descriptor
        {
            get
            {
                return this.descriptor;
            }
            set
            {
                // Reassigning the same descriptor reference does nothing, so argument values and
                // their descriptors are left as they are.
                if (this.descriptor != value)
                {
                    this.descriptor = value;
                    if (this.descriptor != null)
                    {                        
                        // The new set follows the descriptor's argument list. An existing argument
                        // with a matching index keeps its object and value, an index new to the
                        // descriptor gets a fresh argument, and arguments the descriptor lacks are
                        // dropped. For example, with A = 3.5 and B = 1 and a descriptor listing A
                        // and C, the result is A = 3.5 plus a new C, and B is gone.
                        Dictionary<string, FlowchartBlockArg> newArguments = new Dictionary<string, FlowchartBlockArg>();
                        foreach (ICABlockArgumentDescriptor argDescriptor in this.descriptor.Arguments)
                        {
                            string index = argDescriptor.Index;
                            if (this.arguments.ContainsKey(index))
                            {
                                FlowchartBlockArg arg = this.arguments[index];
                                // The value is saved before the argument's descriptor is replaced
                                // and written back afterwards, so the argument keeps the value it
                                // held before the swap.
                                double val = arg.CurrentValue;
                                arg.Descriptor = argDescriptor;
                                arg.CurrentValue = val;
                                newArguments[index] = arg; 
                            }
                            else
                            {
                                FlowchartBlockArg arg = new FlowchartBlockArg(argDescriptor);
                                newArguments[index] = arg;
                            }                            
                        }
                        this.arguments = newArguments;
                    }
                    else
                    {
                        // Clearing the descriptor keeps every argument but sets each argument's
                        // descriptor to null.
                        foreach(FlowchartBlockArg blockArg in this.arguments.Values)
                        {
                            blockArg.Descriptor = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the descriptor index associated with this block.
        /// </summary>
        /// <remarks>
        /// This property is used when loading  projects containing
        /// block definitions that are not yet instantiated. This 
        /// involves the storage of index information in this instance. Once
        /// the target block definitions are available the index information
        /// can be resolved.
        /// </remarks>
        public string DescriptorIndex
        {
            get
            {
                if (this.descriptor != null)
                {
                    return this.descriptor.Index;
                }
                return descriptorIndex;
            }
        }

        public int BlockNumber
        {
            get
            {
                return this.blockNumber;
            }
            set
            {
                this.blockNumber = value;
            }
        }

        public int FixedBlockNumber
        {
            get
            {
                return this.fixedBlockNumber;
            }
            set
            {
                this.fixedBlockNumber = value;
            }
        }

        public int ProgramInternalLine { get; set; }

        /// <summary>
        /// Reads through the descriptor, so it needs one assigned; a block loaded from XML has none
        /// until Descriptor is set.
        /// </summary>
        public string Name { get { return this.descriptor.Name; } }   
        public int Id { get { return this.id; } }

        #region ICAAtomicBlock Members

        /// <summary>
        /// A collection of @e ICAArguments.ICABlockArgument associated with this element.
        /// </summary>
        /// <date>08/20/2008</date>
        public ICollection<ICABlockArgument> Arguments
        {
            get
            {
                // A new list is built on each call, so adding to it or removing from it does not
                // change the block. The argument objects in the list are still the block's own.
                List<ICABlockArgument> args = new List<ICABlockArgument>();
                foreach (FlowchartBlockArg arg in this.arguments.Values)
                {
                    args.Add(arg);
                }
                return args;
            }
        }

        public ICABlockArgument Argument(string argDescriptorIndex)
        {
            // Uses the dictionary indexer, so an index the block has no argument for throws
            // KeyNotFoundException.
            return this.arguments[argDescriptorIndex];
        }

        #endregion
        #region ICompilationUnit Members

        public string Label { get; set; }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Goes through the copy constructor, so the clone gets a new Id and block numbers of
            // -1.
            return new FlowchartBlock(this);
        }

        #endregion

    }
}
