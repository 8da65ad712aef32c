namespace Omron.Controls.TextEditor.CodeCompletion
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using ICSharpCode.AvalonEdit.CodeCompletion;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Controls.TextEditor.AutoComplete;
    using Omron.Drives.FunctionBlocks.TextEditor;

    /// <summary>
    /// Implements ICodeCompletionStrategy for EzSQ
    /// </summary>
    public sealed class EzSQCallCodeCompletionStrategy : ICodeCompletionStrategy
    {
        /// <summary>
        /// Format of the Task name
        /// </summary>
        private const string FunctionBlock_TaskName = "Task {0:00}";

        /// <summary>
        /// Format of the Subroutine name
        /// </summary>
        private const string FunctionBlock_SubroutineName = "Subroutine {0:00}";

        /// <summary>
        /// Gets or sets CurrentUnit
        /// </summary>
        public ICACompilationUnit CurrentUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets FunctionManager
        /// </summary>
        public ICAFunctionManager FunctionManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets SelectedProgramUnit
        /// </summary>
        public ICAProgramUnit SelectedProgramUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets CompilationResults
        /// </summary>
        public ICollection<ICACompilationResult> CompilationResults
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets alias
        /// </summary>
        public ReadOnlyCollection<AliasBlock> Alias
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Drive programing module
        /// </summary>
        public ICAModule DriveProgrammingModule
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a list of code completion entries based on the location of the code and
        /// what is being typed to provide narrowing down
        /// </summary>
        /// <param name="request">Retrieve Complete Request</param>
        /// <param name="isFirstToken">First token in the line if true; false otherwise.</param>
        /// <returns>List of Completion Data</returns>
        public ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request, bool isFirstToken)
        {
            // Only a position of -1 gives an empty list here; every other position, 0 or above,
            // returns the full list. The one-argument overload instead returns empty for positions
            // 1 and up. isFirstToken is not used.
            if (request.Position == -1)
            {
                return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
            }

            return this.GetCompletionDataList();
        }

        /// <summary>
        /// Gets a list of code completion entries based on the location of the code
        /// </summary>
        /// <returns>List of Completion Data</returns>
        public ReadOnlyCollection<ICompletionData> GetCompletionDataList()
        {
            var list = new List<ICompletionData>();

            // Without a module there are no entries at all, not even the two "new subroutine"
            // entries.
            if (this.DriveProgrammingModule == null)
            {
                return new ReadOnlyCollection<ICompletionData>(list);
            }

            string text = StringResources.TextEditor_CodeCompletionNewSubroutine;

            // FunctionManager and its CompilationManager are dereferenced for every entry, so they
            // must be set whenever DriveProgrammingModule is set.
            CompletionData completionDataNew = new CompletionData(text, CodeCompletionType.NewSubroutineText, this.FunctionManager.CompilationManager.ProgramLanguage);
            completionDataNew.CurrentUnit = this.CurrentUnit;
            completionDataNew.Help = StringResources.TextEditor_SubroutineNewTextEditorHelp;
            completionDataNew.Module = this.DriveProgrammingModule;
            completionDataNew.FunctionManager = this.FunctionManager;
            // The two "new subroutine" entries, text then flowchart, always come before any
            // existing subroutine.
            list.Add(completionDataNew);

            text = StringResources.TextEditor_CodeCompletionNewSubroutineFlowchart;

            CompletionData completionDataNew2 = new CompletionData(text, CodeCompletionType.NewSubroutineFlowchart, this.FunctionManager.CompilationManager.ProgramLanguage);
            completionDataNew2.CurrentUnit = this.CurrentUnit;
            completionDataNew2.Help = StringResources.TextEditor_SubroutineNewFlowchartHelp;
            completionDataNew2.Module = this.DriveProgrammingModule;
            completionDataNew2.FunctionManager = this.FunctionManager;
            list.Add(completionDataNew2);

            if (this.DriveProgrammingModule != null && this.DriveProgrammingModule.Units != null && this.DriveProgrammingModule.Units.Count > 0)
            {
                // With no current unit, the list shows the subroutines whose ParentUnitNumber is
                // 0.
                int parentUnit = 0;

                if (this.CurrentUnit != null)
                {
                    // In a subroutine, the list shows its siblings, including itself. For example,
                    // a current subroutine with parent 3 lists every subroutine whose parent is 3.
                    // In a main unit, the list shows that unit's own subroutines.
                    if (this.CurrentUnit.IsSubroutine)
                    {
                        parentUnit = this.CurrentUnit.ParentUnitNumber;
                    }
                    else
                    {
                        parentUnit = this.CurrentUnit.UnitNumber;
                    }
                }

                foreach (ICAProgramUnit memberInfo in this.DriveProgrammingModule.Units)
                {
                    if (memberInfo.IsSubroutine && memberInfo.ParentUnitNumber == parentUnit)
                    {
                        var completionDataItem = new CompletionData(memberInfo.Name, CodeCompletionType.Subroutine, this.FunctionManager.CompilationManager.ProgramLanguage);
                        completionDataItem.Module = this.DriveProgrammingModule;
                        completionDataItem.CurrentUnit = this.CurrentUnit;
                        completionDataItem.FunctionManager = this.FunctionManager;

                        // Only text subroutines get help text and a Tag holding their code, which
                        // HelpDescription returns. Flowchart subroutines get neither.
                        if (memberInfo is Omron.Drives.FunctionBlocks.TextEditor.TextCompilationUnit textCompilationUnit)
                        {
                            var helpSubroutine = StringResources.TextEditor_CodeCompletionSubroutine;
                            completionDataItem.Help = helpSubroutine + memberInfo.Name;
                            completionDataItem.Tag = ((TextCompilationUnit)memberInfo).Code;
                        }

                        list.Add(completionDataItem);
                    }
                }
            }

            return new ReadOnlyCollection<ICompletionData>(list);
        }

        /// <summary>
        /// Gets help description for a function
        /// </summary>
        /// <param name="word">The function to get help extended description for</param>
        /// <returns>The function to get help extended description</returns>
        string ICodeCompletionStrategy.GetHelpExtendedData(string word)
        {
            // A string argument ignores the "00" format, so "5" gives "Subroutine 5", not
            // "Subroutine 05".
            return string.Format(CultureInfo.CurrentCulture, FunctionBlock_SubroutineName, word);
        }

        /// <summary>
        /// Checks if an Entry is defined within a ZFB untity
        /// </summary>
        /// <param name="token">Token to check against</param>
        /// <returns>Returns True or False</returns>
        public bool IsEntryDefined(string token)
        {
            return false;
        }

        /// <summary>
        /// Gets a list of code completion entries based on the location of the code
        /// </summary>
        /// <param name="request">Retrieve Complete Request</param>
        /// <returns>List of Completion Data</returns>
        public ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request)
        {
            // The full list is returned only for positions of 0 or less, including -1.
            if (request.Position >= 1)
            {
                return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
            }

            return this.GetCompletionDataList();
        }

        /// <summary>
        /// Gets a list of code completion entries for preprocessor directives based on the location of the code
        /// </summary>
        /// <param name="token">The preprocessor token.</param>
        /// <param name="notPreprocessor">if set to <c>true</c> [not preprocessor].</param>
        /// <returns>
        /// List of Completion Data
        /// </returns>
        public ReadOnlyCollection<ICompletionData> GetPreprocessorDirectives(string token, out bool notPreprocessor)
        {
            notPreprocessor = false;
            return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
        }

        /// <summary>
        /// Gets a description of a token
        /// </summary>
        /// <param name="token">Token for which to retrieve the description</param>
        /// <param name="line">Current document line.</param>
        /// <param name="lineCount">The line count.</param>
        /// <returns>Description of a token</returns>
        public string HelpDescription(string token, string line, int lineCount)
        {
            // The whole list is rebuilt on every call. The first entry whose text matches the
            // token, ignoring case, supplies its Tag. Without a match the result is string.Empty.
            ReadOnlyCollection<ICompletionData> completionDataList = this.GetCompletionDataList();

            foreach (ICompletionData completionData in completionDataList)
            {
                if (completionData.Text.Equals(token, StringComparison.OrdinalIgnoreCase))
                {
                    var test = completionData as CompletionData;
                    if (test != null)
                    {
                        string h = test.Tag;
                        return h;
                    }
                }
            }

            return string.Empty;
        }
    }
}
