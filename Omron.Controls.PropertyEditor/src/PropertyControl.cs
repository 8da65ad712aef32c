/*
 * Shows ICAParameter and ICABlockArgument objects as editable rows of a DevExpress vertical grid,
 * grouped under category rows, with an HTML help pane below the grid. Callers fill the grid
 * through the AddParameter overloads, each of which finds or creates a category row through
 * GetCategoryRow and adds an EditorRow whose Tag holds the source object. Grid events do the rest:
 * focusing a row records the selection and shows its long description, ShowingEditor and
 * CustomRecordCellEdit choose and fill the one shared combo box or text editor, ValidateInput
 * checks typed numbers against the allowed range, and CellValueChanged writes the parsed number
 * back to the object and raises a changed event. The categories dictionary has to stay in step
 * with the grid's top-level rows, which AddCategory and RemoveAllParameters both update together.
 */
namespace Omron.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Globalization;
    using System.Diagnostics;

    using Omron.Common;
    using Omron.Common.DataModel;
    using Omron.Common.CXDrive.Resources;

    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraVerticalGrid.Rows;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Events;

    // ------------------------------------------------------------------------------------
    public partial class PropertyControl : UserControl
    {

        #region Events

        /// <summary>
        /// Raised from OnGridControlCellValueChanged after the argument's CurrentValue and
        /// IsCustomValue have been written; the event args carry the changed argument.
        /// </summary>
        [Description("This event is raised when a block argument has been changed")]
        [Category("Parameters")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public event EventHandler<BlockArgumentChangedEventArgs> BlockArgumentChanged;


        /// <summary>
        /// Raised when focus moves to a row tagged with a block argument, after
        /// SelectedBlockArgument has been updated and before the help pane is refreshed.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Parameters")]
        [Description("This event is raised when a new block argument has been selected.")]
        public event EventHandler BlockArgumentSelected;

        /// <summary>
        /// Raised when focus moves to a row tagged with a parameter, after SelectedParameter has
        /// been updated and before the help pane is refreshed.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Parameters")]
        [Description("This event is raised when a new parameter has been selected.")]
        public event EventHandler ParameterSelected;


        /// <summary>
        /// Raised from OnGridControlCellValueChanged after a parameter's CurrentValue has been set
        /// from the edited cell; the event args carry that parameter.
        /// </summary>
        [Category("Parameters")]
        [Description("This event is raised when a block argument has been changed")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public event EventHandler<PropertyParameterChangedEventArgs> ParameterChanged;

        #endregion

        /// <summary>
        /// Set only by OnGridControlFocusedRowChanged; focusing an argument row leaves this at the
        /// last parameter that was focused.
        /// </summary>
        private ICAParameter selectedParameter;
        /// <summary>
        /// Set only by OnGridControlFocusedRowChanged; focusing a parameter row leaves this at the
        /// last argument that was focused.
        /// </summary>
        private ICABlockArgument selectedArgument;

        /// <summary>
        /// Maps a category caption to its top-level CategoryRow so that rows sharing a caption are
        /// grouped under one node and can be found again when they are removed.
        /// </summary>
        private Dictionary<string, CategoryRow> categories = new Dictionary<string, CategoryRow>();
        /// <summary>
        /// Holds the integer value of the Language enum last assigned; it starts at 0, which the
        /// setter maps to English.
        /// </summary>
        private int languageId;

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyControl"/> class.
        /// </summary>
        // --------------------------------------------------------------------------------
        public PropertyControl()
        {
            // Must run first because it creates the grid, the repository items and the browser
            // that the following lines configure.
            InitializeComponent();

            // Single-record view shows one value column, so each EditorRow works as a
            // caption/value pair.
            m_vGridControl.LayoutStyle = LayoutViewStyle.SingleRecordView;

            // Replaces the designer's DisableTextEditor so that typing is allowed by default;
            // OnGridControlCustomRecordCellEdit switches it again for block arguments that have
            // options.
            m_repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // With CausesValidation on both the control and the grid, ValidatingEditor runs when
            // focus leaves an editor and when ActiveEditor_KeyUp calls Validate.
            this.CausesValidation = true;
            m_vGridControl.CausesValidation = true;

            m_repositoryItemComboBox.ValidateOnEnterKey = true;
            m_repositoryItemTextEdit.ValidateOnEnterKey = true;
        }

        // --------------------------------------------------------------------------------
        #region Public Methods

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Gets the selected parameter.
        /// </summary>
        [Browsable(false)]
        public ICAParameter SelectedParameter
        {
            get { return this.selectedParameter; }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Gets the selected block argument.
        /// </summary>
        // --------------------------------------------------------------------------------
        [Browsable(false)]
        public ICABlockArgument SelectedBlockArgument
        {
            get { return this.selectedArgument; }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        // --------------------------------------------------------------------------------
        [Browsable(false)]
        public Language Language
        {
            // Returns the stored integer cast back to the enum, so it holds whatever value was
            // last assigned.
            get { return (Language)this.languageId; }
            set
            {
                // Stored before the culture switch, so the getter returns the assigned value even
                // when that value falls through to the default branch.
                languageId = (int)value;
                // Select language
                CultureInfo temp = CultureInfo.CreateSpecificCulture("en");
                // Values 0 to 7 each pick a neutral language name that CreateSpecificCulture turns
                // into a specific culture; any other value falls back to English, the same as 0.
                switch (languageId)
                {
                    case 0: temp = CultureInfo.CreateSpecificCulture("en"); break;
                    case 1: temp = CultureInfo.CreateSpecificCulture("fr"); break;
                    case 2: temp = CultureInfo.CreateSpecificCulture("es"); break;
                    case 3: temp = CultureInfo.CreateSpecificCulture("de"); break;
                    case 4: temp = CultureInfo.CreateSpecificCulture("it"); break;
                    case 5: temp = CultureInfo.CreateSpecificCulture("ja"); break;
                    case 6: temp = CultureInfo.CreateSpecificCulture("ru"); break;
                    case 7: temp = CultureInfo.CreateSpecificCulture("tr"); break;
                    default: temp = CultureInfo.CreateSpecificCulture("en"); break;
                }

                // Changes the culture of the shared resource strings, which ValidateInput uses for
                // the range error text and for parsing block-argument input.
                StringResources.Culture = temp;
                // Repaints the control; rows that were already added keep their captions and
                // values as they are.
                this.Refresh();
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Adds the parameter to the grid.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void AddParameter(ICollection<ICAParameter> parameters)
        {
            // Rows are added in the order the collection enumerates them, and each one goes under
            // its own category.
            foreach (ICAParameter par in parameters)
            {
                this.AddParameter(par);
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Adds the parameter to the set.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void AddParameter(ICAParameter par)
        {
            // Creates the category row on first use, so category order in the grid follows the
            // order in which the categories first appear.
            CategoryRow category = GetCategoryRow(par.Category.Caption);

            EditorRow parameterRow = new EditorRow();
            parameterRow.Properties.Caption = par.Index;
            // Parameters with options show the matching option object; without options the cell
            // shows text made from the value and its unit.
            if (par.Options.Count > 0)
            {
                ICAOption optionToSelect = null;
                foreach (ICAOption option in par.Options)
                {
                    // The current value is rounded before the comparison, and Math.Round uses
                    // round-half-to-even by default: 2.6 becomes 3 and matches the option whose
                    // Value is 3, while 2.5 becomes 2.
                    if (option.Value == Math.Round(par.CurrentValue))
                    {
                        optionToSelect = option;
                        break;
                    }
                }

                if (optionToSelect != null)
                {
                    parameterRow.Properties.Value = optionToSelect;
                }
                else
                {
                    // When no option matches, the bare double is shown instead of an option.
                    parameterRow.Properties.Value = par.CurrentValue;
                }
            }
            else
            {
                // Trim drops the trailing space when the unit is empty: 12.5 with unit "ms" gives
                // "12.5 ms", and 12.5 with unit "" gives "12.5".
                parameterRow.Properties.Value = (par.CurrentValue + " " + par.Unit).Trim();
            }

            // The Tag is the only link from a row back to its object, and every grid event handler
            // and RemoveParameter depend on it.
            parameterRow.Tag = par;


            category.ChildRows.Add(parameterRow);
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Adds the block arguments to the grid.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void AddParameter(ICollection<ICABlockArgument> args)
        {
            // Arguments without a descriptor, or with null options, are skipped inside the
            // single-argument overload.
            foreach (ICABlockArgument arg in args)
            {
                this.AddParameter(arg);
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Adds the parameter to the set.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void AddParameter(ICABlockArgument arg)
        {
            // Arguments without a descriptor get no row, because the category, caption and options
            // all come from the descriptor.
            if (arg.Descriptor == null)
            {
                return;
            }

            CategoryRow category = GetCategoryRow(arg.Descriptor.Category);

            EditorRow parameterRow = new EditorRow();
            // Hidden arguments still get a row, so RemoveParameter can find them, but the grid
            // does not display it.
            parameterRow.Visible = arg.Descriptor.Visible;
            parameterRow.Properties.Caption = arg.Descriptor.ShortDescription;

            // The category row has already been looked up or created by this point, but this
            // argument is left without a row.
            if (arg.Descriptor.Options == null)
            {
                return;
            }

            // A custom value is shown as text even when options exist, because it was typed rather
            // than picked from the list.
            if (arg.Descriptor.Options.Count > 0 && !arg.IsCustomValue)
            {
                ICAOption optionToSelect = null;
                foreach (ICAOption option in arg.Descriptor.Options)
                {
                    // Same rounding match as for parameters: a current value of 3.4 selects the
                    // option whose Value is 3.
                    if (option.Value == Math.Round(arg.CurrentValue))
                    {
                        optionToSelect = option;
                        break;
                    }
                }

                if (optionToSelect != null)
                {
                    parameterRow.Properties.Value = optionToSelect;
                }
                else
                {
                    parameterRow.Properties.Value = arg.CurrentValue;
                }
            }
            else
            {
                // Same text format as for parameters, here with the descriptor's unit, for example
                // "5 ms" or "5".
                parameterRow.Properties.Value = ((arg.CurrentValue) + " " + arg.Descriptor.Unit).Trim();
            }

            // OnGridControlShowingEditor and OnGridControlCellValueChanged check this Tag to tell
            // argument rows from parameter rows.
            parameterRow.Tag = arg;


            category.ChildRows.Add(parameterRow);
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Removes all parameters.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void RemoveAllParameters()
        {
            // Clearing the grid and the dictionary together keeps them in step; clearing only one
            // would let GetCategoryRow return rows that are no longer shown, or add duplicates.
            m_vGridControl.Rows.Clear();
            this.categories.Clear();
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Removes the parameter.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void RemoveParameter(ICAParameter par)
        {
            // The Dictionary indexer throws KeyNotFoundException when the parameter's category was
            // never added or has been cleared.
            CategoryRow category = categories[par.Category.Caption];
            EditorRow parameterRowToDelete = null;
            foreach (EditorRow parameterRow in category.ChildRows)
            {
                // Tag is typed as object, so == here compares references; only the same parameter
                // instance that was added will match.
                if (parameterRow.Tag == par)
                {
                    parameterRowToDelete = parameterRow;
                    break;
                }
            }

            if (parameterRowToDelete != null)
            {
                // The category row stays in the grid and in the dictionary even when it has no
                // children left.
                category.ChildRows.Remove(parameterRowToDelete);
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Removes the parameter.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void RemoveParameter(ICABlockArgument arg)
        {
            // Looks up by the descriptor's category, so the argument must still have the
            // descriptor it had when it was added.
            CategoryRow category = categories[arg.Descriptor.Category];
            EditorRow parameterRowToDelete = null;
            foreach (EditorRow parameterRow in category.ChildRows)
            {
                // Compared by reference in the same way as the parameter overload.
                if (parameterRow.Tag == arg)
                {
                    parameterRowToDelete = parameterRow;
                    break;
                }
            }

            if (parameterRowToDelete != null)
            {
                category.ChildRows.Remove(parameterRowToDelete);
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Updates the parameter values.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void UpdateParameterValues()
        {
            // Only the direct children of each category row are visited, which covers every row
            // the AddParameter overloads create.
            foreach (KeyValuePair<string, CategoryRow> category in categories)
            {
                CategoryRow cat = category.Value;
                for (int j = 0; j < cat.ChildRows.Count; j++)
                {
                    BaseRow r = cat.ChildRows[j];
                    // Rows tagged with block arguments are not refreshed here.
                    ICAParameter par = r.Tag as ICAParameter;
                    if (par != null)
                    {
                        // Writes the bare double, so a row that showed an option object or "value
                        // unit" text now shows only the number.
                        r.Properties.Value = par.CurrentValue;
                    }
                }
            }
            this.Refresh();
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Sets the help info.
        /// </summary>
        // --------------------------------------------------------------------------------
        public void ShowHelp(string help)
        {
            // The help string goes into the page body without escaping, so any HTML tags in it are
            // rendered as markup.
            m_webBrowser.DocumentText = BuildHtmlHelp(help);
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Hack to cancel ding sound played from the web browser mouse events
        /// when used to show the html help
        /// </summary>
        // --------------------------------------------------------------------------------
        public void MouseSoundHack(Boolean webBrowserVisible)
        {
            // Hides or shows the whole help browser; the page loaded in it is not changed.
            m_webBrowser.Visible = webBrowserVisible;
        }

        #endregion

        #region Protected Methods

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Adds the specified name as a category to the grid.
        /// </summary>
        // --------------------------------------------------------------------------------
        protected void AddCategory(string name)
        {
            // Callers go through GetCategoryRow, which checks HasCategory first; a second call
            // with the same name would add another grid row and leave the dictionary pointing only
            // at the newer one.
            CategoryRow cat = new CategoryRow();
            cat.Properties.Caption = name;
            // The caption serves as the key, so captions that differ only in letter case produce
            // separate categories under the default string comparer.
            this.categories[name] = cat;
            m_vGridControl.Rows.Add(cat);
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Determines whether the grid has the specified category name.
        /// </summary>
        // --------------------------------------------------------------------------------
        protected bool HasCategory(string name)
        {
            return this.categories.ContainsKey(name);
        }

        #endregion

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Builds the HTML help.
        /// </summary>
        // --------------------------------------------------------------------------------
        private string BuildHtmlHelp(string desc)
        {
            // Wraps the description in a minimal page with an Arial size-2 font; the description
            // itself is inserted as raw markup.
            string html = "<html><head></head><body>";
            html += "<FONT FACE=\"arial\" SIZE=2>";
            html += desc;
            html += "</body></html>";

            return html;
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [grid control row focused changed].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void OnGridControlFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Category rows are not EditorRows, so focusing a category header, or no row at all,
            // clears the help pane in the else branch.
            EditorRow row = e.Row as EditorRow;
            if (row != null)
            {
                string desc = string.Empty;

                ICAParameter parameter = null;
                ICABlockArgument argument = null;

                // Only the selection field for the focused kind is updated; the other one keeps
                // its earlier value.
                if (row.Tag is ICAParameter)
                {
                    parameter = row.Tag as ICAParameter;
                }
                else if (row.Tag is ICABlockArgument)
                {
                    argument = row.Tag as ICABlockArgument;
                }

                // Reading the descriptor of an argument that has none throws here, and the catch
                // then clears the help pane; the selection and its event are skipped because they
                // come after that read.
                try
                {
                    //for sure there is not a block argument here
                    if (parameter != null)
                    {

                        // The selection event is raised before the help page is set, so handlers
                        // see the new SelectedParameter while the old help is still displayed.
                        desc = (row.Tag as ICAParameter).LongDescription;

                        selectedParameter = (row.Tag as ICAParameter);
                        FireParameterSelected();

                        m_webBrowser.DocumentText = BuildHtmlHelp(desc);

                    }

                    if (argument != null)
                    {
                        // For arguments, the help pane shows the descriptor's long description.
                        desc = (row.Tag as ICABlockArgument).Descriptor.LongDescription;
                        // Stored after the description has been read, so an argument whose
                        // descriptor throws never becomes the selection.
                        selectedArgument = (row.Tag as ICABlockArgument);
                        FireBlockArgumentSelected();

                        m_webBrowser.DocumentText = BuildHtmlHelp(desc);
                    }
                }
                catch (Exception)
                {
                    //catches when there is a block argument with no description
                    m_webBrowser.DocumentText = string.Empty;
                }
            }
            else
            {
                // Clears the help pane when the newly focused row is not an editor row.
                m_webBrowser.DocumentText = string.Empty;
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [grid control showing editor].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void OnGridControlShowingEditor(object sender, CancelEventArgs e)
        {
            // only parameters are editable
            EditorRow editorRow = m_vGridControl.FocusedRow as EditorRow;
            // The editor is cancelled only for parameters whose IsEditable is false; block
            // argument rows are always editable.
            if (editorRow != null)
            {
                if (editorRow.Tag is ICAParameter)
                {
                    ICAParameter par = editorRow.Tag as ICAParameter;
                    e.Cancel = !par.IsEditable;
                    if (!e.Cancel)
                    {
                        // The combo box repository item is shared by every row, so its item list
                        // is rebuilt from this row's options each time an editor opens.
                        if (par.Options.Count > 0)
                        {
                            this.m_repositoryItemComboBox.Items.Clear();
                            foreach (ICAOption option in par.Options)
                            {
                                this.m_repositoryItemComboBox.Items.Add(option);
                            }
                        }
                        else
                        {
                            // Without options the editor starts from the raw number, so the unit
                            // suffix shown in the cell is not part of the text being edited.
                            this.m_vGridControl.EditingValue = par.CurrentValue;
                            return;
                        }
                    }
                }
                else if (editorRow.Tag is ICABlockArgument)
                {
                    ICABlockArgument arg = editorRow.Tag as ICABlockArgument;
                    // The argument's descriptor is read without a null check; the AddParameter
                    // overload only creates rows for arguments that have a descriptor with
                    // options.
                    if (arg.Descriptor.Options.Count > 0)
                    {
                        this.m_repositoryItemComboBox.Items.Clear();
                        foreach (ICAOption option in arg.Descriptor.Options)
                        {
                            this.m_repositoryItemComboBox.Items.Add(option);
                        }

                        // A custom value matches no option object, so the editor starts from the
                        // typed number instead.
                        if (arg.IsCustomValue)
                        {
                            this.m_vGridControl.EditingValue = arg.CurrentValue;
                            return;
                        }
                    }
                    else
                    {
                        // Same as the parameter case: the editor starts from the bare number
                        // without the unit.
                        this.m_vGridControl.EditingValue = arg.CurrentValue;
                    }
                }
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [grid control validating editor].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void OnGridControlValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Runs before the grid commits the value; if e.Valid stays false the grid shows
            // e.ErrorText and keeps the editor open.
            ValidateInput(e);
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [grid control custom record cell edit].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void OnGridControlCustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
        {
            // Uses the focused row rather than a row from the event args, so the editor is chosen
            // for the row being edited.
            EditorRow row = m_vGridControl.FocusedRow as EditorRow;

            if (row != null)
            {
                if (row.Tag is ICAParameter)
                {
                    ICAParameter par = row.Tag as ICAParameter;
                    // Rows with options get the combo box and all others get the plain text
                    // editor; the cast only makes both branches of the conditional the same type.
                    e.RepositoryItem = par.Options.Count > 0 ? this.m_repositoryItemComboBox : this.m_repositoryItemTextEdit as RepositoryItem;
                }
                else if (row.Tag is ICABlockArgument)
                {
                    ICABlockArgument arg = row.Tag as ICABlockArgument;
                    e.RepositoryItem = arg.Descriptor.Options.Count > 0 ? this.m_repositoryItemComboBox : this.m_repositoryItemTextEdit as RepositoryItem;
                    if (arg.Descriptor.Options.Count > 0)
                    {
                        // Only BitArea arguments allow free typing in the combo box; other option
                        // lists are pick-only, which is what makes typed custom values possible
                        // for BitArea.
                        if (arg.Descriptor.Type == BlockArgumentType.BitArea)
                        {
                            m_repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                        }
                        else
                        {
                            // The setting is shared by the one combo box item, so it stays in
                            // effect for later parameter rows until another argument row switches
                            // it.
                            m_repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                        }
                    }
                }
            }

        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [grid control shown editor].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void OnGridControlShownEditor(object sender, EventArgs e)
        {
            // Sets the editing value again once the editor exists, repeating what ShowingEditor
            // did for text-based rows.
            EditorRow editorRow = m_vGridControl.FocusedRow as EditorRow;
            if (editorRow != null)
            {
                if (editorRow.Tag is ICAParameter)
                {
                    ICAParameter par = editorRow.Tag as ICAParameter;
                    if (par.Options.Count == 0)
                    {
                        this.m_vGridControl.EditingValue = par.CurrentValue;
                    }
                }
                else if (editorRow.Tag is ICABlockArgument)
                {
                    ICABlockArgument arg = editorRow.Tag as ICABlockArgument;
                    // Arguments with options but a custom value also start from the raw number, as
                    // in OnGridControlShowingEditor.
                    if (arg.Descriptor.Options.Count == 0 || arg.IsCustomValue)
                    {
                        this.m_vGridControl.EditingValue = arg.CurrentValue;
                    }
                }
            }

            // Removing before adding means the handler is attached at most once, even if the same
            // editor instance is shown many times.
            this.m_vGridControl.ActiveEditor.KeyUp -= new KeyEventHandler(ActiveEditor_KeyUp);
            this.m_vGridControl.ActiveEditor.KeyUp += new KeyEventHandler(ActiveEditor_KeyUp);
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Handles the KeyUp event of the ActiveEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        // --------------------------------------------------------------------------------
        private void ActiveEditor_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter on key-up calls the container's Validate, which runs the grid's validation and
            // so ValidateInput.
            if (e.KeyCode == Keys.Enter)
            {
                this.Validate();
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [grid control cell value changed].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void OnGridControlCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // e.Value is either an ICAOption chosen from the combo box or text that ValidateInput
            // has rewritten as "number unit".
            string valueText = e.Value.ToString();

            bool isOption = e.Value is ICAOption;
            double val;

            if (isOption)
            {
                // A chosen option contributes its numeric Value, not its display text.
                val = (e.Value as ICAOption).Value;
            }
            else
            {
                if (valueText.Contains(" "))
                {
                    // Keeps the text up to the first space: "12.5 ms" becomes "12.5".
                    valueText = valueText.Substring(0, valueText.IndexOf(" "));
                }

                // Uses the current thread culture and throws FormatException if the remaining text
                // is not a number.
                val = Double.Parse(valueText);
            }


            if (e.Row.Tag is ICAParameter)
            {
                ICAParameter par = e.Row.Tag as ICAParameter;
                // The parameter is changed in place before listeners are told, so ParameterChanged
                // handlers read the new value.
                par.CurrentValue = val;

                FireParameterChanged(par);
                return;
            }

            if (e.Row.Tag is ICABlockArgument)
            {
                ICABlockArgument arg = e.Row.Tag as ICABlockArgument;
                arg.CurrentValue = val;
                // Picking an option clears the custom flag and typing a number sets it;
                // AddParameter and the editor handlers read this flag to choose between text and
                // option display.
                arg.IsCustomValue = !isOption;

                FireBlockArgumentChanged(arg);
                return;
            }

            // Reached only for rows whose Tag is neither kind, for example a row added by other
            // code.
            Trace.TraceWarning("PropertyControl - The value changed is neither a ICAParameter or a ICABlockArgument.");
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Fires the parameter changed event.
        /// </summary>
        // --------------------------------------------------------------------------------
        private void FireParameterChanged(ICAParameter par)
        {
            // Null means no handler is attached; the args carry the changed parameter.
            if (ParameterChanged != null)
            {
                this.ParameterChanged(this, new PropertyParameterChangedEventArgs(par));
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Fires the block argument changed event.
        /// </summary>
        // --------------------------------------------------------------------------------
        private void FireBlockArgumentChanged(ICABlockArgument arg)
        {
            // Null means no handler is attached; the args carry the changed argument.
            if (BlockArgumentChanged != null)
            {
                this.BlockArgumentChanged(this, new BlockArgumentChangedEventArgs(arg));
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Fires the block argument selected event.
        /// </summary>
        // --------------------------------------------------------------------------------
        private void FireBlockArgumentSelected()
        {
            // Carries no data; handlers read SelectedBlockArgument.
            if (BlockArgumentSelected != null)
            {
                this.BlockArgumentSelected(this, new EventArgs());
            }
        }


        // --------------------------------------------------------------------------------
        /// <summary>
        /// Fires parameter selected event.
        /// </summary>
        // --------------------------------------------------------------------------------
        private void FireParameterSelected()
        {
            // Carries no data; handlers read SelectedParameter.
            if (ParameterSelected != null)
            {
                this.ParameterSelected(this, new EventArgs());
            }
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Gets the category row with the specified caption.
        /// </summary>
        /// <param name="caption">The caption of the category.</param>
        /// <returns>Category row.</returns>
        // --------------------------------------------------------------------------------
        private CategoryRow GetCategoryRow(string caption)
        {
            // Lazy creation: the first request for a caption adds its row at the end of the grid,
            // and later requests return that same row.
            if (!this.HasCategory(caption))
            {
                this.AddCategory(caption);
            }

            return this.categories[caption];
        }

        // --------------------------------------------------------------------------------
        /// <summary>
        /// Called when [validating editor].
        /// </summary>
        // --------------------------------------------------------------------------------
        private void ValidateInput(BaseContainerValidateEditorEventArgs e)
        {
            // The unit is stripped the same way as in OnGridControlCellValueChanged, so "150 ms"
            // is checked as "150".
            string valueText = e.Value.ToString();
            string unitSplit = " ";
            if (valueText.Contains(unitSplit))
            {
                valueText = valueText.Substring(0, valueText.IndexOf(unitSplit));
            }

            // A format string from the culture-specific resources, filled with minimum, maximum
            // and unit when the check fails.
            string errorString = StringResources.PropertyEditor_RangeError;

            EditorRow editorRow = m_vGridControl.FocusedRow as EditorRow;

            if (editorRow != null)
            {
                if (editorRow.Tag is ICAParameter)
                {
                    ICAParameter par = editorRow.Tag as ICAParameter;
                    // Without options the text must be a number within the inclusive range: with
                    // Minimum 0, Maximum 100 and unit "ms", "50" becomes "50 ms" and is valid,
                    // while "150" is rejected with the range error.
                    if (par.Options.Count == 0)
                    {
                        double res = 0;

                        // Parses with the current thread culture; a failed parse leaves res at 0
                        // and Valid false, and the range check cannot make it true again.
                        e.Valid = double.TryParse(valueText, out res);

                        e.Valid &= (res >= par.Minimum && res <= par.Maximum);

                        if (e.Valid)
                        {
                            // Rewriting the value puts the unit back on, so the committed cell
                            // shows "number unit" and CellValueChanged strips it again.
                            e.Value = (valueText + unitSplit + par.Unit).Trim();
                        }
                        else
                        {
                            e.ErrorText = string.Format(
                                StringResources.Culture,
                                errorString,
                                par.Minimum,
                                par.Maximum,
                                par.Unit);
                        }

                        // Parameters that have options are checked below only when text is typed.
                        return;
                    }
                    else if (!(e.Value is ICAOption))
                    {
                        // Text typed into an option row only has to parse as a number; no range
                        // check or error text is applied here.
                        double res = 0;
                        e.Valid = double.TryParse(valueText, out res);
                    }
                }
                else if (editorRow.Tag is ICABlockArgument)
                {
                    ICABlockArgument arg = editorRow.Tag as ICABlockArgument;
                    bool isOption = e.Value is ICAOption;
                    if (!isOption)
                    {

                        double res = 0;

                        // Integer style with the resource culture rejects decimals, so "2.5" fails
                        // while "-3" and " 7 " pass.
                        e.Valid = double.TryParse(valueText, System.Globalization.NumberStyles.Integer, StringResources.Culture, out res);

                        // The range check is inclusive on both ends, using the descriptor's
                        // limits.
                        e.Valid &= (res >= arg.Descriptor.Minimum && res <= arg.Descriptor.Maximum);

                        if (e.Valid)
                        {
                            // Same rewrite as for parameters: "5" with unit "ms" is stored as "5
                            // ms".
                            e.Value = (valueText + unitSplit + arg.Descriptor.Unit).Trim();
                        }
                        else
                        {
                            // The resource format is filled with the descriptor's minimum, maximum
                            // and unit, formatted in the resource culture.
                            e.ErrorText = string.Format(
                                StringResources.Culture,
                                errorString,
                                arg.Descriptor.Minimum,
                                arg.Descriptor.Maximum,
                                arg.Descriptor.Unit);
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The browser is disposed before the designer components, and this happens whether or
            // not disposing is true.
            if (m_webBrowser != null)
            {
                m_webBrowser.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Called last, so the base class releases its own resources after the control's
            // members have been disposed.
            base.Dispose(disposing);

        }
    }
}
