using System.Xml.Serialization;

using XmlDiagram = Omron.Controls.DiagramEditor.XmlDiagram;

namespace Omron.Controls.Flowchart
{
    /// <summary>
    /// Flowchart implementation of XmlDiagram.
    /// </summary>
    public class FlowchartXmlDiagram : XmlDiagram
    {
        #region data

        /// <summary>
        /// Backing field for UnitNumber property.
        /// </summary>
        private int unitNumber;

        /// <summary>
        /// Backing field for IsSubroutine property.
        /// </summary>
        private bool subroutine;

        /// <summary>
        /// Backing field for DiagramFlow property.
        /// </summary>
        private FlowchartDirection diagramFlow;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the parent unit number of this diagram.
        /// </summary>
        public int UnitNumber
        {
            get
            {
                return unitNumber;
            }

            set
            {
                unitNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the flowchart is a subroutine.
        /// </summary>
        public bool IsSubroutine
        {
            get
            {
                return subroutine;
            }

            set
            {
                subroutine = value;
            }
        }

        /// <summary>
        /// Gets or sets the FlowchartDirection.
        /// </summary>
        public FlowchartDirection DiagramFlow
        {
            get
            {
                return diagramFlow;
            }

            set
            {
                // Unlike FlowchartGroup, nothing is propagated or laid out here; the value is only
                // stored.
                if (diagramFlow != value)
                {
                    diagramFlow = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the flowchart is empty.
        /// </summary>
        public bool IsEmpty
        {
            // Auto-property with no backing field; it defaults to false until set.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the unit number of the parent of this subroutine.
        /// </summary>
        public int ParentUnitNumber
        {
            // Defaults to 0 until set; it has no link to UnitNumber.
            get;
            set;
        }
        #endregion
    }
}
