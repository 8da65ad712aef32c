namespace Omron.Controls.TextEditor.AutoComplete
{
    using System;
    using System.Collections.ObjectModel;
    using ICSharpCode.AvalonEdit.CodeCompletion;

    /// <summary>
    /// Object DTO which contains the required values for the
    /// <see cref="AutoCompleteFactory"/> and <see cref="TextEditor"/>
    /// classes. The first is used for retrieving correctly the data, while the second
    /// one is useful for controling when the options should be shown or not
    /// </summary>
    public class AutoCompleteOption
    {
        /// <summary>
        /// Gets or sets the index of which the user is typing
        /// </summary>
        public int Index
        {
            // Index is the position the user is typing at, and it only has meaning together with
            // the Options that were returned for it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the token had
        /// an = or an assignation operator
        /// </summary>
        public bool IsDual
        {
            // The editor reads this to decide when to show the options list, and the factory uses
            // the same object when retrieving data.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a collection of <see cref="ICompletionData"/>. It is the
        /// returned collection of options
        /// </summary>
        public ReadOnlyCollection<ICompletionData> Options
        {
            get;
            set;
        }
    }
}
