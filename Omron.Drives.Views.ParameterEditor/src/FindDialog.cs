using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Omron.Controls
{
    /// <summary>
    /// Modeless find dialog of the parameter editor: a search text, a list of places to search
    /// and the Find Next and Bookmark All buttons. The owner does the searching on the clicks.
    /// </summary>
    public class FindDialog : Form
    {
        private readonly TextBox m_searchText = new TextBox();
        private readonly ComboBox m_locations = new ComboBox();
        private readonly CheckBox m_matchCase = new CheckBox();
        private readonly Button m_findNextButton = new Button();
        private readonly Button m_bookmarkAllButton = new Button();
        private readonly Button m_closeButton = new Button();
        private readonly List<string> locations = new List<string>();
        private int selectedLocation;
        private int language;

        /// <summary>
        /// Raised when Find Next is pressed.
        /// </summary>
        public event EventHandler FindNextClicked;

        /// <summary>
        /// Raised when Bookmark All is pressed.
        /// </summary>
        public event EventHandler BookmarkAllClicked;

        public FindDialog()
        {
            this.Text = "Find";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(330, 100);
            this.m_searchText.SetBounds(10, 10, 220, 20);
            this.m_locations.SetBounds(10, 40, 220, 20);
            this.m_locations.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_matchCase.SetBounds(10, 70, 220, 20);
            this.m_matchCase.Text = "Match case";
            this.m_findNextButton.SetBounds(240, 8, 80, 24);
            this.m_findNextButton.Text = "Find Next";
            this.m_findNextButton.Click += delegate { if (this.FindNextClicked != null) this.FindNextClicked(this, EventArgs.Empty); };
            this.m_bookmarkAllButton.SetBounds(240, 38, 80, 24);
            this.m_bookmarkAllButton.Text = "Bookmark All";
            this.m_bookmarkAllButton.Click += delegate { if (this.BookmarkAllClicked != null) this.BookmarkAllClicked(this, EventArgs.Empty); };
            this.m_closeButton.SetBounds(240, 68, 80, 24);
            this.m_closeButton.Text = "Close";
            this.m_closeButton.Click += delegate { this.Hide(); };
            this.Controls.AddRange(new Control[] { this.m_searchText, this.m_locations, this.m_matchCase, this.m_findNextButton, this.m_bookmarkAllButton, this.m_closeButton });
            this.AcceptButton = this.m_findNextButton;
        }

        /// <summary>
        /// The text to search for.
        /// </summary>
        public string SearchString
        {
            get { return this.m_searchText.Text; }
        }

        /// <summary>
        /// The places that can be searched; the list is shown when the dialog is shown.
        /// </summary>
        public IList<string> Locations
        {
            get { return this.locations; }
        }

        /// <summary>
        /// Index into <see cref="Locations"/> of the place to search.
        /// </summary>
        public int SelectedLocation
        {
            get { return (this.m_locations.SelectedIndex >= 0) ? this.m_locations.SelectedIndex : this.selectedLocation; }
            set { this.selectedLocation = value; if (value < this.m_locations.Items.Count) this.m_locations.SelectedIndex = value; }
        }

        /// <summary>
        /// Whether the user may choose the place to search.
        /// </summary>
        public bool EnableLocations
        {
            get { return this.m_locations.Enabled; }
            set { this.m_locations.Enabled = value; }
        }

        /// <summary>
        /// Whether the search options are offered.
        /// </summary>
        public bool EnableOptions
        {
            get { return this.m_matchCase.Visible; }
            set { this.m_matchCase.Visible = value; }
        }

        /// <summary>
        /// Language id of the host (0 = English). Only English texts exist.
        /// </summary>
        public int Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            this.m_locations.Items.Clear();
            this.m_locations.Items.AddRange(this.locations.ToArray());
            if (this.selectedLocation < this.m_locations.Items.Count)
            {
                this.m_locations.SelectedIndex = this.selectedLocation;
            }
            base.OnShown(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The owner reuses the dialog, so closing by the user only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
