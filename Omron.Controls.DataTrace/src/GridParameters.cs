/*
 * Defines a base user control for parameter grids. Every member is virtual with an inert default:
 * empty captions and names, no grid control, an Initialize that reports success, and hooks that do
 * nothing, so derived controls override only what they need.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using Omron.Common.DataModel;

namespace Omron.Controls.DataTrace
{
    public class GridParameters : UserControl
    {
        #region Constructors/Destructors
        public GridParameters()
            : base()
        {
        } 
        #endregion

        #region Properties

        /// <summary>
        /// Name or tittle that will be showed in the form.
        /// </summary>
        public virtual string Caption
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Internal name of the grid.
        /// </summary>
        public virtual string GridName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Grid innert in the derived class
        /// </summary>
        public virtual Control GridView
        {
            // Callers get null from this base, so any code reading GridView must handle a derived
            // class that does not override it.
            get { return null; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true and ignores all three arguments unless overridden.
        /// </summary>
        public virtual bool Initialize(ICADataTraceManager dataManager, DataTraceController controlView, ConfigurationProperty settings) { return true; }

        public virtual void CleanAndRepopulate() { }

        public virtual void ClearSettings() { }

        public virtual void DisableGraphicComponent() { }

        public virtual void EnableGraphicComponent() { }

        /// <summary>
        /// Leaves the passed dictionary unchanged in this base, as does OnSettingsSave.
        /// </summary>
        public virtual void OnSettingsLoad(IDictionary<string, object> props) { }

        public virtual void OnSettingsSave(IDictionary<string, object> props) { }

        public virtual void OnTabStateChanged(TabCtrlConfig tabState) { }

        public virtual void PopulateParameters() { }

        public virtual void LoadStrings() { }
        #endregion
    }
}
