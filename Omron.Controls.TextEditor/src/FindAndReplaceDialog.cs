using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Omron.Common.CXDrive.Resources;
using Omron.Drives.Dialogs;
using SearchDirectionHint = System.Windows.Forms.SearchDirectionHint;

namespace Omron.Controls.TextEditor
{
    /// <summary>
    /// Interaction logic for FindAndReplaceDialog.xaml
    /// </summary>
    public sealed partial class FindAndReplaceDialog : System.Windows.Window, INotifyPropertyChanged
    {
        private bool replaceMode;

        private string textToSearch = string.Empty;

        /// <summary>
        /// These defaults match the unchecked Search up and Match case boxes.
        /// </summary>
        private SearchDirectionHint searchDirection = SearchDirectionHint.Down;

        private StringComparison stringComparison = StringComparison.OrdinalIgnoreCase;

        private TabItem selectedEditor;

        private TabControl tabControl;

        private ComboBox typeOfSearch;

        /// <summary>
        /// Initializes a new instance of the <see cref="FindAndReplaceDialog"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="selectedItem">The selected editor.</param>
        /// <param name="tabControls">The collection of tabs.</param>
        /// <param name="replaceMode">if set to <c>true</c> [replace mode].</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        public FindAndReplaceDialog( string text, TabItem selectedItem, TabControl tabControls, bool replaceMode, bool readOnly )
        {
            InitializeComponent();

            this.selectedEditor = selectedItem;
            this.tabControl = tabControls;
            // Setting ReplaceMode selects the Find or Replace tab, which raises
            // TabSearchReplaceSelectionChanged.
            this.ReplaceMode = replaceMode;
            this.textToSearch = string.Empty;
            // Both search boxes are bound to TextToSearch on this window, so typing in either box
            // updates the other.
            this.DataContext = this;
            this.TextToSearch = text;

            if ( replaceMode ) 
            { 
                this.searchTextBoxReplace.Focus(); 
                // text must not be null, because its length places the caret at the end of the
                // prefilled search text.
                this.searchTextBoxReplace.CaretIndex = text.Length;
            }
            else 
            { 
                this.searchTextBox.Focus(); 
                this.searchTextBox.CaretIndex = text.Length;
            }

            // A read-only editor gets no Replace tab and no replace buttons; only Find remains
            // usable.
            if ( readOnly == true )
            {
                ((TabItem)this.TabSearchReplace.Items[1]).IsEnabled = false;
                this.replaceAllButton.IsEnabled = false;
                this.replaceButton.IsEnabled = false;
            }

            // The Find tab's scope list is used until the user switches tabs.
            this.TypeOfSearch = this.findSearchInAllDocuments;
            
            this.BindComboBoxes();
        }

        #region events

        /// <summary>
        /// INotifyPropertyChanged.PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when a changed to the scope of search has been made.
        /// </summary>
        public event EventHandler<SearchScopeEventArgs> SearchScopeChanged;

        #endregion events

        #region properties

        /// <summary>
        /// Gets or sets the scope used when searching for text.
        /// </summary>
        /// <value>
        /// The scope used when searching for text.
        /// </value>
        public SearchScope Scope { get; set; }

        /// <summary>
        /// Gets or sets the string to search for.
        /// </summary>
        /// <value>
        /// The string to search for.
        /// </value>
        public string TextToSearch
        {
            get
            {
                return this.textToSearch;
            }
            set
            {
                // The notification is raised only on a real change, so the two bound boxes do not
                // echo updates back and forth.
                if ( this.textToSearch != value )
                {
                    this.textToSearch = value;

                    this.OnNotifyPropertyChanged( "TextToSearch" );
                }
            }
        }

