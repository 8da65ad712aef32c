/*
 * A WinForms user control for editing a set of ColumnInfo objects in place: their list order,
 * their visibility and their width. The constructor loads localized texts and then fills a checked
 * list, sorted by IndexOrder, with one item per named column. A dictionary links each list item
 * back to its ColumnInfo, and every handler finds its column through that map using the selected
 * index or the event index. Check changes write Visible, the spin editor writes Width of the
 * selected column, and Up/Down swap items and renumber IndexOrder. Each edit goes straight into
 * the caller's objects, before OK or Cancel is pressed.
 */
namespace Omron.Controls.AutoTune.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors;

    public class Details : System.Windows.Forms.UserControl
    {
        #region Constant Declarations

        /// <summary>
        /// Width applied by the Default button and shown in the range label. It lies inside the
        /// spin editor's 1..65535 range, so setting the editor to it is accepted.
        /// </summary>
        private const int DefaultColumnWidth = 100;
        /// <summary>
        /// This must match the spin editor's MinValue and MaxValue (1 and 65535). It is only
        /// display text for the range label.
        /// </summary>
        private const string DefaultColumnRange = "1 - 65535";

        #endregion Constant Declarations

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        #region Designer Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit Dispose call, not when disposing
            // is false.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the list's ItemCheck and SelectedIndexChanged events, each
        /// button's Click, and the spin editor's ValueChanged to the handlers below. The
        /// BeginInit/EndInit pairs bracket the list and spin editor setup. Button and label texts
        /// are left empty here and filled in later by LoadStrings.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDetailsSelect = new DevExpress.XtraEditors.LabelControl();
            this.lblDetailsTitle = new DevExpress.XtraEditors.LabelControl();
            this.columnCheckList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnShow = new DevExpress.XtraEditors.SimpleButton();
            this.btnHide = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblWidth = new DevExpress.XtraEditors.LabelControl();
            this.colWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.btnShowAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnHideAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnDefault = new DevExpress.XtraEditors.SimpleButton();
            this.lblRangeDefault = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.columnCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colWidthEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDetailsSelect
            // 
            this.lblDetailsSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDetailsSelect.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblDetailsSelect.Location = new System.Drawing.Point(12, 12);
            this.lblDetailsSelect.Name = "lblDetailsSelect";
            this.lblDetailsSelect.Size = new System.Drawing.Size(233, 0);
            this.lblDetailsSelect.TabIndex = 0;
            // 
            // lblDetailsTitle
            // 
            this.lblDetailsTitle.Location = new System.Drawing.Point(12, 43);
            this.lblDetailsTitle.Name = "lblDetailsTitle";
            this.lblDetailsTitle.Size = new System.Drawing.Size(0, 13);
            this.lblDetailsTitle.TabIndex = 1;
            // 
            // columnCheckList
            // 
            this.columnCheckList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columnCheckList.Location = new System.Drawing.Point(12, 62);
            this.columnCheckList.Name = "columnCheckList";
            this.columnCheckList.Size = new System.Drawing.Size(114, 313);
            this.columnCheckList.TabIndex = 2;
            this.columnCheckList.SelectedIndexChanged += new System.EventHandler(this.ColumnCheckList_SelectedIndexChanged);
            this.columnCheckList.ItemCheck += new ItemCheckEventHandler(this.ColumnCheckList_ItemCheck);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Location = new System.Drawing.Point(141, 62);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(95, 23);
            this.btnUp.TabIndex = 3;
            this.btnUp.Click += new System.EventHandler(this.BtnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(141, 101);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(95, 23);
            this.btnDown.TabIndex = 4;
            this.btnDown.Click += new System.EventHandler(this.BtnDown_Click);
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShow.Location = new System.Drawing.Point(141, 142);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(95, 23);
            this.btnShow.TabIndex = 5;
            this.btnShow.Click += new System.EventHandler(this.BtnShow_Click);
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.Location = new System.Drawing.Point(141, 183);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(95, 23);
            this.btnHide.TabIndex = 6;
            this.btnHide.Click += new System.EventHandler(this.BtnHide_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(31, 444);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(141, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // lblWidth
            // 
            this.lblWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWidth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblWidth.Location = new System.Drawing.Point(16, 397);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(88, 0);
            this.lblWidth.TabIndex = 9;
            // 
            // colWidthEdit
            // 
            this.colWidthEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.colWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.colWidthEdit.Location = new System.Drawing.Point(138, 376);
            this.colWidthEdit.Name = "colWidthEdit";
            this.colWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.colWidthEdit.Properties.Mask.EditMask = "f0";
            this.colWidthEdit.Properties.Mask.ShowPlaceHolders = false;
            this.colWidthEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.colWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.colWidthEdit.Size = new System.Drawing.Size(98, 20);
            this.colWidthEdit.TabIndex = 10;
            this.colWidthEdit.ValueChanged += new System.EventHandler(this.ColWidthEdit_ValueChanged);
            // 
            // btnShowAll
            // 
            this.btnShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowAll.Location = new System.Drawing.Point(141, 222);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(95, 23);
            this.btnShowAll.TabIndex = 11;
            this.btnShowAll.Click += new System.EventHandler(this.BtnShowAll_Click);
            // 
            // btnHideAll
            // 
            this.btnHideAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHideAll.Location = new System.Drawing.Point(141, 261);
            this.btnHideAll.Name = "btnHideAll";
            this.btnHideAll.Size = new System.Drawing.Size(95, 23);
            this.btnHideAll.TabIndex = 12;
            this.btnHideAll.Click += new System.EventHandler(this.BtnHideAll_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefault.Location = new System.Drawing.Point(141, 299);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(95, 23);
            this.btnDefault.TabIndex = 13;
            this.btnDefault.Click += new System.EventHandler(this.BtnDefault_Click);
            // 
            // lblRangeDefault
            // 
            this.lblRangeDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRangeDefault.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRangeDefault.Location = new System.Drawing.Point(138, 332);
            this.lblRangeDefault.Name = "lblRangeDefault";
            this.lblRangeDefault.Size = new System.Drawing.Size(98, 35);
            this.lblRangeDefault.TabIndex = 14;
            this.lblRangeDefault.Text = "text";
            // 
            // Details
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRangeDefault);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnHideAll);
            this.Controls.Add(this.btnShowAll);
            this.Controls.Add(this.colWidthEdit);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.columnCheckList);
            this.Controls.Add(this.lblDetailsTitle);
            this.Controls.Add(this.lblDetailsSelect);
            this.MinimumSize = new System.Drawing.Size(250, 480);
            this.Name = "Details";
            this.Size = new System.Drawing.Size(257, 482);
            ((System.ComponentModel.ISupportInitialize)(this.columnCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colWidthEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblDetailsSelect;
        private DevExpress.XtraEditors.LabelControl lblDetailsTitle;
        /// <summary>
        /// Holds one item per linked column. Its item order is the column order that
        /// UpdateColumnInfos writes back as IndexOrder.
        /// </summary>
        private CheckedListBoxControl columnCheckList;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnShow;
        private DevExpress.XtraEditors.SimpleButton btnHide;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lblWidth;
        /// <summary>
        /// Edits the width of whichever column is selected in the list. Its value is overwritten on
        /// each selection change.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit colWidthEdit;
        private DevExpress.XtraEditors.SimpleButton btnShowAll;
        private DevExpress.XtraEditors.SimpleButton btnHideAll;
        private DevExpress.XtraEditors.SimpleButton btnDefault;
        private DevExpress.XtraEditors.LabelControl lblRangeDefault;

        #endregion Designer Code

        #endregion

        #region Members

        /// <summary>
        /// The ColumnInfo objects in this collection are the ones whose Visible, Width and
        /// IndexOrder the handlers change.
        /// </summary>
        private ICollection<ColumnInfo> columnInformation;
        /// <summary>
        /// Maps each list item to its column, so every item in the list must be a key here for
        /// lookups by selected index to find its column.
        /// </summary>
        private Dictionary<CheckedListBoxItem, ColumnInfo> columnsDictionary;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Details()
        {
            this.InitializeComponent();
            // Created after the designer setup, so an instance built with the parameterless
            // constructor still has an empty, non-null map for the handlers' TryGetValue calls.
            this.columnsDictionary = new Dictionary<CheckedListBoxItem, ColumnInfo>();
        }

        /// <summary>
        /// Initializes a new instance of the Details class.
        /// </summary>
        public Details(ICollection<ColumnInfo> columnCollection) : this()
        {
            // The caller's collection is held as is, and ColumnInfoList returns the same
            // reference. With the parameterless constructor it stays null and the list is empty.
            this.columnInformation = columnCollection;
            this.LoadStrings();
            // Fills the list and the map from the collection, then sets the initial editor and
            // button states.
            this.InitializeColumnList();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Reading this after the dialog closes gives the same objects, now carrying any edits made
        /// in the control.
        /// </summary>
        public ICollection<ColumnInfo> ColumnInfoList
        {
            get { return columnInformation; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Items are kept sorted by IndexOrder as they are added, a simple insertion sort. Columns
        /// that are null or have no Name are left out of both the list and the dictionary.
        /// </summary>
        private void AddColumnLink(ColumnInfo column)
        {
            if ((column != null) && !String.IsNullOrEmpty(column.Name))
            {
                // Starts as the full caption. The split below then cuts it down.
                String colCaption = column.ColumnCaption;
                // Only the caption text before the first '[' is shown. For example, "Gain [dB]"
                // shows as "Gain " with its trailing space.
                String[] strings = column.ColumnCaption.Split(new char[] {'['});
                if (strings.Length > 0)
                {
                    colCaption = strings[0];
                }
                // The initial check mark comes from the column's Visible flag.
                CheckedListBoxItem columnItem = new CheckedListBoxItem(colCaption, column.Visible);

                // The first linked column needs no comparison, because there is nothing yet to
                // sort against.
                if (columnCheckList.Items.Count == 0)
                {
                    columnCheckList.Items.Add(columnItem);
                }
                else
                {
                    ColumnInfo columnInfo;
                    // Worked example: with items of order 1 and 3, adding order 2 fails 2<1 at
                    // i=0, is not last there, and is inserted at i=1, giving 1, 2, 3. Adding order
                    // 5 instead fails both comparisons, reaches the last item at i=1 and is
                    // appended.
                    for (int i = 0; i < columnCheckList.Items.Count; i++)
                    {
                        CheckedListBoxItem current = columnCheckList.Items[i];
                        if (columnsDictionary.TryGetValue(current, out columnInfo))
                        {
                            // The comparison is strict, so a column whose IndexOrder equals an
                            // existing one goes after it. Ties therefore keep collection order.
                            if (column.IndexOrder < columnInfo.IndexOrder)
                            {
                                columnCheckList.Items.Insert(i, columnItem);
                                break;
                            }
                            // Reached only when no existing item has a higher order, so the new
                            // column is appended at the end.
                            if (i == (columnCheckList.Items.Count - 1))
                            {
                                columnCheckList.Items.Add(columnItem);
                                break;
                            }
                        }
                    }
                }
                // The entry is added only after the item is placed, so the loop above compares
                // against already linked columns only.
                columnsDictionary.Add(columnItem, column);
            }
        }

        /// <summary>
        /// Closes the hosting form with Cancel. Without a parent form the click does nothing.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                // DialogResult is set before Close so that a caller of ShowDialog reads Cancel.
                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.ParentForm.Close();
            }
        }

        private void BtnDefault_Click(object sender, EventArgs e)
        {
            // Every linked column is reset, hidden ones and unselected ones included, not just the
            // selected column.
            foreach (KeyValuePair<CheckedListBoxItem, ColumnInfo> pair in this.columnsDictionary)
            {
                pair.Value.Width = DefaultColumnWidth;
            }

            ColumnInfo columnInfo;
            int selectedIndex = this.columnCheckList.SelectedIndex;
            // The editor is updated only when a valid selection maps to a column. The loop has
            // already written the default width, so it does not matter whether the editor raises
            // ValueChanged when its value was already the default.
            if ((selectedIndex < this.columnCheckList.ItemCount) && (selectedIndex >= 0))
            {
                if (this.columnsDictionary.TryGetValue(this.columnCheckList.Items[this.columnCheckList.SelectedIndex], out columnInfo))
                {
                    // Setting the editor raises ColWidthEdit_ValueChanged, which writes the same
                    // default width back to the selected column.
                    this.colWidthEdit.Value = DefaultColumnWidth;
                }
            }
        }

        private void BtnDown_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.columnCheckList.SelectedIndex;
            // The last item cannot move down, and no selection (-1) is excluded.
            if (selectedIndex >= 0 && (selectedIndex < this.columnCheckList.Items.Count - 1))
            {
                CheckedListBoxItem current = this.columnCheckList.Items[selectedIndex];
                if (current != null)
                {
                    // The dictionary is keyed by the list item object, so the moved column gets a
                    // new item and its entry is re-keyed to it below. Otherwise later lookups for
                    // this column would miss.
                    CheckedListBoxItem next = new CheckedListBoxItem(current.Value, current.CheckState, current.Enabled);
                    // Example: with A, B, C and A selected at index 0, the list becomes B, A', C,
                    // where A' is the new item for A. A' is then selected at index 1.
                    columnCheckList.Items[selectedIndex] = columnCheckList.Items[selectedIndex + 1];
                    columnCheckList.Items[selectedIndex + 1] = next;

                    ColumnInfo value;
                    // The neighbour swapped into selectedIndex keeps its own item and entry. Only
                    // the moved column needs re-keying.
                    if (this.columnsDictionary.TryGetValue(current, out value))
                    {
                        this.columnsDictionary.Remove(current);
                        this.columnsDictionary.Add(next, value);
                        // Renumbering runs only once the moved column is found in the map, so
                        // IndexOrder then matches the new list positions.
                        this.UpdateColumnInfos();
                    }
                    // Moving the selection keeps it on the moved column and refreshes the width
                    // editor and button states for it.
                    this.columnCheckList.SelectedIndex = selectedIndex + 1;
                }
            }
        }

        private void BtnHide_Click(object sender, EventArgs e)
        {
            if (this.columnCheckList.SelectedIndex >= 0)
            {
                // The resulting ItemCheck sets Visible to false and switches the Show/Hide button
                // states.
                this.columnCheckList.SetItemChecked(this.columnCheckList.SelectedIndex, false);
            }
        }

        private void BtnHideAll_Click(object sender, EventArgs e)
        {
            // Each SetItemChecked raises ItemCheck, which is where Visible is recorded.
            for (int i = 0; i < this.columnCheckList.Items.Count; i++)
            {
                // Every item ends up unchecked, so the Show/Hide states left by the last ItemCheck
                // also fit the selected item.
                this.columnCheckList.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Closes the hosting form with OK. Without a parent form the click does nothing.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                // DialogResult is set before Close so that a caller of ShowDialog reads OK.
                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.ParentForm.Close();
            }
        }

        private void BtnShow_Click(object sender, EventArgs e)
        {
            if (this.columnCheckList.SelectedIndex >= 0)
            {
                // The resulting ItemCheck sets Visible to true and switches the Show/Hide button
                // states.
                this.columnCheckList.SetItemChecked(this.columnCheckList.SelectedIndex, true);
            }
        }

        private void BtnShowAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.columnCheckList.Items.Count; i++)
            {
                // As with Hide All, the uniform end state keeps the Show/Hide states consistent
                // with whatever item is selected.
                this.columnCheckList.SetItemChecked(i, true);
            }
        }

        private void BtnUp_Click(object sender, EventArgs e)
        {
            int selectedIndex = columnCheckList.SelectedIndex;
            // The first item cannot move up. The upper bound guards against a stale selected
            // index.
            if (selectedIndex > 0 && (selectedIndex < this.columnCheckList.Items.Count))
            {
                CheckedListBoxItem current = this.columnCheckList.Items[selectedIndex];
                if (current != null)
                {
                    // Mirrors BtnDown_Click: the moved column goes in as a new item, and its
                    // dictionary entry is moved to that item.
                    CheckedListBoxItem previous = new CheckedListBoxItem(current.Value, current.CheckState, current.Enabled);
                    // Example: with A, B, C and C selected at index 2, the list becomes A, C', B,
                    // and C' is then selected at index 1.
                    columnCheckList.Items[selectedIndex] = columnCheckList.Items[selectedIndex - 1];
                    columnCheckList.Items[selectedIndex - 1] = previous;

                    ColumnInfo value;
                    if (this.columnsDictionary.TryGetValue(current, out value))
                    {
                        this.columnsDictionary.Remove(current);
                        this.columnsDictionary.Add(previous, value);
                        this.UpdateColumnInfos();
                    }
                    // Selecting the moved column's new position refreshes the width editor and the
                    // Up/Down states for it.
                    this.columnCheckList.SelectedIndex = selectedIndex - 1;
                }
            }
        }

        private void ColumnCheckList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ColumnInfo value;
            // The item is found by e.Index, which need not be the selected item, so the Show/Hide
            // states follow the item whose check changed.
            if ((e != null) && this.columnsDictionary.TryGetValue(this.columnCheckList.Items[e.Index], out value))
            {
                // e.State is the state being applied, so Visible and the Show/Hide buttons follow
                // the new check. Indeterminate leaves the column unchanged.
                switch (e.State)
                {
                    case System.Windows.Forms.CheckState.Checked:
                        value.Visible = true;
                        // The column is now visible, so only Hide stays available.
                        this.btnShow.Enabled = false;
                        this.btnHide.Enabled = true;
                        break;

                    case System.Windows.Forms.CheckState.Unchecked:
                        value.Visible = false;
                        this.btnShow.Enabled = true;
                        this.btnHide.Enabled = false;
                        break;

                    case System.Windows.Forms.CheckState.Indeterminate:
                        break;

                    default:
                        break;
                }
            }
        }

        private void ColumnCheckList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ColumnInfo columnInfo;
            int selectedIndex = this.columnCheckList.SelectedIndex;
            if (selectedIndex >= 0 && (selectedIndex < this.columnCheckList.ItemCount))
            {
                CheckedListBoxItem listBoxItem = this.columnCheckList.Items[selectedIndex];
                if (this.columnsDictionary.TryGetValue(listBoxItem, out columnInfo))
                {
                    // This also raises ColWidthEdit_ValueChanged, which writes the same width back
                    // to this column.
                    this.colWidthEdit.Value = columnInfo.Width;
                    // Show and Hide are set from the item's current check state, so exactly one of
                    // them is enabled.
                    bool boolItem = System.Windows.Forms.CheckState.Checked == listBoxItem.CheckState;
                    this.btnShow.Enabled = !boolItem;
                    this.btnHide.Enabled = boolItem;
                }
            }
            // With no selection (-1), Up stays enabled, and BtnUp_Click's own bounds check makes
            // the click do nothing.
            this.btnUp.Enabled = !(this.columnCheckList.SelectedIndex == 0);
            // With an empty list, SelectedIndex -1 equals Count-1 (-1), so Down is disabled. With
            // items present but nothing selected, Down stays enabled, and BtnDown_Click's bounds
            // check ignores the click.
            this.btnDown.Enabled = !(this.columnCheckList.SelectedIndex == this.columnCheckList.Items.Count - 1);
        }

        private void ColWidthEdit_ValueChanged(object sender, EventArgs e)
        {
            ColumnInfo columnInfo;
            int selectedIndex = this.columnCheckList.SelectedIndex;
            // With no selection the edit changes no column and stays only in the editor.
            if ((selectedIndex < this.columnCheckList.ItemCount) && (selectedIndex >= 0))
            {
                // Only the selected column gets the new width.
                if (this.columnsDictionary.TryGetValue(this.columnCheckList.Items[this.columnCheckList.SelectedIndex], out columnInfo))
                {
                    // The spin editor's range of 1..65535 and its "f0" mask keep this cast within
                    // int, with no fraction to drop.
                    columnInfo.Width = (int)this.colWidthEdit.Value;
                }
            }
        }

        private void InitializeColumnList()
        {
            // Only the dictionary is cleared, not the list items. This runs once, from the
            // constructor.
            this.columnsDictionary.Clear();
            if (this.columnInformation != null)
            {
                foreach (ColumnInfo columnInfo in this.columnInformation)
                {
                    // Enumeration order decides where columns with equal IndexOrder end up, and
                    // null or unnamed entries are skipped inside.
                    this.AddColumnLink(columnInfo);
                }
            }
            // Loading items raises no selection event, so this is called directly to set the
            // initial width and button states.
            this.ColumnCheckList_SelectedIndexChanged(columnCheckList, EventArgs.Empty);
        }

        private void LoadStrings()
        {
            // Every visible text comes from the shared resource class, so labels follow the
            // current UI culture.
            this.lblDetailsSelect.Text = Omron.Common.Resources.Resources.Control_AutoTune_resDetailsSelect;
            this.lblDetailsTitle.Text = Omron.Common.Resources.Resources.Control_AutoTune_resDetails;
            this.btnUp.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMoveUp;
            this.btnDown.Text = Omron.Common.Resources.Resources.Control_AutoTune_resMoveDown;
            this.btnShow.Text = Omron.Common.Resources.Resources.Control_AutoTune_resShow;
            this.btnHide.Text = Omron.Common.Resources.Resources.Control_AutoTune_resHide;
            this.btnOk.Text = Omron.Common.Resources.Resources.Control_AutoTune_resOk;
            this.btnCancel.Text = Omron.Common.Resources.Resources.Control_AutoTune_resCancel;
            this.btnShowAll.Text = Omron.Common.Resources.Resources.Control_AutoTune_resShowAll;
            this.btnHideAll.Text = Omron.Common.Resources.Resources.Control_AutoTune_resHideAll;
            this.btnDefault.Text = Omron.Common.Resources.Resources.Control_AutoTune_resDefault;
            this.lblWidth.Text = Omron.Common.Resources.Resources.Control_AutoTune_resWidthofColumn;
            // The range text and the default width are passed to the resource format string as
            // arguments 0 and 1.
            this.lblRangeDefault.Text = String.Format(CultureInfo.CurrentCulture, 
                Omron.Common.Resources.Resources.Control_AutoTune_resRangeDefault, 
                DefaultColumnRange, 
                DefaultColumnWidth);
            // The control's own Text is set to the same resource as the selection prompt label.
            this.Text = Omron.Common.Resources.Resources.Control_AutoTune_resDetailsSelect;
        }

        /// <summary>
        /// Rewrites IndexOrder from list position, so orders always run 0..n-1 after a move. For
        /// example, orders 5, 10, 20 become 0, 1, 2.
        /// </summary>
        private void UpdateColumnInfos()
        {
            for (int i = 0; i < columnCheckList.Items.Count; i++)
            {
                CheckedListBoxItem current = columnCheckList.Items[i];
                ColumnInfo value;
                // Items missing from the map are skipped but still count toward position, so the
                // numbers follow list position, not a count of mapped items.
                if (this.columnsDictionary.TryGetValue(current, out value))
                {
                    value.IndexOrder = i;
                }
            }
        }

        #endregion Methods
    }
}
