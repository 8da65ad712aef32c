using System;

namespace Omron.Controls.Flowchart.Elements
{
    /// <summary>
    /// Event arguments for a destination changed event.
    /// </summary>
    public class DestinationChangedEventArgs : EventArgs
    {
        private int editorId;
        private string name;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DestinationChangedEventArgs(int destination)
        {
            // The destination is stored in the editorId field; Destination reads it back
            // unchanged.
            this.editorId = destination;
        }

        /// <summary>
        /// Gets the destination.
        /// </summary>
        public int Destination
        {
            get { return this.editorId; }
        }

        /// <summary>
        /// Gets/Sets the name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
