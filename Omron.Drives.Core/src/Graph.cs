using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// This class stores the Graph info
    /// </summary>
    [Serializable]
    internal class Graph : ICAGraph
    {
        /// <summary>
        /// Assigned only in the constructor and exposed read-only through Id, so a graph's
        /// identifier stays fixed once created.
        /// </summary>
        int id;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        public Graph(int id)
        {
            this.id = id;
        }

        #region ICAGraph Members

        /// <summary>
        /// The Id of the graph
        /// </summary>
        public int Id
        {
            get { return id; }
        }

        #endregion
    }
}
