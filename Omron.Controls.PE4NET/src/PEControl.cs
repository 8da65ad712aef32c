/*
 * Shows a drive's parameters in an editable grid with a help pane below it, and ties each grid row
 * to a CAParameter through the row's Tag. LoadParameter builds a CAManager over the control's own
 * parameter list. BuildRows then uses the IsShown filters and the grouping flags to decide which
 * category rows and parameter rows exist, and UpdateRow writes the texts of each row. Edits,
 * pastes and undos change the CAParameter first and then raise ParameterChanged. The shared
 * updating flag keeps the control's own cell writes and row selections away from its grid and
 * filter box handlers. Printing and the HTML, spreadsheet and PDF exports all read the same rows
 * from GetExportRows.
 */
namespace Omron.Controls.PE4NET
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using DevExpress.Utils.Menu;

    using Omron.Common.DataModel;
    using Omron.Common.Resources;

    /// <summary>
    /// The parameter editor: a grid of a drive's parameters (status, index, description, current,
    /// drive and default values, range, unit, address...) over a help pane. Parameters are loaded
    /// through <see cref="CAManager"/> as <see cref="CAParameter"/> rows; the current value is edited in
    /// place and written to the parameter, after which <see cref="ParameterChanged"/> is raised.
    /// Rows can be grouped by category and filtered by category and status.
    /// </summary>
    public class PEControl : UserControl
    {
        #region Fields

        // Status bits of CAParameter.Status
        private const int StatusDriveInUse = 1;
        /// <summary>
        /// StatusUser (2) marks a value changed from its default and gets
        /// UserConstantBackgroundColor. One status can hold several of these bits at once, e.g. 6
        /// is StatusUser plus StatusConst and shows as "!U" in the Status column.
        /// </summary>
        private const int StatusUser = 2;
        /// <summary>
        /// The status box's "Invalid" entry filters on this bit, and UpdateRow shows it as "!".
        /// </summary>
        private const int StatusConst = 4;

        // Ids of the built-in popup menu items
        private const string UndoItemId = "PopupMenuItemUndo";
        /// <summary>
        /// GetPopupMenuItem and the switch in OnPopupMenuItemClick match these ids against
        /// DXMenuItem.Tag. An item a host adds with the same id is never the one found, because the
        /// search returns the first match.
        /// </summary>
        private const string ResetItemId = "PopupMenuItemReset";
        private const string CopyItemId = "PopupMenuItemCopy";
        private const string PasteItemId = "PopupMenuItemPaste";
        private const string SelectAllItemId = "PopupMenuItemSelectAll";

        // Statuses offered by the filter tool bar, with their masks
        private static readonly string[] StatusFilterNames = { "All", "Changed", "Differs from drive", "Invalid" };
        /// <summary>
        /// Runs parallel to StatusFilterNames: the status box's selected index picks the mask here,
        /// and ApplyStatusFilter looks a mask up here to find its name. Mask 0 turns the status
        /// filter off.
        /// </summary>
        private static readonly int[] StatusFilterMasks = { 0, StatusUser, StatusDriveInUse, StatusConst };

        /// <summary>
        /// Holds every loaded parameter in load order. The int indexes taken by GetParameter,
        /// SelectParameter and FocusParameter point into this list, not into grid rows, which skip
        /// filtered parameters and add category rows.
        /// </summary>
        private readonly List<CAParameter> dataSource = new List<CAParameter>();
        /// <summary>
        /// Handed to each new CAManager together with dataSource; the same dictionary instance is
        /// kept across loads.
        /// </summary>
        private readonly Dictionary<object, ICAOption> optionMap = new Dictionary<object, ICAOption>();
        /// <summary>
        /// Registered popup items in the order they were added. PopupMenu_Opening rebuilds the
        /// context menu from this list each time it opens, so a change to an item's Caption,
        /// Visible or Enabled takes effect at the next opening.
        /// </summary>
        private readonly List<DXMenuItem> popupItems = new List<DXMenuItem>();
        /// <summary>
        /// Items that get a separator before them, unless they are the first visible item in the
        /// menu.
        /// </summary>
        private readonly List<DXMenuItem> groupStarts = new List<DXMenuItem>();
        /// <summary>
        /// Names of the categories opened by double-clicking their row. BuildRows treats these as
        /// open while ExpandAllCategories is false, and setting ExpandAllCategories empties the
        /// list.
        /// </summary>
        private readonly List<string> expandedCategories = new List<string>();
        private readonly PrintDocument printDocument = new PrintDocument();

        /// <summary>
        /// Null until the first LoadParameter. UpdateValues returns early while it is null, so
        /// setters that repaint values do nothing before a load.
        /// </summary>
        private CAManager manager;
        /// <summary>
        /// Never null: both the initializer and the Logger setter put a PELogger here in place of
        /// null.
        /// </summary>
        private ICALogger logger = new PELogger();
        private ICAProgressMonitor progressMonitor = new DefaultProgressMonitor();
        private HTMLHelpBuilder helpBuilder;

        private DataGridView grid;
        private SplitContainer split;
        private WebBrowser webBrowser;
        private ToolStrip filterBar;
        private ToolStripComboBox categoryBox;
        private ToolStripComboBox statusBox;
        private ContextMenuStrip popupMenu;

        /// <summary>
        /// Index into the culture name list of the Language setter; an out-of-range value is kept
        /// here as given.
        /// </summary>
        private int language;
        private bool online;
        private bool useCategories;
        private bool useSubCategories;
        private bool expandAllCategories;
        private bool showHiddenParameters;
        private bool showReservedParameters;
        /// <summary>
        /// The wanted visibility of the drive value column. The column is actually shown only when
        /// this and online are both true.
        /// </summary>
        private bool showDriveValueColumn = true;
        private bool parameterHelpVisible = true;
        private bool showHelp = true;
        private bool enableCellEditing = true;
        private bool undoSupport = true;
        /// <summary>
        /// The wanted height of the help pane in pixels. It is kept while the pane is collapsed and
        /// applied by ApplySplitterPosition.
        /// </summary>
        private int splitterPosition = 100;
        /// <summary>
        /// Null means every category. A category with a Parent filters on that parent's caption
        /// plus its own subcategory caption.
        /// </summary>
        private ICACategory categoryFilter;
        /// <summary>
        /// An OR of status bits. Zero shows every status; otherwise a parameter passes when it
        /// shares at least one bit with this value.
        /// </summary>
        private int statusFilter;
        private Color readOnlyBackgroundColor = Color.LightGray;
        private Color userConstantBackgroundColor = Color.LightCyan;

        // Set while the control itself writes cells or selects rows, so its own handlers stay quiet
        private bool updating;

        // Printing position, in rows, across pages
        private int printRow;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the grid, the filter tool bar, the help pane and the built-in popup menu items.
        /// </summary>
        public PEControl()
        {
            // Creates the grid, the split container and the filter boxes first, since the popup
            // item setters, Culture, UndoSupport and BuildRows all reach into these controls.
            this.InitializeComponent();
            // A help builder exists before any load so CurrentHelpDescription works on an empty
            // control. LoadParameter replaces it with one that uses the same format provider as
            // the manager.
            this.helpBuilder = new HTMLHelpBuilder(new NormalFormatProvider(this.logger));
            // The built-in items have to exist here because the Culture and UndoSupport setters
            // fetch them by id and set their Caption or Visible.
            this.AddPopupMenuItem(UndoItemId, Resources.Controls_PE4Net_PopupMenuItemUndo);
            // Reset keeps this fixed caption; the Culture setter re-reads only the other four
            // captions from resources.
            this.AddPopupMenuItem(ResetItemId, "Reset");
            // The true argument puts a separator between Reset and Copy in the menu.
            this.AddPopupMenuItem(CopyItemId, Resources.Controls_PE4Net_PopupMenuItemCopy, true);
            this.AddPopupMenuItem(PasteItemId, Resources.Controls_PE4Net_PopupMenuItemPaste);
            this.AddPopupMenuItem(SelectAllItemId, Resources.Controls_PE4Net_PopupMenuItemSelectAll);
            // Both print handlers share printRow. BeginPrint resets it to 0 for every job, so a
            // preview followed by a print both start again from the header row.
            this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            this.printDocument.BeginPrint += delegate { this.printRow = 0; };
        }

        #endregion

        #region Events

        /// <summary>Raised after the user changed a parameter's value.</summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        /// <summary>Raised when the selection moves to parameters or to a category row.</summary>
        public event EventHandler<ParameterSelectedEventArgs> ParameterSelected;

        /// <summary>Raised when the user starts to edit a value.</summary>
        public event EventHandler<ParameterSelectedEventArgs> ParameterEditing;

        /// <summary>Raised when the more-info button of a parameter is clicked.</summary>
        public event EventHandler<MoreInfoEventArgs> MoreInfoClicked;

        /// <summary>Raised before the popup menu opens, so the host can enable its items.</summary>
        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        /// <summary>Raised when a popup menu item is clicked.</summary>
        public event EventHandler<PopupMenuItemEventArgs> PopupMenuItemClicked;

        #endregion

        #region Properties

        /// <summary>Gets or sets the logger of the parameter loading.</summary>
        public ICALogger Logger
        {
            get { return this.logger; }
            // Null falls back to a new PELogger. This setter does not pass the logger to the
            // current manager or help builder; the next LoadParameter does.
            set { this.logger = value ?? new PELogger(); }
        }

        /// <summary>Gets or sets the monitor that follows the parameter loading.</summary>
        public ICAProgressMonitor ProgressMonitor
        {
            get { return this.progressMonitor; }
            // Null falls back to a DefaultProgressMonitor. LoadParameter passes the current
            // monitor to the new CAManager and wraps the load in BeginTask and EndTask.
            set { this.progressMonitor = value ?? new DefaultProgressMonitor(); }
        }

        /// <summary>Gets or sets the language index (0 English ... 7 Turkish) of the texts.</summary>
        public int Language
        {
            get
            {
                return this.language;
            }

            set
            {
                this.language = value;
                // The index into this list picks the culture, e.g. 3 gives "de" and 5 gives "ja".
                // A negative or too large value falls back to English, while language still keeps
                // the number that was given.
                string[] names = { "en", "fr", "es", "de", "it", "ja", "ru", "tr" };
                this.Culture = CultureInfo.CreateSpecificCulture((value >= 0 && value < names.Length) ? names[value] : "en");
            }
        }

        /// <summary>Gets or sets the culture of the texts.</summary>
        public CultureInfo Culture
        {
            get
            {
                return Resources.Culture;
            }

            set
            {
                // Setting Resources.Culture changes which strings the Resources properties return,
                // so the captions below are read again to follow it.
                Resources.Culture = value;
                this.GetPopupMenuItem(UndoItemId).Caption = Resources.Controls_PE4Net_PopupMenuItemUndo;
                this.GetPopupMenuItem(CopyItemId).Caption = Resources.Controls_PE4Net_PopupMenuItemCopy;
                this.GetPopupMenuItem(PasteItemId).Caption = Resources.Controls_PE4Net_PopupMenuItemPaste;
                this.GetPopupMenuItem(SelectAllItemId).Caption = Resources.Controls_PE4Net_PopupMenuItemSelectAll;
                // Rewrites every parameter row that is not being edited, but only once parameters
                // have been loaded.
                this.UpdateValues();
            }
        }

        /// <summary>Gets or sets the kind of device whose parameters are shown.</summary>
        public EnDeviceType DeviceType { get; set; }

        /// <summary>Gets or sets the host program.</summary>
        public ApplicationType HostApplication { get; set; }

        /// <summary>Gets or sets a value indicating whether the device is online; the drive values are shown only then.</summary>
        public bool Online
        {
            get { return this.online; }
            // Each change re-evaluates whether the drive value column is shown.
            set { this.online = value; this.UpdateColumns(); }
        }

        /// <summary>Gets or sets a value indicating whether values outside the range are accepted.</summary>
        public bool AllowOutOfRange { get; set; }

        /// <summary>Gets or sets a value indicating whether Enter moves on to the next row after an edit (the grid does so).</summary>
        public bool AutoShiftRow { get; set; }

        /// <summary>Gets or sets a value indicating whether the vertical scroll bar stays shown (the grid shows it when needed).</summary>
        public bool VerticalScrollbarAlwaysVisible { get; set; }

        /// <summary>Gets or sets a value indicating whether values can be edited in the grid.</summary>
        public bool EnableCellEditing
        {
            get { return this.enableCellEditing; }
            // Rebuilds the rows so that UpdateRow sets each value cell's ReadOnly state and
            // background again.
            set { this.enableCellEditing = value; this.BuildRows(); }
        }

        /// <summary>Gets or sets a value indicating whether Undo is offered.</summary>
        public bool UndoSupport
        {
            get { return this.undoSupport; }
            // Hides the Undo item in the popup menu; Undo() also returns without doing anything
            // while this is false.
            set { this.undoSupport = value; this.GetPopupMenuItem(UndoItemId).Visible = value; }
        }

        /// <summary>Gets or sets a value indicating whether the user may reorder the columns.</summary>
        public bool AllowColumnMove
        {
            get { return this.grid.AllowUserToOrderColumns; }
            set { this.grid.AllowUserToOrderColumns = value; }
        }

        /// <summary>Gets or sets a value indicating whether the columns fill the grid's width.</summary>
        public bool ColumnsAutoWidth
        {
            get { return this.grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; }
            // Fill stretches the columns across the grid's width; None keeps the widths they were
            // given.
            set { this.grid.AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        /// <summary>Gets or sets the background of values that cannot be edited.</summary>
        public Color ReadOnlyBackgroundColor
        {
            get { return this.readOnlyBackgroundColor; }
            set { this.readOnlyBackgroundColor = value; this.UpdateValues(); }
        }

        /// <summary>Gets or sets the background of values the user changed from their default.</summary>
        public Color UserConstantBackgroundColor
        {
            get { return this.userConstantBackgroundColor; }
            set { this.userConstantBackgroundColor = value; this.UpdateValues(); }
        }

        /// <summary>Gets or sets a value indicating whether the rows are grouped under category rows.</summary>
        public bool UseCategories
        {
            get { return this.useCategories; }
            // This setter and the grouping and visibility setters below each rebuild every row,
            // which drops the current selection.
            set { this.useCategories = value; this.BuildRows(); }
        }

        /// <summary>Gets or sets a value indicating whether the rows are grouped under subcategory rows too.</summary>
        public bool UseSubCategories
        {
            get { return this.useSubCategories; }
            set { this.useSubCategories = value; this.BuildRows(); }
        }

        /// <summary>Gets or sets a value indicating whether every category is open; otherwise a category opens when its row is double-clicked.</summary>
        public bool ExpandAllCategories
        {
            get
            {
                return this.expandAllCategories;
            }

            set
            {
                this.expandAllCategories = value;
                // Clears the double-click choices, so switching back to false starts with every
                // category closed.
                this.expandedCategories.Clear();
                this.BuildRows();
            }
        }

        /// <summary>Gets or sets a value indicating whether hidden parameters are shown.</summary>
        public bool ShowHiddenParameters
        {
            get { return this.showHiddenParameters; }
            set { this.showHiddenParameters = value; this.BuildRows(); }
        }

        /// <summary>Gets or sets a value indicating whether the reserved categories are shown.</summary>
        public bool ShowReservedParameters
        {
            get { return this.showReservedParameters; }
            set { this.showReservedParameters = value; this.BuildRows(); }
        }

        /// <summary>Gets or sets a value indicating whether the filter tool bar is shown.</summary>
        public bool ShowFilterToolBar
        {
            get { return this.filterBar.Visible; }
            set { this.filterBar.Visible = value; }
        }

        /// <summary>Gets or sets a value indicating whether the help pane is shown.</summary>
        public bool ParameterHelpVisible
        {
            get { return this.parameterHelpVisible; }
            // Collapses the help pane unless both this and ShowHelp are true.
            set { this.parameterHelpVisible = value; this.split.Panel2Collapsed = !(value && this.showHelp); }
        }

        /// <summary>Gets or sets a value indicating whether help is shown for the selected parameter.</summary>
        public bool ShowHelp
        {
            get { return this.showHelp; }
            set { this.showHelp = value; this.split.Panel2Collapsed = !(value && this.parameterHelpVisible); }
        }

        /// <summary>Gets or sets a value indicating whether the help pane's size is fixed.</summary>
        public bool SplitterFixed
        {
            get { return this.split.IsSplitterFixed; }
            set { this.split.IsSplitterFixed = value; }
        }

        /// <summary>Gets or sets the height of the help pane.</summary>
        public int SplitterPosition
        {
            get
            {
                // While the pane is collapsed the stored value is returned; otherwise the pane's
                // real height is worked out. For example, a 250 pixel split with the splitter at
                // 146 and a 4 pixel splitter gives 250 - 146 - 4 = 100.
                return this.split.Panel2Collapsed ? this.splitterPosition : this.split.Height - this.split.SplitterDistance - this.split.SplitterWidth;
            }

            set
            {
                this.splitterPosition = value;
                this.ApplySplitterPosition();
            }
        }

        /// <summary>Gets the browser of the help pane.</summary>
        public WebBrowser WebBrowser
        {
            get { return this.webBrowser; }
        }

        /// <summary>Gets the help page of the focused parameter, or an empty page.</summary>
        public string CurrentHelpDescription
        {
            get
            {
                CAParameter par = this.FocusedParameter;
                // Both branches build an HTML page through the help builder, and
                // Grid_SelectionChanged puts that page into the browser.
                return (par == null) ? this.helpBuilder.EmptyHtml() : this.helpBuilder.Build(par);
            }
        }

        /// <summary>Gets the number of loaded parameters.</summary>
        public int ParameterCount
        {
            get { return this.dataSource.Count; }
        }

        /// <summary>Gets the selected parameters.</summary>
        public ICAParameter[] SelectedParameters
        {
            get
            {
                List<ICAParameter> selected = new List<ICAParameter>();
                // Walks Rows rather than SelectedRows so the result follows the displayed order.
                // Category rows are left out because their Tag is a string.
                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    CAParameter par = row.Tag as CAParameter;
                    if (row.Selected && par != null)
                    {
                        selected.Add(par.Parameter);
                    }
                }

                return selected.ToArray();
            }
        }

        /// <summary>Gets a value indicating whether something is selected to copy.</summary>
        public bool CanCopy
        {
            // While a value is being edited, the check is on the text box's selection, not on the
            // rows.
            get { return this.EditingTextBox != null ? this.EditingTextBox.SelectionLength > 0 : this.SelectedParameters.Length > 0; }
        }

        /// <summary>Gets a value indicating whether edited text is selected to cut (parameters cannot be cut).</summary>
        public bool CanCut
        {
            get { return this.EditingTextBox != null && this.EditingTextBox.SelectionLength > 0; }
        }

        /// <summary>Gets a value indicating whether the clipboard holds text to paste.</summary>
        public bool CanPaste
        {
            // Pasting into a row selection needs at least one selected parameter row.
            get { return Clipboard.ContainsText() && (this.EditingTextBox != null || this.SelectedParameters.Length > 0); }
        }

        /// <summary>Gets or sets the paper of printouts.</summary>
        public PaperKind PaperKind { get; set; }

        /// <summary>Gets or sets a value indicating whether printouts are landscape.</summary>
        public bool PrintLanscape { get; set; }

        /// <summary>Gets or sets the title of printouts and exports.</summary>
        public string PrintingHeader { get; set; }

        /// <summary>Gets or sets the line under the title of printouts and exports.</summary>
        public string PrintingDescription { get; set; }

        #region Columns

        /// <summary>
        /// Column visibility goes straight to the grid column by name; the names are the ones set
        /// in InitializeComponent.
        /// </summary>
        public bool ShowStatusColumn { get { return this.grid.Columns["Status"].Visible; } set { this.grid.Columns["Status"].Visible = value; } }

        public bool ShowIndexColumn { get { return this.grid.Columns["Index"].Visible; } set { this.grid.Columns["Index"].Visible = value; } }

        public bool ShowODColumn { get { return this.grid.Columns["OD"].Visible; } set { this.grid.Columns["OD"].Visible = value; } }

        public bool ShowDescriptionColumn { get { return this.grid.Columns["Description"].Visible; } set { this.grid.Columns["Description"].Visible = value; } }

        public bool ShowCurrentValueColumn { get { return this.grid.Columns["CurrentValue"].Visible; } set { this.grid.Columns["CurrentValue"].Visible = value; } }

        /// <summary>
        /// Kept in a field of its own because the drive value column's visibility also depends on
        /// Online.
        /// </summary>
        public bool ShowDriveValueColumn { get { return this.showDriveValueColumn; } set { this.showDriveValueColumn = value; this.UpdateColumns(); } }

        public bool ShowDefaultValueColumn { get { return this.grid.Columns["DefaultValue"].Visible; } set { this.grid.Columns["DefaultValue"].Visible = value; } }

        public bool ShowRangeColumn { get { return this.grid.Columns["Range"].Visible; } set { this.grid.Columns["Range"].Visible = value; } }

        public bool ShowUnitColumn { get { return this.grid.Columns["Unit"].Visible; } set { this.grid.Columns["Unit"].Visible = value; } }

        public bool ShowAddressColumn { get { return this.grid.Columns["Address"].Visible; } set { this.grid.Columns["Address"].Visible = value; } }

        public bool ShowRestartPowerColumn { get { return this.grid.Columns["RestartPower"].Visible; } set { this.grid.Columns["RestartPower"].Visible = value; } }

        public bool ShowMoreInfoColumn { get { return this.grid.Columns["MoreInfo"].Visible; } set { this.grid.Columns["MoreInfo"].Visible = value; } }

        /// <summary>
        /// Widths are read from and written to the grid column; SetWidth raises any width below the
        /// column's MinimumWidth to that minimum.
        /// </summary>
        public int StatusColumnWidth { get { return this.GetWidth("Status"); } set { this.SetWidth("Status", value); } }

        public int IndexColumnWidth { get { return this.GetWidth("Index"); } set { this.SetWidth("Index", value); } }

        public int DescriptionColumnWidth { get { return this.GetWidth("Description"); } set { this.SetWidth("Description", value); } }

        public int CurrentValueColumnWidth { get { return this.GetWidth("CurrentValue"); } set { this.SetWidth("CurrentValue", value); } }

        public int DriveValueColumnWidth { get { return this.GetWidth("DriveValue"); } set { this.SetWidth("DriveValue", value); } }

        public int DefaultValueColumnWidth { get { return this.GetWidth("DefaultValue"); } set { this.SetWidth("DefaultValue", value); } }

        public int RangeColumnWidth { get { return this.GetWidth("Range"); } set { this.SetWidth("Range", value); } }

        public int UnitColumnWidth { get { return this.GetWidth("Unit"); } set { this.SetWidth("Unit", value); } }

        public int AddressColumnWidth { get { return this.GetWidth("Address"); } set { this.SetWidth("Address", value); } }

        public int MoreInfoColumnWidth { get { return this.GetWidth("MoreInfo"); } set { this.SetWidth("MoreInfo", value); } }

        #endregion

        /// <summary>The parameter of the current row, or null on a category row.</summary>
        private CAParameter FocusedParameter
        {
            // Category rows carry their category name as Tag, so the cast gives null there.
            get { return (this.grid.CurrentRow == null) ? null : this.grid.CurrentRow.Tag as CAParameter; }
        }

        /// <summary>The text box of the value being edited, if any.</summary>
        private TextBox EditingTextBox
        {
            // EditingControl is a TextBox only for the text columns. For combo box cells the cast
            // gives null, so copy and paste then act on rows instead.
            get { return this.grid.IsCurrentCellInEditMode ? this.grid.EditingControl as TextBox : null; }
        }

        #endregion

        #region Loading and filters

        /// <summary>
        /// Loads the parameters to edit; non-numeric ones are left out, as CAManager does.
        /// </summary>
        public void LoadParameter(ICollection<ICAParameter> parameters)
        {
            // Each load makes a new format provider with the current logger. The help builder and
            // the manager share it, so help pages and value texts are formatted the same way.
            NormalFormatProvider provider = new NormalFormatProvider(this.logger);
            this.helpBuilder = new HTMLHelpBuilder(provider);
            // The manager gets the control's own dataSource and optionMap, and the loop below
            // reads dataSource after the load to list the categories.
            this.manager = new CAManager(this.dataSource, this.optionMap, this.progressMonitor, provider);
            this.manager.Logger = this.logger;
            // ShowReserved is copied only at load time; a later change to ShowReservedParameters
            // takes effect through IsShown.
            this.manager.ShowReserved = this.showReservedParameters;

            // The reported amount of work is sized by the number of parameters given. EndTask runs
            // in finally, so the monitor is closed even when loading throws.
            this.progressMonitor.BeginTask("LoadParameter", parameters.Count);
            try
            {
                this.manager.LoadParameter(parameters);
            }
            finally
            {
                this.progressMonitor.EndTask();
            }

            // Stays quiet while the category box is refilled, so setting its index does not reach
            // CategoryBox_SelectedIndexChanged and filter in the middle of a load.
            this.updating = true;
            this.categoryBox.Items.Clear();
            // Entry 0 is the "All" text, which the box handler treats as no category. The
            // categories follow, each listed once, in the order of their first parameter.
            this.categoryBox.Items.Add(StatusFilterNames[0]);
            foreach (CAParameter par in this.dataSource)
            {
                if (!this.categoryBox.Items.Contains(par.Category))
                {
                    this.categoryBox.Items.Add(par.Category);
                }
            }

            // BuildRows then fills the grid once for the new list.
            this.categoryBox.SelectedIndex = 0;
            this.updating = false;
            this.BuildRows();
        }

        /// <summary>Gets a loaded parameter by its position in the loaded list.</summary>
        public ICAParameter GetParameter(int index)
        {
            // The index counts every loaded parameter, including those hidden by filters.
            return this.dataSource[index].Parameter;
        }

        /// <summary>Shows only the parameters of a category (or of a subcategory, when it has a parent).</summary>
        public void ApplyCategoryFilter(ICACategory category)
        {
            this.categoryFilter = category;
            // The box lists only top categories, so for a subcategory it shows the parent's
            // caption; null selects "All".
            this.SelectFilterBox(this.categoryBox, (category == null) ? null : (category.Parent ?? category).Caption);
            this.BuildRows();
        }

        /// <summary>Shows the parameters of every category.</summary>
        public void ClearCategoryFilter()
        {
            this.ApplyCategoryFilter(null);
        }

        /// <summary>Shows only the parameters whose status has one of the bits of <paramref name="status"/> (1 drive differs, 2 changed, 4 invalid).</summary>
        public void ApplyStatusFilter(int status)
        {
            this.statusFilter = status;
            // Looks up the box entry for a single known mask. A mask that is not in
            // StatusFilterMasks, such as 3, leaves the box on its first entry while the filter
            // still uses the given bits.
            int box = Array.IndexOf(StatusFilterMasks, status);
            this.SelectFilterBox(this.statusBox, (box >= 0) ? StatusFilterNames[box] : null);
            this.BuildRows();
        }

        /// <summary>Shows the parameters of every status.</summary>
        public void ClearStatusFilter()
        {
            this.ApplyStatusFilter(0);
        }

        /// <summary>Removes the category and the status filters.</summary>
        public void RemoveActiveFilter()
        {
            // Only the field and the box are reset here; the single rebuild comes from
            // ApplyStatusFilter.
            this.categoryFilter = null;
            this.SelectFilterBox(this.categoryBox, null);
            this.ApplyStatusFilter(0);
        }

        /// <summary>Lets the filter tool bar's status box change the status filter, or not.</summary>
        public void AllowStatusAutoFilter(bool allow)
        {
            this.statusBox.Enabled = allow;
        }

        /// <summary>Re-reads the values of the parameters and repaints.</summary>
        public override void Refresh()
        {
            this.UpdateValues();
            base.Refresh();
        }

        #endregion

        #region Selection

        /// <summary>Selects the row of a loaded parameter.</summary>
        public void SelectParameter(int index)
        {
            // Nothing is selected when the parameter has no row, e.g. when it is filtered out or
            // sits in a closed category. Rows that were already selected stay selected.
            DataGridViewRow row = this.FindRow(this.dataSource[index]);
            if (row != null)
            {
                row.Selected = true;
            }
        }

        /// <summary>Selects every parameter row.</summary>
        public void SelectAllParameters()
        {
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                // Category rows are deselected, so only parameter rows end up selected.
                row.Selected = row.Tag is CAParameter;
            }
        }

        /// <summary>Clears the selection.</summary>
        public void UnselectAllParameters()
        {
            this.grid.ClearSelection();
        }

        /// <summary>Moves the focus to the row of a loaded parameter.</summary>
        public void FocusParameter(int index)
        {
            // FocusRow returns at once when FindRow finds no row.
            this.FocusRow(this.FindRow(this.dataSource[index]));
        }

        /// <summary>Moves the focus to the first parameter row shown.</summary>
        public void FocusParameterFirstVisible()
        {
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (row.Tag is CAParameter)
                {
                    this.FocusRow(row);
                    return;
                }
            }
        }

        #endregion

        #region Edit

        /// <summary>Sets the selected parameters back to the values they had before their last edit.</summary>
        public void Undo()
        {
            if (!this.undoSupport)
            {
                return;
            }

            // Changes only rows whose parameter reports CanUndo. Each one raises ParameterChanged,
            // and the rows are redrawn once at the end.
            foreach (DataGridViewRow row in this.grid.SelectedRows)
            {
                CAParameter par = row.Tag as CAParameter;
                if (par != null && par.CanUndo)
                {
                    par.Undo();
                    this.OnParameterChanged(par);
                }
            }

            this.UpdateValues();
        }

        /// <summary>Copies the edited text, or the selected parameters as "index TAB value" lines.</summary>
        public void Copy()
        {
            // With an edit open, the copy stays inside the text box and rows are ignored.
            if (this.EditingTextBox != null)
            {
                this.EditingTextBox.Copy();
                return;
            }

            StringBuilder text = new StringBuilder();
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                CAParameter par = row.Tag as CAParameter;
                if (row.Selected && par != null)
                {
                    // Values are trimmed so that Paste can parse the text back; the lines follow
                    // grid order.
                    text.Append(par.Index).Append('\t').Append(par.CurrentValueText.Trim()).Append(Environment.NewLine);
                }
            }

            // Clipboard.SetText throws on an empty string, so an empty selection leaves the
            // clipboard as it was.
            if (text.Length > 0)
            {
                Clipboard.SetText(text.ToString());
            }
        }

        /// <summary>Pastes into the edited text, or sets the values of "index TAB value" lines to the editable parameters they name.</summary>
        public void Paste()
        {
            if (this.EditingTextBox != null)
            {
                this.EditingTextBox.Paste();
                return;
            }

            if (!Clipboard.ContainsText())
            {
                return;
            }

            // Splitting on both '\r' and '\n' and dropping empty entries handles CRLF, LF and
            // blank lines alike. For example, "X\t5\r\n\r\nY\t7" gives the two lines "X\t5" and
            // "Y\t7".
            foreach (string line in Clipboard.GetText().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('\t');
                // Lines without a tab are skipped and the index is trimmed. When several
                // parameters share an index, only the first in load order is used.
                CAParameter par = (parts.Length < 2) ? null : this.dataSource.Find(p => p.Index == parts[0].Trim());
                // Applies the same checks as an edit in the grid. Lines that fail are skipped
                // without a message, and the remaining lines still go through.
                if (par != null && par.IsEditable && this.enableCellEditing && this.IsValueAccepted(par, parts[1]))
                {
                    // Only the text between the first and a possible second tab becomes the value.
                    par.CurrentValueText = parts[1];
                    this.OnParameterChanged(par);
                }
            }

            // Redraws once, after all lines have been handled.
            this.UpdateValues();
        }

        #endregion

        #region Popup menu

        /// <summary>Adds an item to the popup menu; <paramref name="beginGroup"/> puts a separator before it.</summary>
        public IPEPopupMenuItem AddPopupMenuItem(string id, string caption, bool beginGroup)
        {
            // Keeps the id in Tag, where GetPopupMenuItem and the click handler look for it.
            DXMenuItem item = new DXMenuItem();
            item.Tag = id;
            item.Caption = caption;
            this.popupItems.Add(item);
            if (beginGroup)
            {
                this.groupStarts.Add(item);
            }

            // Returns a new wrapper around the stored item on each call.
            return new PEPopupMenuItem(item);
        }

        /// <summary>Adds an item to the popup menu.</summary>
        public IPEPopupMenuItem AddPopupMenuItem(string id, string caption)
        {
            return this.AddPopupMenuItem(id, caption, false);
        }

        /// <summary>Gets a popup menu item by id, or null.</summary>
        public IPEPopupMenuItem GetPopupMenuItem(string id)
        {
            // Compares the id with each Tag by value; the first item with that id wins.
            DXMenuItem item = this.popupItems.Find(i => id.Equals(i.Tag));
            return (item == null) ? null : new PEPopupMenuItem(item);
        }

        #endregion

        #region Print and export

        /// <summary>Shows the page setup of printouts.</summary>
        public void ShowPrintSetup()
        {
            // Pushes PaperKind, PrintLanscape and PrintingHeader into the document before the
            // dialog shows it.
            this.ApplyPageSettings();
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = this.printDocument;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK copies the chosen paper and orientation back, so the next
                    // ApplyPageSettings keeps them.
                    this.PaperKind = this.printDocument.DefaultPageSettings.PaperSize.Kind;
                    this.PrintLanscape = this.printDocument.DefaultPageSettings.Landscape;
                }
            }
        }

        /// <summary>Shows the printout on screen.</summary>
        public void ShowPrintPreview()
        {
            this.ApplyPageSettings();
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = this.printDocument;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>Prints the shown parameters after the print dialog.</summary>
        public void Print()
        {
            this.ApplyPageSettings();
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = this.printDocument;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Starts the PrintPage loop, which draws from GetExportRows one page at a
                    // time.
                    this.printDocument.Print();
                }
            }
        }

        /// <summary>Writes the shown parameters as an HTML table.</summary>
        public void ExportToHtml(Stream stream)
        {
            // Writes UTF-8 without a byte order mark, and the last argument leaves the caller's
            // stream open when the writer is disposed.
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true))
            {
                // The header and description are HTML-encoded, and a null PrintingHeader ends up
                // as an empty title.
                writer.Write("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(this.PrintingHeader) + "</title></head><body>");
                writer.Write("<h1>" + WebUtility.HtmlEncode(this.PrintingHeader) + "</h1><p>" + WebUtility.HtmlEncode(this.PrintingDescription) + "</p><table border=\"1\">");
                // The first row holds the header texts, written as ordinary td cells like the
                // rest.
                foreach (string[] cells in this.GetExportRows())
                {
                    writer.Write("<tr>");
                    foreach (string cell in cells)
                    {
                        writer.Write("<td>" + WebUtility.HtmlEncode(cell) + "</td>");
                    }

                    writer.Write("</tr>");
                }

                writer.Write("</table></body></html>");
            }
        }

        /// <summary>Writes the shown parameters as an Excel (XML spreadsheet) workbook.</summary>
        public void ExportToXls(Stream stream)
        {
            const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings settings = new XmlWriterSettings();
            // Leaves the caller's stream open when the writer is disposed.
            settings.CloseOutput = false;
            using (XmlWriter xml = XmlWriter.Create(stream, settings))
            {
                xml.WriteStartDocument();
                xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xml.WriteStartElement("Workbook", Ss);
                // Declares the ss prefix for the spreadsheet namespace, so attributes such as Name
                // and Type are written as ss:Name and ss:Type.
                xml.WriteAttributeString("xmlns", "ss", null, Ss);
                xml.WriteStartElement("Worksheet", Ss);
                xml.WriteAttributeString("Name", Ss, "Parameters");
                xml.WriteStartElement("Table", Ss);
                foreach (string[] cells in this.GetExportRows())
                {
                    xml.WriteStartElement("Row", Ss);
                    foreach (string cell in cells)
                    {
                        xml.WriteStartElement("Cell", Ss);
                        xml.WriteStartElement("Data", Ss);
                        // Every cell is typed String, so numbers in the export stay text.
                        xml.WriteAttributeString("Type", Ss, "String");
                        xml.WriteString(cell);
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                    }

                    xml.WriteEndElement();
                }

                // Closes the Table, Worksheet and Workbook elements that are still open.
                xml.WriteEndDocument();
            }
        }

        /// <summary>Writes the shown parameters as a PDF of plain text lines.</summary>
        public void ExportToPdf(Stream stream)
        {
            List<string> lines = new List<string>();
            // The header, the description and a blank line lead the first page; null texts become
            // empty lines.
            lines.Add(this.PrintingHeader ?? string.Empty);
            lines.Add(this.PrintingDescription ?? string.Empty);
            lines.Add(string.Empty);
            foreach (string[] cells in this.GetExportRows())
            {
                // Cells are joined with two spaces and not padded, so columns line up only where
                // the texts have equal lengths.
                lines.Add(string.Join("  ", cells));
            }

            const int LinesPerPage = 70;
            // Ceiling division with at least one page: 150 lines give (150 + 69) / 70 = 3 pages,
            // and an empty list still gives 1.
            int pages = Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage);
            List<string> objects = new List<string>();
            StringBuilder kids = new StringBuilder();
            for (int page = 0; page < pages; page++)
            {
                // Objects are numbered 1 catalog, 2 page tree, 3 font; then page p takes 4 + 2p
                // for its page object and 5 + 2p for its content stream. With 3 pages the list is
                // "4 0 R 6 0 R 8 0 R ".
                kids.Append(4 + (2 * page)).Append(" 0 R ");
            }

            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            // Courier is one of the standard Type 1 fonts, so no font data is embedded.
            // WinAnsiEncoding matches the code page 1252 bytes written below.
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int page = 0; page < pages; page++)
            {
                // Uses a 7 point font and 9 point leading, with the first baseline at x 30, y 810.
                // With 70 lines the last baseline falls at 810 - 69 * 9 = 189, inside the page.
                StringBuilder text = new StringBuilder("BT /F1 7 Tf 9 TL 30 810 Td\n");
                for (int i = page * LinesPerPage; i < Math.Min(lines.Count, (page + 1) * LinesPerPage); i++)
                {
                    // Backslashes are escaped before parentheses, so the backslashes added for
                    // parentheses are not doubled. Each Tj draws one line and T* moves down by the
                    // leading.
                    text.Append('(').Append(lines[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                }

                text.Append("ET");
                // A MediaBox of 595 by 842 points is an A4 page in portrait.
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + (2 * page)) + " 0 R >>");
                // /Length must be the stream's byte count, so it is counted in code page 1252, the
                // same encoding the object is written in.
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream");
            }

            Encoding latin = Encoding.GetEncoding(1252);
            List<long> offsets = new List<long>();
            // The file is built in memory first, so each object's offset is its position from the
            // start of the file, wherever the target stream is positioned.
            using (MemoryStream pdf = new MemoryStream())
            {
                byte[] head = latin.GetBytes("%PDF-1.4\n");
                pdf.Write(head, 0, head.Length);
                for (int i = 0; i < objects.Count; i++)
                {
                    // Records the offset before the object is written, for the cross-reference
                    // table.
                    offsets.Add(pdf.Position);
                    byte[] obj = latin.GetBytes((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                    pdf.Write(obj, 0, obj.Length);
                }

                StringBuilder tail = new StringBuilder();
                // Entry 0 is the required free entry. Each entry has a 10-digit offset, a 5-digit
                // generation and a type, 20 bytes including the " \n" ending.
                tail.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    tail.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                }

                // pdf.Position here still points at the start of "xref", because the tail is not
                // written yet; that is the value startxref needs.
                tail.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(pdf.Position).Append("\n%%EOF\n");
                byte[] end = latin.GetBytes(tail.ToString());
                pdf.Write(end, 0, end.Length);
                // Copies the finished file into the caller's stream.
                pdf.WriteTo(stream);
            }
        }

        #endregion

        #region Private methods

        /// <summary>Whether a parameter passes the visibility, reserved, category and status filters.</summary>
        private bool IsShown(CAParameter par)
        {
            // Checks run in this order: hidden, drive programming, reserved, category, status.
            // Drive programming parameters are never shown, whatever the flags.
            if (!this.showHiddenParameters && (!par.IsVisible || par.IsHidden))
            {
                return false;
            }

            if (par.IsDriveProgramming)
            {
                return false;
            }

            // Reserved parameters are recognised by these exact category and subcategory captions.
            if (!this.showReservedParameters && (par.Category == "Z: Reserved" || par.SubCategory == "Z1: Reserved"))
            {
                return false;
            }

            if (this.categoryFilter != null)
            {
                // A top category matches by its caption alone; a subcategory needs both its
                // parent's caption and its own.
                bool match = (this.categoryFilter.Parent == null)
                    ? par.Category == this.categoryFilter.Caption
                    : (par.Category == this.categoryFilter.Parent.Caption && par.SubCategory == this.categoryFilter.Caption);
                if (!match)
                {
                    return false;
                }
            }

            // For example, a status of 3 passes a filter of 2, but a status of 4 does not.
            return this.statusFilter == 0 || (par.Status & this.statusFilter) != 0;
        }

        /// <summary>Fills the grid with the shown parameters, under category rows when asked.</summary>
        private void BuildRows()
        {
            if (this.grid == null)
            {
                return;
            }

            // Stays quiet while the rows are replaced, so the selection changes caused by clearing
            // and adding rows neither update the help pane nor raise ParameterSelected.
            this.updating = true;
            this.grid.Rows.Clear();
            List<CAParameter> shown = this.dataSource.FindAll(this.IsShown);
            if (this.useCategories)
            {
                // Grouped by category, then subcategory, in the order they first appear.
                List<string> categories = shown.Select(p => p.Category).Distinct().ToList();
                List<string> subCategories = shown.Select(p => p.SubCategory).Distinct().ToList();
                // Sorting by first-appearance index keeps categories in load order. OrderBy is
                // stable, so parameters inside one subcategory keep their load order. Subcategory
                // indexes come from the whole shown list, not from each category.
                shown = shown.OrderBy(p => categories.IndexOf(p.Category)).ThenBy(p => subCategories.IndexOf(p.SubCategory)).ToList();
            }

            string category = null;
            string subCategory = null;
            foreach (CAParameter par in shown)
            {
                // Without categories every parameter is open; with them, its category must be
                // expanded, either by the flag or by a double-click.
                bool open = !this.useCategories || this.expandAllCategories || this.expandedCategories.Contains(par.Category);
                // A category row is added at each change of category even when the category is
                // closed, so closed categories still show as a "+" row.
                if (this.useCategories && par.Category != category)
                {
                    category = par.Category;
                    subCategory = null;
                    this.AddCategoryRow(category, category, open);
                }

                // Subcategory rows appear only inside open categories and are indented by four
                // spaces. They carry the parent category as Tag, so double-clicking one toggles
                // its category.
                if (this.useCategories && this.useSubCategories && open && par.SubCategory != subCategory)
                {
                    subCategory = par.SubCategory;
                    this.AddCategoryRow("    " + subCategory, category, true);
                }

                if (open)
                {
                    DataGridViewRow row = this.grid.Rows[this.grid.Rows.Add()];
                    row.Tag = par;
                    if (par.HasOptions)
                    {
                        // Parameters with options get a combo box cell in place of the text cell,
                        // and UpdateRow fills its items.
                        row.Cells["CurrentValue"] = new DataGridViewComboBoxCell();
                    }

                    this.UpdateRow(row);
                }
            }

            // A rebuild leaves no row selected.
            this.grid.ClearSelection();
            this.updating = false;
        }

        /// <summary>Adds a category row, marked open or closed.</summary>
        private void AddCategoryRow(string caption, string category, bool open)
        {
            DataGridViewRow row = this.grid.Rows[this.grid.Rows.Add()];
            // A string Tag is what marks a category row throughout the control.
            row.Tag = category;
            row.ReadOnly = true;
            row.DefaultCellStyle.Font = new Font(this.grid.Font, FontStyle.Bold);
            row.DefaultCellStyle.BackColor = SystemColors.ControlLight;
            // The Index cell shows "-" for an open category and "+" for a closed one.
            row.Cells["Index"].Value = open ? "-" : "+";
            row.Cells["Description"].Value = caption;
        }

        /// <summary>Writes a parameter's texts into its row.</summary>
        private void UpdateRow(DataGridViewRow row)
        {
            CAParameter par = (CAParameter)row.Tag;
            int status = par.Status;
            // The letters always come in the order "!", "U", "D"; for example, status 5 gives "!D"
            // and status 0 gives an empty cell.
            row.Cells["Status"].Value = (((status & StatusConst) != 0) ? "!" : string.Empty) + (((status & StatusUser) != 0) ? "U" : string.Empty) + (((status & StatusDriveInUse) != 0) ? "D" : string.Empty);
            row.Cells["Index"].Value = par.Index;
            row.Cells["OD"].Value = par.DeviceAddress;
            row.Cells["Description"].Value = par.ShortDescription;
            row.Cells["DriveValue"].Value = par.DriveValueText;
            row.Cells["DefaultValue"].Value = par.DefaultValueText;
            row.Cells["Range"].Value = par.Range;
            // Hex parameters show no unit.
            row.Cells["Unit"].Value = par.IsHex ? string.Empty : par.Unit;
            row.Cells["Address"].Value = par.Address;
            row.Cells["RestartPower"].Value = par.NeedsRestart ? "*" : string.Empty;
            row.Cells["MoreInfo"].Value = (par.MoreInformationType != 0) ? "..." : string.Empty;

            string current = par.CurrentValueText;
            DataGridViewComboBoxCell combo = row.Cells["CurrentValue"] as DataGridViewComboBoxCell;
            if (combo != null)
            {
                combo.Items.Clear();
                foreach (ICAOption option in par.Options)
                {
                    combo.Items.Add(this.manager.FormatProvider.FormatOption(option));
                }

                // Adds the current text when it is not among the formatted options, since a combo
                // box cell holding a value outside its items raises a DataError.
                if (!combo.Items.Contains(current))
                {
                    combo.Items.Add(current);
                }
            }

            DataGridViewCell value = row.Cells["CurrentValue"];
            value.Value = current;
            // The cell is editable only when editing is enabled for the control and the parameter
            // itself allows it.
            value.ReadOnly = !(this.enableCellEditing && par.IsEditable);
            // Read-only takes precedence over the user-changed color, and Color.Empty falls back
            // to the grid's default background.
            value.Style.BackColor = value.ReadOnly ? this.readOnlyBackgroundColor : (((status & StatusUser) != 0) ? this.userConstantBackgroundColor : Color.Empty);
        }

        /// <summary>Re-reads the texts of every parameter row.</summary>
        private void UpdateValues()
        {
            if (this.manager == null)
            {
                return;
            }

            // Saves and restores updating, so a call from inside BuildRows or another quiet
            // section does not end that section early.
            bool wasUpdating = this.updating;
            this.updating = true;
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                // Skips the row being edited so a refresh does not overwrite what is being typed;
                // category rows have nothing to update.
                if (row.Tag is CAParameter && !(this.grid.IsCurrentCellInEditMode && this.grid.CurrentRow == row))
                {
                    this.UpdateRow(row);
                }
            }

            this.updating = wasUpdating;
        }

        /// <summary>Shows the drive value column only while online.</summary>
        private void UpdateColumns()
        {
            this.grid.Columns["DriveValue"].Visible = this.showDriveValueColumn && this.online;
        }

        /// <summary>Whether a typed value can be given to the parameter (a number, in range unless out of range is allowed).</summary>
        private bool IsValueAccepted(CAParameter par, string text)
        {
            // A NaN result from ParseCurrentValue means the text is not a number for this
            // parameter.
            double value = par.ParseCurrentValue(text);
            // AllowOutOfRange skips only the range check; a text that is not a number is refused
            // either way.
            return !double.IsNaN(value) && (this.AllowOutOfRange || par.CheckValid(value));
        }

        private void OnParameterChanged(CAParameter par)
        {
            // The handler is copied to a local before the null check, so a handler removed in
            // between does not lead to a call on null.
            EventHandler<ParameterChangedEventArgs> handler = this.ParameterChanged;
            if (handler != null)
            {
                handler(this, new ParameterChangedEventArgs(par.Parameter));
            }
        }

        private DataGridViewRow FindRow(CAParameter par)
        {
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                // Compares references, so only the exact CAParameter instance from dataSource
                // matches.
                if (row.Tag == par)
                {
                    return row;
                }
            }

            return null;
        }

        private void FocusRow(DataGridViewRow row)
        {
            if (row == null)
            {
                return;
            }

            this.grid.ClearSelection();
            // CurrentCell has to be a visible cell, so the first visible one in the row is used.
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible)
                {
                    this.grid.CurrentCell = cell;
                    break;
                }
            }

            // The selection was cleared above, so only this row ends up selected.
            row.Selected = true;
        }

        private int GetWidth(string column)
        {
            return this.grid.Columns[column].Width;
        }

        private void SetWidth(string column, int width)
        {
            // Widths below MinimumWidth are raised to it rather than refused.
            this.grid.Columns[column].Width = Math.Max(width, this.grid.Columns[column].MinimumWidth);
        }

        private void ApplySplitterPosition()
        {
            // Converts the pane height to a SplitterDistance: a height of 250, a pane of 100 and a
            // 4 pixel splitter give 146.
            int distance = this.split.Height - this.splitterPosition - this.split.SplitterWidth;
            // A distance that would break either panel's minimum size is skipped and the splitter
            // stays where it is. With the default 25 pixel minimums and a 250 pixel split, the
            // distance must lie between 26 and 224.
            if (distance > this.split.Panel1MinSize && distance < this.split.Height - this.split.Panel2MinSize)
            {
                this.split.SplitterDistance = distance;
            }
        }

        /// <summary>Selects an entry of a filter box by text (the first, "All", for null) without filtering again.</summary>
        private void SelectFilterBox(ToolStripComboBox box, string text)
        {
            bool wasUpdating = this.updating;
            this.updating = true;
            // Null means the first entry; a text that is not in the box gives -1 and leaves the
            // selection unchanged.
            int index = (text == null) ? 0 : box.Items.IndexOf(text);
            if (index >= 0 && index < box.Items.Count)
            {
                box.SelectedIndex = index;
            }

            this.updating = wasUpdating;
        }

        /// <summary>The header and the texts of the shown parameters, in the shown data columns.</summary>
        private List<string[]> GetExportRows()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in this.grid.Columns)
            {
                // MoreInfo is a button column and is left out of printouts and exports.
                if (column.Visible && column.Name != "MoreInfo")
                {
                    columns.Add(column);
                }
            }

            // Follows the column order the user sees, after any column moves.
            columns.Sort((a, b) => a.DisplayIndex - b.DisplayIndex);
            List<string[]> rows = new List<string[]>();
            rows.Add(columns.ConvertAll(c => c.HeaderText).ToArray());
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (row.Tag is CAParameter)
                {
                    // Null cells become empty strings. c.Index addresses the cell by the column's
                    // position in the collection, not by its display position.
                    rows.Add(columns.ConvertAll(c => Convert.ToString(row.Cells[c.Index].Value, CultureInfo.CurrentCulture).Trim()).ToArray());
                }
            }

            return rows;
        }

        private void ApplyPageSettings()
        {
            this.printDocument.DocumentName = this.PrintingHeader;
            this.printDocument.DefaultPageSettings.Landscape = this.PrintLanscape;
            // The paper is set only when the current printer offers the requested PaperKind;
            // otherwise the printer's default paper stays.
            foreach (PaperSize size in this.printDocument.PrinterSettings.PaperSizes)
            {
                if (size.Kind == this.PaperKind)
                {
                    this.printDocument.DefaultPageSettings.PaperSize = size;
                    break;
                }
            }
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The rows are rebuilt for each page from the grid as it is at that moment.
            List<string[]> rows = this.GetExportRows();
            float y = e.MarginBounds.Top;
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold))
            {
                // The header and description are drawn on the first page only, since printRow is 0
                // only there.
                if (this.printRow == 0)
                {
                    e.Graphics.DrawString(this.PrintingHeader ?? string.Empty, bold, Brushes.Black, e.MarginBounds.Left, y);
                    y += bold.GetHeight(e.Graphics);
                    e.Graphics.DrawString(this.PrintingDescription ?? string.Empty, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += 2 * font.GetHeight(e.Graphics);
                }

                int columns = rows[0].Length;
                // All columns get the same width, e.g. a 700 unit margin area with 10 columns
                // gives 70 each; each text is drawn inside its cell rectangle.
                float width = (columns == 0) ? 0 : (float)e.MarginBounds.Width / columns;
                // A row is drawn only if its full height fits above the bottom margin; printRow
                // carries the position over to the next page.
                while (this.printRow < rows.Count && y + font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        RectangleF cell = new RectangleF(e.MarginBounds.Left + (c * width), y, width, font.GetHeight(e.Graphics));
                        e.Graphics.DrawString(rows[this.printRow][c], font, Brushes.Black, cell);
                    }

                    y += font.GetHeight(e.Graphics);
                    this.printRow++;
                }

                // Asks for another page while rows remain.
                e.HasMorePages = this.printRow < rows.Count;
            }
        }

        #endregion

        #region Grid events

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // Ignores selection changes made by the control itself.
            if (this.updating)
            {
                return;
            }

            if (this.ParameterHelpVisible && this.showHelp)
            {
                // The help page is refreshed only while the pane is shown.
                this.webBrowser.DocumentText = this.CurrentHelpDescription;
            }

            EventHandler<ParameterSelectedEventArgs> handler = this.ParameterSelected;
            if (handler == null)
            {
                return;
            }

            ICAParameter[] selected = this.SelectedParameters;
            // When a category row is current, the event is raised with no parameters. When there
            // is neither a category row nor a selected parameter, no event is raised.
            if (this.grid.CurrentRow != null && this.grid.CurrentRow.Tag is string)
            {
                handler(this, new ParameterSelectedEventArgs());
            }
            else if (selected.Length > 0)
            {
                handler(this, new ParameterSelectedEventArgs(selected));
            }
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Raises ParameterEditing only for parameter rows.
            CAParameter par = this.grid.Rows[e.RowIndex].Tag as CAParameter;
            EventHandler<ParameterSelectedEventArgs> handler = this.ParameterEditing;
            if (par != null && handler != null)
            {
                handler(this, new ParameterSelectedEventArgs(new ICAParameter[] { par.Parameter }));
            }
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            CAParameter par = this.grid.Rows[e.RowIndex].Tag as CAParameter;
            // Only an open edit of the value column is checked, so cell writes made by the code
            // pass through.
            if (this.updating || par == null || this.grid.Columns[e.ColumnIndex].Name != "CurrentValue" || !this.grid.IsCurrentCellInEditMode)
            {
                return;
            }

            string text = Convert.ToString(e.FormattedValue, CultureInfo.CurrentCulture);
            if (!this.IsValueAccepted(par, text))
            {
                // The edit stays open until the value is corrected or the edit is cancelled (Esc).
                this.grid.Rows[e.RowIndex].ErrorText = par.Index + ": " + text + " (" + par.Range + ")";
                // Cancelling keeps the focus in the cell, and the row's ErrorText shows the index,
                // the typed text and the range.
                e.Cancel = true;
            }
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is negative for header cells.
            if (this.updating || e.RowIndex < 0 || this.grid.Columns[e.ColumnIndex].Name != "CurrentValue")
            {
                return;
            }

            DataGridViewRow row = this.grid.Rows[e.RowIndex];
            CAParameter par = row.Tag as CAParameter;
            if (par == null)
            {
                return;
            }

            row.ErrorText = string.Empty;
            string text = Convert.ToString(row.Cells[e.ColumnIndex].Value, CultureInfo.CurrentCulture);
            // The parameter is written and the event raised only when the text really differs, so
            // choosing the same value again does nothing.
            if (text != par.CurrentValueText)
            {
                par.CurrentValueText = text;
                this.OnParameterChanged(par);
            }

            // UpdateRow writes CurrentValue again, which raises CellValueChanged; updating stops
            // that from recursing.
            this.updating = true;
            this.UpdateRow(row);
            this.updating = false;
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow row = this.grid.Rows[e.RowIndex];
            CAParameter par = row.Tag as CAParameter;
            EventHandler<MoreInfoEventArgs> handler = this.MoreInfoClicked;
            // Fires only for a click in the MoreInfo column of a parameter that has more
            // information, the same condition under which UpdateRow shows "...".
            if (par != null && handler != null && this.grid.Columns[e.ColumnIndex].Name == "MoreInfo" && par.MoreInformationType != 0)
            {
                handler(this, new MoreInfoEventArgs(par.MoreInfo, par.MoreInformationType, par.Parameter));
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string category = (e.RowIndex < 0) ? null : this.grid.Rows[e.RowIndex].Tag as string;
            // With every category open there is nothing to toggle.
            if (category == null || this.expandAllCategories)
            {
                return;
            }

            // Remove returns false when the category was closed, and in that case it is opened.
            if (!this.expandedCategories.Remove(category))
            {
                this.expandedCategories.Add(category);
            }

            this.BuildRows();
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value text that is not among a combo box's items is shown as it is.
            e.ThrowException = false;
        }

        private void CategoryBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                // Entry 0, "All", means no category.
                string caption = (this.categoryBox.SelectedIndex > 0) ? (string)this.categoryBox.SelectedItem : null;
                CAParameter par = (caption == null) ? null : this.dataSource.Find(p => p.Category == caption);
                // Takes the ICACategory object from the first parameter with that caption, through
                // the ICAParameter view of CAParameter. A parameter without a category leaves the
                // filter empty.
                ICACategory category = (par == null || ((ICAParameter)par).Category == null) ? null : ((ICAParameter)par).Category;
                // Filters on the top category, even when the object found is a subcategory.
                this.ApplyCategoryFilter((category != null && category.Parent != null) ? category.Parent : category);
            }
        }

        private void StatusBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.updating && this.statusBox.SelectedIndex >= 0)
            {
                // The box index doubles as an index into StatusFilterMasks, which lists the masks
                // in the same order as the names.
                this.ApplyStatusFilter(StatusFilterMasks[this.statusBox.SelectedIndex]);
            }
        }

        private void PopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventHandler<PopupMenuShowingEventArgs> handler = this.PopupMenuShowing;
            if (handler != null)
            {
                // The host's handler runs before the items are rebuilt, so it can change Visible,
                // Enabled or captions for this opening.
                handler(this, new PopupMenuShowingEventArgs(this.SelectedParameters));
            }

            // The menu is rebuilt from popupItems each time it opens.
            this.popupMenu.Items.Clear();
            foreach (DXMenuItem item in this.popupItems)
            {
                if (!item.Visible)
                {
                    continue;
                }

                // No separator is placed before the first visible item.
                if (this.groupStarts.Contains(item) && this.popupMenu.Items.Count > 0)
                {
                    this.popupMenu.Items.Add(new ToolStripSeparator());
                }

                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image);
                menuItem.Enabled = item.Enabled;
                DXMenuItem clicked = item;
                // The handler captures the DXMenuItem, so the click is dispatched on that item's
                // Tag.
                menuItem.Click += delegate { this.OnPopupMenuItemClick(clicked); };
                this.popupMenu.Items.Add(menuItem);
            }

            // With no visible items the menu does not open.
            e.Cancel = this.popupMenu.Items.Count == 0;
        }

        private void OnPopupMenuItemClick(DXMenuItem item)
        {
            // Only Copy, Paste and Select all have built-in actions here. Every click, these
            // included, is then reported through PopupMenuItemClicked.
            switch ((string)item.Tag)
            {
                case CopyItemId:
                    this.Copy();
                    break;
                case PasteItemId:
                    this.Paste();
                    break;
                case SelectAllItemId:
                    this.SelectAllParameters();
                    break;
            }

            EventHandler<PopupMenuItemEventArgs> handler = this.PopupMenuItemClicked;
            if (handler != null)
            {
                // SelectedParameters is read after the built-in action, so after Select all it
                // holds every shown parameter.
                handler(this, new PopupMenuItemEventArgs(new PEPopupMenuItem(item), this.SelectedParameters));
            }
        }

        /// <summary>Keeps the help pane's height when the control is resized.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Keeps the help pane at splitterPosition pixels as the control's height changes, but
            // only while the pane is shown.
            if (this.split != null && !this.split.Panel2Collapsed)
            {
                this.ApplySplitterPosition();
            }
        }

        #endregion

        #region Component

        /// <summary>
        /// Creates the columns from the name, header and width table; among the text columns only
        /// CurrentValue is editable, and OD and DriveValue start hidden. The filter bar also starts
        /// hidden. The split keeps Panel2, the help pane, fixed on resize, so the grid takes any
        /// extra height.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.split = new SplitContainer();
            this.webBrowser = new WebBrowser();
            this.filterBar = new ToolStrip();
            this.categoryBox = new ToolStripComboBox();
            this.statusBox = new ToolStripComboBox();
            this.popupMenu = new ContextMenuStrip();
            this.split.SuspendLayout();
            this.SuspendLayout();

            this.filterBar.Dock = DockStyle.Top;
            this.filterBar.GripStyle = ToolStripGripStyle.Hidden;
            this.filterBar.Visible = false;
            this.categoryBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.categoryBox.Items.Add(StatusFilterNames[0]);
            this.categoryBox.SelectedIndex = 0;
            this.categoryBox.SelectedIndexChanged += new EventHandler(this.CategoryBox_SelectedIndexChanged);
            this.statusBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.statusBox.Items.AddRange(StatusFilterNames);
            this.statusBox.SelectedIndex = 0;
            this.statusBox.SelectedIndexChanged += new EventHandler(this.StatusBox_SelectedIndexChanged);
            this.filterBar.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("Category"), this.categoryBox, new ToolStripLabel("Status"), this.statusBox });

            string[,] columns =
            {
                { "Status", string.Empty, "22" }, { "Index", "Index", "55" }, { "OD", "OD", "60" }, { "Description", "Description", "200" },
                { "CurrentValue", "Value", "128" }, { "DriveValue", "Drive value", "132" }, { "DefaultValue", "Default", "133" },
                { "Range", "Range", "74" }, { "Unit", "Unit", "75" }, { "Address", "Address", "93" }, { "RestartPower", "Restart", "40" }
            };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = columns[i, 0];
                column.HeaderText = columns[i, 1];
                column.Width = int.Parse(columns[i, 2], CultureInfo.InvariantCulture);
                column.ReadOnly = column.Name != "CurrentValue";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.grid.Columns.Add(column);
            }

            DataGridViewButtonColumn moreInfo = new DataGridViewButtonColumn();
            moreInfo.Name = "MoreInfo";
            moreInfo.HeaderText = string.Empty;
            moreInfo.Width = 20;
            this.grid.Columns.Add(moreInfo);
            this.grid.Columns["OD"].Visible = false;
            this.grid.Columns["DriveValue"].Visible = false;

            this.grid.Dock = DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.RowHeadersVisible = true;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.MultiSelect = true;
            this.grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.grid.ContextMenuStrip = this.popupMenu;
            this.grid.SelectionChanged += new EventHandler(this.Grid_SelectionChanged);
            this.grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Grid_CellBeginEdit);
            this.grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.Grid_CellValidating);
            this.grid.CellLeave += (s, e) => this.grid.Rows[e.RowIndex].ErrorText = string.Empty;
            this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.Grid_CellValueChanged);
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.Grid_CellContentClick);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.Grid_CellDoubleClick);
            this.grid.DataError += new DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.popupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PopupMenu_Opening);

            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.split.Dock = DockStyle.Fill;
            this.split.Orientation = Orientation.Horizontal;
            this.split.FixedPanel = FixedPanel.Panel2;
            this.split.Panel1.Controls.Add(this.grid);
            this.split.Panel2.Controls.Add(this.webBrowser);

            this.Controls.Add(this.split);
            this.Controls.Add(this.filterBar);
            this.Name = "PEControl";
            this.Size = new Size(400, 250);
            this.split.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
