using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.TextEditor.AutoComplete;
using Omron.Drives.FunctionBlocks.TextEditor;

namespace Omron.Controls.TextEditor.CodeCompletion
{
  /// <summary>
  /// Offers the jump labels of the current text unit as completions; most other queries answer
  /// empty.
  /// </summary>
  public sealed class EzSQGoToCodeCompletionStrategy : ICodeCompletionStrategy
  {
    /// <summary>
    /// Program programming module.
    /// </summary>
    private ICAModule module;

    /// <summary>
    /// Function Manager instance.
    /// </summary>
    private ICAFunctionManager functionManager;

    /// <summary>
    /// Compilation Unit that is being edited.
    /// </summary>
    private ICACompilationUnit currentUnit;

    /// <summary>
    /// Gets or sets AliasKeeper list for managing Ez-SQ Alias code suggestions and substitutions.
    /// </summary>
    /// <value>List of Alias.</value>
    public ReadOnlyCollection<AliasBlock> Alias { get; set; }

    /// <summary>
    /// Gets the program programming module.
    /// </summary>
    /// <value>The program programming module.</value>
    public ICAModule DriveProgrammingModule
    {
      get
      {
        return this.module;
      }

      set
      {
        this.module = value;
      }
    }

    /// <summary>
    /// Gets or sets the function manager.
    /// </summary>
    /// <value>The function manager.</value>
    public ICAFunctionManager FunctionManager
    {
      get
      {
        return this.functionManager;
      }

      set
      {
        this.functionManager = value;
      }
    }

    /// <summary>
    /// Gets the compilation results for Preprocessor autocompletion.
    /// </summary>
    /// <value>The compilation results.</value>
    public ICollection<ICACompilationResult> CompilationResults { get; set; }

    /// <summary>
    /// Gets the current compilation unit.
    /// </summary>
    /// <value>The current unit.</value>
    public ICACompilationUnit CurrentUnit
    {
      get
      {
        return this.currentUnit;
      }

      set
      {
        this.currentUnit = value;
      }
    }

    #region IEzSQCodeCompletionStrategy Members

    /// <summary>
    /// Gets the CompletionData List.
    /// </summary>
    /// <returns>List of CompletionData for GoTo.</returns>
    public ReadOnlyCollection<ICompletionData> GetCompletionDataList()
    {
      List<ICompletionData> completionDataList = new List<ICompletionData>();
      // Only text compilation units have labels; any other unit, including null, gives an empty
      // list.
      if (this.CurrentUnit is Drives.FunctionBlocks.TextEditor.TextCompilationUnit)
      {
        var textEditorUnit = (Drives.FunctionBlocks.TextEditor.TextCompilationUnit)this.CurrentUnit;
        // FunctionManager and its CompilationManager must be set before this runs, or this line
        // throws.
        ICollection<string> labelNames = this.FunctionManager.CompilationManager.GetListOfLabels(textEditorUnit);

        if (labelNames.Count > 0)
        {
          foreach (var label in labelNames)
          {
            CompletionData c = new CompletionData(label, CodeCompletionType.Label, this.functionManager.CompilationManager.ProgramLanguage);
            c.FunctionManager = this.FunctionManager;
            // StringResources.TextEditor_Goto is a format string whose {0} is filled with the
            // label name.
            c.Help = string.Format(CultureInfo.CurrentUICulture, StringResources.TextEditor_Goto, label);
            completionDataList.Add(c);
          }
        }
      }

      return new ReadOnlyCollection<ICompletionData>(completionDataList);
    }


    /// <summary>
    /// Gets the CompletionData List
    /// </summary>
    ///<param name="isFirstToken">wether isFirstToken or not.</param>
    ///<returns>Method definition.</returns>
    public ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request, bool isFirstToken)
    {
      // A position of -1 gives no suggestions; any other position returns all labels.
      if (request.Position == -1)
      {
        return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
      }

      return this.GetCompletionDataList();
    }

    /// <summary>
    /// Gets help extended data.
    /// </summary>
    /// <param name="word">Word for underlined word in tooltip.</param>
    /// <returns>Extended help.</returns>
    public string GetHelpExtendedData(string word)
    {
      return string.Format(CultureInfo.CurrentUICulture, StringResources.TextEditor_SubroutineTextEditorTooltip, word);
    }

    /// <summary>
    /// Determines whether the specified token is entry defined.
    /// </summary>
    /// <param name="token">The token.</param>
    /// <returns>
    ///   <c>true</c> if the specified token is entry defined; otherwise, <c>false</c>.
    /// </returns>
    public bool IsEntryDefined(string token)
    {
        return false;
    }

    /// <summary>
    /// Gets the CompletionData List
    /// </summary>
    /// <returns>List of CompletionData.</returns>
    public ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request)
    {
      // Labels are offered only when the position is 0 or below; from 1 on the list is empty.
      if (request.Position >= 1)
      {
        return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
      }

      return this.GetCompletionDataList();
    }

    /// <summary>
    /// Retrieves a list of Preprocessor Directives
    /// </summary>
    /// <param name="token">Token inside the Directive</param>
    /// <param name="preProcessor">True or false</param>
    /// <returns>A list of completion data items</returns>
    public ReadOnlyCollection<ICompletionData> GetPreprocessorDirectives(string token, out bool preProcessor)
    {
      preProcessor = false;
      return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
    }

    /// <summary>
    /// Helps the description.
    /// </summary>
    /// <param name="token">The token.</param>
    /// <param name="line">The line.</param>
    /// <param name="lineCount">The line count.</param>
    /// <returns>String of Help Descrription.</returns>
    public string HelpDescription(string token, string line, int lineCount)
    {
      return string.Empty;
    }

    #endregion
  }
}
