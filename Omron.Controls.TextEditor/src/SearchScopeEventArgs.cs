namespace Omron.Controls.TextEditor
{
    using System;

    /// <summary>
    /// Argument object which contain the new and old values of <see cref="SearchScope"/> 
    /// </summary>
    public class SearchScopeEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchScopeEventArgs"/> class
        /// </summary>
        /// <param name="oldSearchScope">An enum <see cref="SearchScope"/></param>
        /// <param name="newSearchScope">An enum <see cref="SearchScope"/></param>
        public SearchScopeEventArgs(SearchScope oldSearchScope, SearchScope newSearchScope)
        {
            // Both values are stored unchanged, so a handler can compare the old scope with the
            // new one.
            this.OldSearchScope = oldSearchScope;
            this.NewSearchScope = newSearchScope;
        }

        /// <summary>
        /// Gets or sets an enum <see cref="SearchScope"/> which contains value of the 
        /// old search scope. This should be used by the user of <see cref="TextEditor"/>
        /// </summary>
        public SearchScope OldSearchScope { get; set; }

        /// <summary>
        /// Gets or sets an enum <see cref="SearchScope"/> which contains value of the 
        /// new search scope. This should be used by the user of <see cref="TextEditor"/>
        /// </summary>
        public SearchScope NewSearchScope { get; set; }
    }
}
