using System;

using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;

namespace Omron.Controls.Flowchart
{
    #region class SubroutineOption

    /// <summary>
    /// The subroutine option.
    /// </summary>
    public class SubroutineOption : ICAOption
    {
        /// <summary>
        /// The subroutine ID.
        /// </summary>
        private int editorId;

        /// <summary>
        /// The subroutine name.
        /// </summary>
        private string subroutineName;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The subroutine id.</param>
        /// <param name="name">The subroutine name.</param>
        public SubroutineOption(Int32 id, String name)
        {
            editorId = id;
            subroutineName = name;
        }

        /// <summary>
        /// Gets the subroutine id as Value.
        /// </summary>
        public virtual Int32 Value
        {
            get
            {
                // Value is read-only; only Caption can change after construction.
                return editorId;
            }
        }

        /// <summary>
        /// Gets or sets the subroutine name as Caption.
        /// </summary>
        public virtual String Caption
        {
            get
            {
                return subroutineName;
            }
            set
            {
                subroutineName = value;
            }
        }

        /// <summary>
        /// Override ToString method to return the description.
        /// </summary>
        /// <returns>The destination Caption of the selected option.</returns>
        public override String ToString()
        {
            // Returns the caption, so list controls show the subroutine name; it is null when the
            // name was null.
            return Caption;
        }
    }
    #endregion
}
