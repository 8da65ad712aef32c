/*
 * Declares what an auto-complete provider must offer: a read-only Token, a settable program unit,
 * alias list and two flags, and two methods that turn editor state into AvalonEdit completion
 * entries or a yes/no answer.
 */
using System.Collections.ObjectModel;

using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.CodeCompletion;

using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;



namespace Omron.Controls.TextEditor.AutoComplete
{
    public interface IAutoComplete
    {
        string Token
        { get; }

        ICAProgramUnit ProgramUnit
        {
            get;
            set;
        }

        bool Parameter
        {
            get;
            set;
        }

        bool HasUnaryOperator
        {
            get;
            set;
        }

        ReadOnlyCollection<AliasBlock> Alias
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a read-only list built from one request object, so callers cannot add to the
        /// provider's results.
        /// </summary>
        ReadOnlyCollection<ICompletionData> RetrieveAutoCompleteTokens(RetrieveOptionsRequest request);

        bool IsValidPreviousTokens(bool hasParameter, string token, string[] splitTokenLine, int position);
    }
}