        /// <summary>
        /// Gets or sets the direction in which the search will be carried out.
        /// </summary>
        /// <value>
        /// The direction in which the search will be carried out.
        /// </value>
        public SearchDirectionHint SearchDirection
        {
            get
            {
                return this.searchDirection;
            }
            set
            {
                this.searchDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of search that is Tab, All
        /// </summary>
        /// <value>
        /// The type of search that is  Tab, All
        /// </value>
        public ComboBox TypeOfSearch
        {
            get
            {
                return this.typeOfSearch;
            }
            set
            {
                this.typeOfSearch = value;
            }
        }

        /// <summary>
        /// Gets or sets the editor.
        /// </summary>
        /// <value>
        /// The editor.
        /// </value>
        public TabItem Editor
        {
            get
            {
                return this.selectedEditor;
            }
            set
            {
                this.selectedEditor = value;
            }
        }

        public TabControl TabControls
        {
            get
            {
                return this.tabControl;
            }
            set
            {
                this.tabControl = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in replace mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in replace mode; otherwise, <c>false</c>.
        /// </value>
        public bool ReplaceMode
        {
            get
            {
                return this.replaceMode;
            }
            set
            {
                this.replaceMode = value;

                if ( this.replaceMode == false )
                {

                    this.TabSearchReplace.SelectedIndex = 0;
                }
                else
                {
                    this.TabSearchReplace.SelectedIndex = 1;
                }
            }
        }

        #endregion properties

        #region overrides

        protected override void OnKeyDown( System.Windows.Input.KeyEventArgs e )
        {
            // close dialog on escape
            if ( e.Key == System.Windows.Input.Key.Escape )
            {
                this.Close();
            }
                // enter key search
            else if ( e.Key == System.Windows.Input.Key.Return )
            {
                // Enter acts as Find Next on both tabs.
                this.findButtonReplace.RaiseEvent( new RoutedEventArgs( Button.ClickEvent, this.findButtonReplace ) );
            }
            base.OnKeyDown( e );
        }

        #endregion overrides

        #region methods
        
        /// <summary>
        /// Displays the result.
        /// </summary>
        /// <param name="textToSearch">The string that the search was for.</param>
        private static void DisplayNotFoundDialog(string textToSearch)
        {
            CXDriveMessageBoxDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, StringResources.TextEditor_NotFoundText, textToSearch));
        }

        /// <summary>
        /// Displays the replace counter window.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <param name="counter">The counter.</param>
        private static void DisplayCountReplaceWindow( string search, int counter )
        {
            CXDriveMessageBoxDialog.ShowInfo(string.Format(CultureInfo.CurrentUICulture, StringResources.TextEditor_FindDialogCounterFindDataToReplace, search, counter));
        }

        /// <summary>
        /// Handles the Click event of the button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void FindButtonClick( object sender, RoutedEventArgs e )
        {
            try
            {
                if ( this.selectedEditor == null )
                {
                    return;
                }

                // Each combo item carries its SearchScope in Tag (set in BindComboBoxes). A
                // missing selection or a foreign tag makes this line throw, and the catch below
                // absorbs it.
                this.Scope = (SearchScope)((ComboBoxItem)this.TypeOfSearch.SelectedItem).Tag;

                this.OnScopeChanged( this, this.Scope );
                
              
                int currentTabIndex = this.SelectedTab();
                this.SelectEditor( currentTabIndex, this.Scope );

                // The search text is trimmed, so leading and trailing spaces in the box never take
                // part in matching.
                while ( this.Search( currentTabIndex, this.TextToSearch.Trim() ) == false )
                {
                    // select next editor
                    if ( Scope == SearchScope.AllTabs || Scope == SearchScope.FilterTabs )
                    {                     
                        // With a single tab there is nowhere else to look, so the search ends
                        // here.
                        if (this.tabControl.Items.Count == 1 )
                        {
                            DisplayNotFoundDialog(this.textToSearch);
                            break;
                        }

                        // Tabs are visited in the same direction as the text search.
                        if ( this.SearchDirection == SearchDirectionHint.Up )
                        {
                            currentTabIndex--;
                        }
                        else
                        {
                            currentTabIndex++;
                        }

                        // The walk across tabs stops at either end of the tab list and never wraps
                        // around.
                        if (currentTabIndex > this.tabControl.Items.Count - 1)
                        {
                            DisplayNotFoundDialog(this.textToSearch);
                            break;
                        }
                        else if (currentTabIndex < 0)
                        {
                            DisplayNotFoundDialog(this.textToSearch);
                            break;
                        }
                        
                        this.SelectNextEditor( this.Scope, currentTabIndex );
                    }
                    else
                    {
                        DisplayNotFoundDialog(this.textToSearch);
                        break;
                    }
                }
            }
            catch
            {
                // capture any error that occurs when main window is closed and selected tab index is changed 
            }
        }
        
        /// <summary>
        /// Selects the next editor.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="tabIndex">The index of the tab.</param>
        private void SelectNextEditor( SearchScope scope, int tabIndex )
        {
            // The highlight is cleared in the editor being left so that a stale match does not
            // stay selected there.
            if ( this.selectedEditor != null && this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
            {
                ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;
                selectedTextEditor.Select( 0, 0 );
            }

            this.SelectEditor( tabIndex, scope );

            if ( this.selectedEditor != null && this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
            {
                ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;

                selectedTextEditor.Select( 0, 0 );

                // Searching up starts from the end of the new document and searching down from
                // offset 0. For example, a 120-character document gets caret 120 when searching
                // up, so the whole document is covered.
                if ( this.SearchDirection == SearchDirectionHint.Up )
                {
                    selectedTextEditor.CaretOffset = selectedTextEditor.Document.Text.Length;
                }
                else
                {
                    selectedTextEditor.CaretOffset = 0;
                }
            }
        }

        /// <summary>
        /// Sets the caret in editors.
        /// </summary>
        /// <param name="counter">The counter.</param>
        /// <param name="caretPosition">The caret position.</param>
        private void SetCaretInEditors( int counter, int caretPosition )
        {
            if ( ((TabItem)this.tabControl.Items[counter]).Content is ICSharpCode.AvalonEdit.TextEditor )
            {
                this.selectedEditor = (TabItem)this.tabControl.Items[counter];

                if ( this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
                {
                    this.tabControl.SelectedItem = this.selectedEditor;

                    ((ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content).CaretOffset = caretPosition;
                }
            }
        }

        /// <summary>
        /// Selects the next tab containing a text editor based on the direction of the search.
        /// </summary>
        /// <param name="counter">The current position in the tab control.</param>
        /// <param name="scope">The scope.</param>
        private void SelectEditor( int counter, SearchScope scope )
        {
            // This selects the tab only when its content is a TextEditor. Any other tab is stepped
            // past one at a time in the search direction, by calling this method again.
            if ( ((TabItem)this.tabControl.Items[counter]).Content is ICSharpCode.AvalonEdit.TextEditor )
            {
                this.selectedEditor = (TabItem)this.tabControl.Items[counter];

                if ( this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
                {
                    this.tabControl.SelectedItem = this.selectedEditor;

                    return;
                }
            }
            else
            {
                if ( this.tabControl.Items.Count > counter )
                {
                    if ( this.selectedEditor != null && this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
                    {
                        ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;
                        // The highlight in the editor being left is cleared before moving on.
                        selectedTextEditor.Select( 0, 0 );
                    }

                    if ( this.SearchDirection == SearchDirectionHint.Up )
                    {
                        counter--;
                    }
                    else
                    {
                        counter++;
                    }

                    this.SelectEditor( counter, scope );

                    return;
                }
                else
                {
                    DisplayNotFoundDialog(this.textToSearch);
                }
            }
        }

        /// <summary>
        /// Selecteds the tab.
        /// </summary>
        private int SelectedTab()
        {
            int selectedIndex = this.tabControl.SelectedIndex;

            // When no tab is selected (-1), the first tab is used.
            if ( selectedIndex == -1 )
            {
                return 0;
            }

            return selectedIndex;
        }
        
        /// <summary>
        /// Handles the Click event of the replaceButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ReplaceButtonClick( object sender, RoutedEventArgs e )
        {
            try
            { 
                if ( this.selectedEditor == null ) { return; }
                int selectedCurrentTabIndex = this.SelectedTab();

                ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = null;

                if ( this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
                {
                    selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;
                }

                if (selectedTextEditor == null)
                {
                    return;
                }

                SearchScope scope = (SearchScope)((ComboBoxItem)this.TypeOfSearch.SelectedItem).Tag;

                this.OnScopeChanged(this, scope);
                
                this.SelectEditor( selectedCurrentTabIndex, scope );

                // Replace only rewrites the current selection when it equals the search text under
                // the chosen case rule. Otherwise the click just finds and selects the next match,
                // so the first click selects and a later click replaces.
                if ( (selectedTextEditor.SelectedText.Length > 0) && (selectedTextEditor.SelectedText.Equals( this.searchTextBoxReplace.Text, this.stringComparison )) )
                {
                    selectedTextEditor.Document.Replace( selectedTextEditor.SelectionStart, selectedTextEditor.SelectionLength, this.replaceTextBox.Text );
                }
                else
                {
                    if ( !this.Search( selectedCurrentTabIndex, this.searchTextBoxReplace.Text.Trim() ) )
                    {
                        if ( this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
                        {
                            selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;
                        }

                        if ( scope == SearchScope.FilterTabs || scope == SearchScope.AllTabs )
                        {
                            if ( this.SearchDirection == SearchDirectionHint.Up )
                            {
                                selectedCurrentTabIndex--;
                            }
                            else
                            {
                                selectedCurrentTabIndex++;
                            }

                            if (selectedCurrentTabIndex > this.tabControl.Items.Count - 1)
                            {
                                DisplayNotFoundDialog(this.textToSearch);
                                return;
                            }

                            if (selectedCurrentTabIndex < 0)
                            {
                                DisplayNotFoundDialog(this.textToSearch);
                                return;
                            }

                            // This only moves to the neighbouring tab and puts the caret at its
                            // start or end. That tab is searched on the next click.
                            selectedTextEditor = this.SelectNextEditor( selectedCurrentTabIndex, selectedTextEditor, scope );
                        }
                        else
                        {
                            DisplayNotFoundDialog(this.textToSearch);
                            return;
                        }
                    }                  
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects the next editor.
        /// </summary>
        /// <param name="counter">The counter.</param>
        /// <param name="textEditor">The text editor.</param>
        /// <param name="scope">The scope.</param>
        /// <returns>ActiveEditor</returns>
        private ICSharpCode.AvalonEdit.TextEditor SelectNextEditor( int counter, ICSharpCode.AvalonEdit.TextEditor textEditor, SearchScope scope )
        {
            if ( this.selectedEditor != null && this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
            {
                ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;
                selectedTextEditor.Select( 0, 0 );
            }

            this.SelectEditor( counter, scope );

            if ( this.selectedEditor.Content is ICSharpCode.AvalonEdit.TextEditor )
            {
                textEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;
            }

            // Searching up puts the caret at the end of the document and searching down at its
            // start, so the next Search covers the whole tab.
            if ( this.SearchDirection == SearchDirectionHint.Up )
            {
                textEditor.CaretOffset = textEditor.Document.Text.Length;
            }
            else
            {
                textEditor.CaretOffset = 0;
            }

            return textEditor;
        }
        
        /// <summary>
        /// Handles the Click event of the replaceAllButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ReplaceAllButtonClick( object sender, RoutedEventArgs e )
        {
            try
            { 
                int counter = 0;
                // This is only replaced when the scope is CurrentTab, the only case in which it is
                // read.
                int currentTabIndex = -1;

                if ( this.selectedEditor == null ) { return; }

                this.Scope = (SearchScope)((ComboBoxItem)this.TypeOfSearch.SelectedItem).Tag;

                this.OnScopeChanged(this, this.Scope);

                if ( this.Scope == SearchScope.CurrentTab )
                {
                    currentTabIndex = this.SelectedTab();
                }

                // Replace All always scans downward so that each tab is covered from offset 0 to
                // its end. This overwrites the direction the Search up box set.
                this.SearchDirection = SearchDirectionHint.Down;

                ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = null;

                for ( int tabCounter = 0; tabCounter <= this.tabControl.Items.Count - 1; tabCounter++ )
                {
                    // In the All and Filter scopes this may step past one non-editor tab. The loop
                    // then continues from the returned index, so that tab is not visited again.
                    tabCounter = this.NextIndexTabReplacing( currentTabIndex, this.Scope, tabCounter );

                    // This reads the tab that NextIndexTabReplacing has just selected.
                    selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)((TabItem)this.tabControl.SelectedItem).Content;

                    selectedTextEditor.CaretOffset = 0;

                    // BeginUpdate and EndUpdate group all replacements in one tab into one
                    // document update. Every BeginUpdate here must be paired with the EndUpdate
                    // below.
                    selectedTextEditor.Document.BeginUpdate();
                    selectedTextEditor.TextArea.ClearSelection();

                    while ( this.Search( tabCounter, this.searchTextBoxReplace.Text.Trim() ) )
                    {
                        selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)this.selectedEditor.Content;

                        // If a match left no selection there is nothing to replace, so this tab is
                        // finished.
                        if ( selectedTextEditor.SelectedText.Length > 0 )
                        {
                            // The counter runs across all tabs visited. For example, 3 matches in
                            // one tab and 2 in the next report 5.
                            selectedTextEditor.Document.Replace( selectedTextEditor.SelectionStart, selectedTextEditor.SelectionLength, this.replaceTextBox.Text );  

                            counter++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    selectedTextEditor.Document.EndUpdate();
                    selectedTextEditor.Select( 0, 0 );

                    // In the CurrentTab scope only the tab found before the loop is processed.
                    if ( this.Scope == SearchScope.CurrentTab )
                    {
                        break;
                    }
                }

                // The count is shown even when nothing was replaced, so the user always gets a
                // result.
                DisplayCountReplaceWindow( this.searchTextBoxReplace.Text, counter );
            }
            catch
            {
                // capture any error that occurs when main window is closed and selected tab index is changed 
            }
        }

        /// <summary>
        /// Nexts the index tab replacing.
        /// </summary>
        /// <param name="currentTabIndex">Index of the current tab.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="counter">The counter.</param>
        private int NextIndexTabReplacing( int currentTabIndex, SearchScope scope, int counter )
        {
            if ( scope != SearchScope.CurrentTab )
            {
                if ( !(((TabItem)this.tabControl.Items[counter]).Content is ICSharpCode.AvalonEdit.TextEditor) )
                {
                    counter++;
                }

                this.SelectEditor( counter, scope );
            }
            else
            {
                this.SelectEditor( currentTabIndex, scope );
            }
            return counter;
        }

        /// <summary>
        /// Searches the specified text for another value.
        /// </summary>
        /// <param name="indexInTab">The index of the text editor whose text to search.</param>
        /// <param name="textToSearch">The string to search for.</param>
        /// <returns><c>true</c> if text is found; <c>false</c> otherwise.</returns>
        private bool Search( int indexInTab, string textToSearch )
        {
            // The text searched always belongs to the tab control's selected tab, not to the tab
            // at indexInTab, so callers must select the tab first (see SelectEditor). If that
            // tab's content is not a TextEditor, the cast throws, and the callers' catch blocks
            // absorb it.
            ICSharpCode.AvalonEdit.TextEditor selectedTextEditor = (ICSharpCode.AvalonEdit.TextEditor)((TabItem)this.tabControl.SelectedItem).Content;
            int caretOffset = selectedTextEditor.CaretOffset;
            int newIndex = -1;

            if ( this.searchDirection == SearchDirectionHint.Up )
            {
                if ( selectedTextEditor.SelectionStart < caretOffset )
                {
                    caretOffset = selectedTextEditor.SelectionStart;
                }

                // When searching up, the start moves back to the selection start if the selection
                // begins before the caret. The backward scan then starts in front of the current
                // match, so the same match is not found again.
                newIndex = selectedTextEditor.Text.LastIndexOf( textToSearch, Math.Max( 0, caretOffset ), this.stringComparison);
            }
            else
            {
                // The downward search runs on a copy of the text with every tab turned into a
                // space. The swap is one character for one, so the lengths match and the offsets
                // found still point at the same place in the document. It also lets a space in the
                // search text match a tab in the document.
                newIndex = selectedTextEditor.Text.Replace('\t', ' ').IndexOf( textToSearch, caretOffset, this.stringComparison );
            }

            if ( newIndex == -1 )
            {
                int newIndex2 = 0;

                if ( this.searchDirection == SearchDirectionHint.Up )
                {
                    // This second upward try uses the tab-normalised text and starts the search
                    // length earlier. For example, caret 20 and a 5-character search give a start
                    // of 15. Math.Max keeps the start at 0 or above, so caret 2 with a 5-character
                    // search gives 0.
                    newIndex2 = selectedTextEditor.Text.Replace('\t',' ').LastIndexOf( textToSearch, Math.Max( 0, caretOffset - textToSearch.Length ), this.stringComparison );
                }
                else
                {
                    newIndex2 = selectedTextEditor.Text.Replace('\t', ' ').IndexOf( textToSearch, caretOffset, this.stringComparison );
                }

                if ( newIndex2 < 0 )
                {
                    return false;
                }
                else
                {
                    this.SetNewCaretPosition( indexInTab, textToSearch, selectedTextEditor, newIndex2 );
                    return true;
                }
            }

            this.SetNewCaretPosition( indexInTab, textToSearch, selectedTextEditor, newIndex );

            return true;
        }


        /// <summary>
        /// Sets the new position of the caret in the newly found string.
        /// </summary>
        /// <param name="indexInTab">The index of the text editor.</param>
        /// <param name="textToSearch">The text to search.</param>
        /// <param name="selectedTextEditor">The selected editor.</param>
        /// <param name="caretOffset">The caret offset.</param>
        private void SetNewCaretPosition( int indexInTab, string textToSearch, ICSharpCode.AvalonEdit.TextEditor selectedTextEditor, int caretOffset )
        {
            selectedTextEditor.CaretOffset = caretOffset;

            // The selection starts at the match offset and is as long as the search text. The next
            // downward search starts from the caret, so the caret must end past this match or Find
            // Next would stop on it again.
            selectedTextEditor.Select( selectedTextEditor.CaretOffset, textToSearch.Length );

            selectedTextEditor.ScrollToLine( selectedTextEditor.Document.GetLineByOffset( selectedTextEditor.CaretOffset ).LineNumber );

            selectedTextEditor.Focus();                
        }

        /// <summary>
        /// Binds the combo boxes.
        /// </summary>
        private void BindComboBoxes()
        {
            // replace window bindings
            ComboBoxItem item1 = new ComboBoxItem();
            item1.Content = StringResources.TextEditor_DocumentAll;
            item1.Tag = SearchScope.AllTabs;

            ComboBoxItem item2 = new ComboBoxItem();
            item2.Content = StringResources.TextEditor_DocumentCurrent;
            item2.Tag = SearchScope.CurrentTab;

            ComboBoxItem item3 = new ComboBoxItem();
            item3.Content = StringResources.TextEditor_DocumentFilterTab;
            item3.Tag = SearchScope.FilterTabs;

            // Both lists must keep the same order (All, Filter, Current), because their
            // SelectedIndex values are copied between them when the Find and Replace tabs are
            // switched.
            this.findReplaceSearchInAllDocuments.Items.Add(item1);
            this.findReplaceSearchInAllDocuments.Items.Add(item3);
            this.findReplaceSearchInAllDocuments.Items.Add(item2);

            // find window bindings
            item1 = new ComboBoxItem();
            item1.Content = StringResources.TextEditor_DocumentAll;
            item1.Tag = SearchScope.AllTabs;

            item2 = new ComboBoxItem();
            item2.Content = StringResources.TextEditor_DocumentCurrent;
            item2.Tag = SearchScope.CurrentTab;

            item3 = new ComboBoxItem();
            item3.Content = StringResources.TextEditor_DocumentFilterTab;
            item3.Tag = SearchScope.FilterTabs;

            this.findSearchInAllDocuments.Items.Add(item1);
            this.findSearchInAllDocuments.Items.Add(item3);
            this.findSearchInAllDocuments.Items.Add(item2);

            this.findReplaceSearchInAllDocuments.SelectedIndex = 0;
            this.findSearchInAllDocuments.SelectedItem = item1;
        }
        
        /// <summary>
        /// Handles the Checked and Unchecked events of the matchSearchUpFind control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MatchSearchUpReplaceChecked( object sender, RoutedEventArgs e )
        {
            if ( ( (CheckBox)sender ).IsChecked.Value )
            {
                this.searchDirection = SearchDirectionHint.Up;
            }
            else
            {
                this.searchDirection = SearchDirectionHint.Down;
            }
        }

        /// <summary>
        /// Handles the Checked and Unchecked events of the matchCaseOptionFind control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MatchCaseOptionReplaceChecked( object sender, RoutedEventArgs e )
        {
            if ( !((CheckBox)sender).IsChecked.Value )
            {
                // Unchecked compares ignoring case, and checked compares ordinally with exact
                // case.
                this.stringComparison = StringComparison.OrdinalIgnoreCase;
            }
            else
            {
                this.stringComparison = StringComparison.Ordinal;
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the TabSearchReplace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void TabSearchReplaceSelectionChanged( object sender, System.Windows.Controls.SelectionChangedEventArgs e )
        {
            var tab = (TabControl)sender;
            
            Visibility bool1 = Visibility.Collapsed;
            
            if ( tab.SelectedIndex == 1 )
            {
                bool1 = Visibility.Visible;
                this.TypeOfSearch = this.findReplaceSearchInAllDocuments;
                // The two scope lists are kept on the same index so that the chosen scope survives
                // a switch between the Find and Replace tabs.
                this.findSearchInAllDocuments.SelectedIndex = this.TypeOfSearch.SelectedIndex;
                this.searchTextBoxReplace.CaretIndex = this.searchTextBoxReplace.Text.Length;
            }
            else
            {
                this.TypeOfSearch = this.findSearchInAllDocuments;
                this.findReplaceSearchInAllDocuments.SelectedIndex = this.TypeOfSearch.SelectedIndex;
                this.searchTextBox.CaretIndex = this.searchTextBox.Text.Length;
            }

            // Replace and Replace All are visible only while the Replace tab is shown.
            this.replaceAllButton.Visibility = bool1;
            this.replaceButton.Visibility = bool1;
        }

        /// <summary>
        /// Handles the changes in the properties.
        /// </summary>
        /// <param name="property">The property.</param>
        private void OnNotifyPropertyChanged( string property )
        {
            if ( this.PropertyChanged != null )
            {
                this.PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( property ) );
            }
        }

        /// <summary>
        /// To call the delegate for changed scope.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="newScope">The new scope.</param>
        private void OnScopeChanged(object sender, SearchScope newScope)
        {
            if (this.SearchScopeChanged != null)
            {
                // The event carries the current Scope as the old value and newScope as the new
                // one. Scope is only updated when there is a subscriber.
                this.SearchScopeChanged( sender, new SearchScopeEventArgs( this.Scope, newScope ) );

                this.Scope = newScope;
            }
        }        

        #endregion methods
    }
}
