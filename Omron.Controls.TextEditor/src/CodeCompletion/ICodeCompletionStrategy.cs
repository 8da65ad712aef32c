/*
 * Declares the contract for a completion strategy and the kinds of entry it works with. Before the
 * list and help methods are called, a caller sets the module, compilation results, current unit
 * and function manager. Most results come back as read-only collections of AvalonEdit completion
 * data.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.CodeCompletion;

using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks.TextEditor;
using Omron.Controls.TextEditor.AutoComplete;


namespace Omron.Controls.TextEditor.CodeCompletion
{
    /// <summary>
    /// Only Function is given a number; each later member takes the next one, so Undefined is 12
    /// and AliasName is 16, and adding a member in the middle changes every number after it.
    /// </summary>
    public enum CodeCompletionType
    {
        Function = 0,
        Variable,
        NewSubroutineText,
        NewSubroutineFlowchart,
        Subroutine,
        Call,
        Label,
        Snippet,
        Alias,
        Parameter,
        AliasReplacement,
        AliasReplacementLocal,
        // The states the text editor document (013) keeps for what it inserts itself.
        Undefined,
        SubFunction,
        Device,
        Command,
        AliasName
    }    

    public interface ICodeCompletionStrategy
    {
        ICAModule DriveProgrammingModule
        {
            get;
            set;
        }

        ICollection<ICACompilationResult> CompilationResults
        {
            get;
            set;
        }

        ICACompilationUnit CurrentUnit
        {
            get;
            set;
        }

        ICAFunctionManager FunctionManager
        {
            get;
            set;
        }

        ReadOnlyCollection<ICompletionData> GetCompletionDataList();

        ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request, bool isFirstItem);

        string HelpDescription(string token, string line, int lineCount);

        /// <summary>
        /// Because preProcessor is an out parameter, an implementation must assign it on every path
        /// that returns normally.
        /// </summary>
        ReadOnlyCollection<ICompletionData> GetPreprocessorDirectives(string token, out bool preProcessor);

        ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request);

        string GetHelpExtendedData(string word);

        bool IsEntryDefined(string token);
    }
}
