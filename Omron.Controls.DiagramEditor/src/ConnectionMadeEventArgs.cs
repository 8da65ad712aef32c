using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Defines the arguments used when a connection is made between two elements .
    /// </summary>
    public class ConnectionMadeEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fromElement">Source Element.</param>
        /// <param name="toElement">Destination Element.</param>
        /// <param name="connector">Instance of Connector.</param>
        public ConnectionMadeEventArgs(IDiagramElement fromElement, IDiagramElement toElement, IDiagramConnector connector)
        { this.fromElement = fromElement; this.toElement = toElement; this.connector = connector; }

        /// <summary>
        /// Every field is settable through its property, so handlers can change these values after
        /// the event is raised.
        /// </summary>
        private IDiagramElement fromElement;
        private IDiagramElement toElement;
        private IDiagramConnector connector;

        /// <summary>
        /// Gets source element.
        /// </summary>
        public IDiagramElement FromElement { get { return fromElement; } set { fromElement = value; } }

        /// <summary>
        /// Gets destination element.
        /// </summary>
        public IDiagramElement ToElement { get { return toElement; } set { toElement = value; } }

        /// <summary>
        /// Gets connector.
        /// </summary>
        public IDiagramConnector Connector { get { return connector; } set { connector = value; } }
    }
}
