using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor;
using Omron.Controls.DiagramEditor.InterfaceImplementations;

namespace Omron.Controls.Flowchart.Elements
{    
    /// <summary>
    /// An element to mark the end of a @e WhileWendInfiniteLoopElement.
    /// </summary>
    /// <date>18/08/2008</date>
    public class WendElement : JumpElement
    {        
        /// <summary>
        /// Initializes a new instance of the WendElement class.
        /// </summary>
        /// <date>18/08/2008</date>
        public WendElement()
            : base()
        {
            // The loop end uses its branch contact as an ordinary contact rather than as a jump.
            FlowchartContact contact = this.BranchContact;
            if (contact != null)
            {
                contact.ContactType = ContactType.NormalContact;
            }
        }

        /// <summary>
        /// Initializes a new instance of the WendElement class.
        /// </summary>
        /// <date>18/08/2008</date>
        public WendElement(WendElement other)
            : base(other)
        {         
        }

        /// <summary>
        /// Initializes a new instance of the WendElement class.
        /// </summary>
        /// <date>20/08/2008</date>
        public WendElement(JumpElement other)
            : base(other)
        {
        }

        /// <summary>
        /// The @e String that is associated with this element.
        /// </summary>
        /// <date>22/08/2008</date>
        public override string Label
        {
            get
            {
                // A loop end never has a label; anything assigned to it is thrown away.
                return String.Empty;
            }
            set
            {}
        }

        /// <summary>
        /// Gets a value indicating whether or not this @e IDiagramElement can assiciate
        /// a label with itself.
        /// </summary>
        /// <value>
        /// <b>True</b> if this element can associate a label with itself;
        /// otherwise <b>false</b>.
        /// </value>
        /// <date>22/08/2008</date>
        public override bool AllowLabels
        {
            get { return false; }
        }

        /// <summary>
        /// Left empty on purpose, so that connecting an output does not run the base jump element's
        /// handling.
        /// </summary>
        protected override void OutContactConnected(object source, ContactConnectedEventArgs args)
        {}
    }
}
