using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// Top level of the catalogue tree: a device type owns its families.
    /// </summary>
    public interface ICADeviceType 
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        /// <summary>
        /// Gets the families.
        /// </summary>
        /// <value>The families.</value>
        ICollection<ICADeviceFamily> Families { get; }
    }
}
