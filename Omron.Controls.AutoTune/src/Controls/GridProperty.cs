/*
 * Bundles the column and display flags of a parameter-editor grid so they can be edited as one
 * expandable designer property and then pushed onto a PEControl. The constructor takes all
 * eighteen flags in a fixed positional order, and ApplySettingsToGrid copies each one to the
 * matching grid property. The DefaultValue attributes only tell the designer which values need not
 * be serialized and what Reset restores. They initialize nothing, so an instance's flags are
 * exactly what the constructor received.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Omron.Controls.PE4NET;

namespace Omron.Controls.AutoTune.Controls
{
    [TypeConverter(typeof(GridPropertyConverter))]
    public class GridProperty
    {
        /// <summary>
        /// All parameters are positional bools, so swapping two arguments still compiles and
        /// silently moves a setting to the wrong column. Callers must follow this exact order,
        /// which differs from the order in which the properties are declared below.
        /// </summary>
        public GridProperty(
            bool showOdColumn,
            bool showAddressColumn,
            bool showCurrentValueColumn,
            bool showDefaultValueColumn,
            bool showDescriptionColumn,
            bool showDriveValueColumn,
            bool showFilterToolBar,
            bool showIndexColumn,
            bool showMoreInfoColumn,
            bool showRangeColumn,
            bool showReservedParameters,
            bool showRestartPowerColumn,
            bool showStatusColumn,
            bool showUnitColumn,
            bool allowColumnMove,
            bool columnsAutoWidth,
            bool useCategories,
            bool showHiddenParameters)
        {
            this.ShowOdColumn = showOdColumn;
            this.ShowAddressColumn = showAddressColumn;
            this.ShowCurrentValueColumn = showCurrentValueColumn;
            this.ShowDefaultValueColumn = showDefaultValueColumn;
            this.ShowDescriptionColumn = showDescriptionColumn;
            this.ShowDriveValueColumn = showDriveValueColumn;
            this.ShowFilterToolBar = showFilterToolBar;
            this.ShowIndexColumn = showIndexColumn;
            this.ShowMoreInfoColumn = showMoreInfoColumn;
            this.ShowRangeColumn = showRangeColumn;
            this.ShowReservedParameters = showReservedParameters;
            this.ShowRestartPowerColumn = showRestartPowerColumn;
            this.ShowStatusColumn = showStatusColumn;
            this.ShowUnitColumn = showUnitColumn;
            this.AllowColumnMove = allowColumnMove;
            this.ColumnsAutoWidth = columnsAutoWidth;
            this.UseCategories = useCategories;
            this.ShowHiddenParameters = showHiddenParameters;
        }

        #region Properties

        /// <summary>
        /// NotifyParentProperty makes a change here refresh the owning property in a PropertyGrid,
        /// and EditorBrowsable keeps the member visible in IntelliSense. Every flag below carries
        /// the same three attributes; only the default value differs.
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool AllowColumnMove
        {
            get;
            set;
        }

        /// <summary>
        /// Designer default is off. The value has no effect on the grid until ApplySettingsToGrid
        /// copies it across.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool ColumnsAutoWidth
        {
            get;
            set;
        }

        /// <summary>
        /// The address and Od columns default to hidden. The current, default and drive value,
        /// description, index, range, status and unit columns default to shown.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowAddressColumn
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool ShowOdColumn
        {
            get;
            set;
        }

        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowCurrentValueColumn
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool ShowDefaultValueColumn
        {
            get;
            set;
        }

        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowDescriptionColumn
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowDriveValueColumn
        {
            get;
            set;
        }

        /// <summary>
        /// The filter toolbar, the more-info column, reserved and hidden parameters, and the
        /// restart-power column all default to off in the designer.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowFilterToolBar
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowIndexColumn
        {
            get;
            set;
        }

        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowMoreInfoColumn
        {
            get;
            set;
        }

        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public bool ShowRangeColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Reserved and hidden parameters are separate flags. Each is copied to its own grid
        /// property in ApplySettingsToGrid, so turning on one does not show the other.
        /// </summary>
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool ShowReservedParameters
        {
            get;
            set;
        }

        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [NotifyParentProperty(true)]
        public bool ShowHiddenParameters
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool ShowRestartPowerColumn
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowStatusColumn
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowUnitColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Designer default is true. An object made through the constructor still starts with
        /// whatever value was passed in.
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool UseCategories
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies every flag onto the grid in one pass, one assignment per property. The grid
        /// reflects this object only after this call; later changes to these flags are not pushed
        /// automatically. The grid is dereferenced without a check, so it must not be null.
        /// ShowOdColumn maps to the grid's ShowODColumn.
        /// </summary>
        public void ApplySettingsToGrid(PEControl grid)
        {
            grid.ShowODColumn = ShowOdColumn;
            grid.ShowAddressColumn = ShowAddressColumn;
            grid.ShowCurrentValueColumn = ShowCurrentValueColumn;
            grid.ShowDefaultValueColumn = ShowDefaultValueColumn;
            grid.ShowDescriptionColumn = ShowDescriptionColumn;
            grid.ShowDriveValueColumn = ShowDriveValueColumn;
            grid.ShowFilterToolBar = ShowFilterToolBar;
            grid.ShowIndexColumn = ShowIndexColumn;
            grid.ShowMoreInfoColumn = ShowMoreInfoColumn;
            grid.ShowRangeColumn = ShowRangeColumn;
            grid.ShowReservedParameters = ShowReservedParameters;
            grid.ShowRestartPowerColumn = ShowRestartPowerColumn;
            grid.ShowStatusColumn = ShowStatusColumn;
            grid.ShowUnitColumn = ShowUnitColumn;
            grid.AllowColumnMove = AllowColumnMove;
            grid.ColumnsAutoWidth = ColumnsAutoWidth;
            grid.UseCategories = UseCategories;
            grid.ShowHiddenParameters = ShowHiddenParameters;
        }

        #endregion
    }
}
