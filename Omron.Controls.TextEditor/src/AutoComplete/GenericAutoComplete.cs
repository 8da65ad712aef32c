using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml;
using ICSharpCode.AvalonEdit.CodeCompletion;
using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;
using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;
using Omron.Controls.TextEditor.CodeCompletion;

namespace Omron.Controls.TextEditor.AutoComplete
{
    /// <summary>
    /// GenericAutoComplete Base Class
    /// </summary>
    public class GenericAutoComplete : IAutoComplete
    {
        /// <summary>
        /// Argument
        /// </summary>
        private const string Argument = "argument";

        /// <summary>
        /// TokenList
        /// </summary>
        private const string TokenList = "tokenlist";

        /// <summary>
        /// OperatorId
        /// </summary>
        private const string OperatorId = "operator";

        /// <summary>
        /// TokenId
        /// </summary>
        private const string TokenId = "token";

        /// <summary>
        /// Label tag
        /// </summary>
        private const string Label = "label";

        /// <summary>
        /// Subroutine name
        /// </summary>
        private const string Subroutine = "subroutine";

        /// <summary>
        /// Auto complete tag
        /// </summary>
        private const string Autocomplete = "autocomplete";

        /// <summary>
        /// Variable
        /// </summary>
        private const string Variable = "variable";

        /// <summary>
        /// Function manager
        /// </summary>
        private ICAFunctionManager functionManager;

        /// <summary>
        /// Token
        /// </summary>
        private string token;

        /// <summary>
        /// Dictionary for auto complete caching
        /// </summary>
        private Dictionary<int, AutoCompleteOption> autoCompleteCache = new Dictionary<int, AutoCompleteOption>();

        /// <summary>
        /// parameter
        /// </summary>
        private bool parameter;

        /// <summary>
        /// hasUnaryOperator
        /// </summary>
        private bool hasUnaryOperator;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAutoComplete"/> class.
        /// </summary>
        /// <param name="manager">
        /// The function manager.
        /// </param>
        /// <param name="token">
        /// Token
        /// </param>
        public GenericAutoComplete(ICAFunctionManager manager, string token)
        {
            // Save the function manager
            this.functionManager = manager;

            // Default assignment
            this.token = token;

            // We know the token name
            // Read the auto complete XML
            this.LoadAutoCompleteStrategy(token);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAutoComplete"/> class.
        /// </summary>
        private GenericAutoComplete()
        {
            // This constructor leaves the function manager null and the cache empty.
            this.token = string.Empty;
        }

        #endregion Constructors

        #region IAutoComplete Members

        /// <summary>
        /// Gets or sets ProgramUnit
        /// </summary>
        public ICAProgramUnit ProgramUnit { get; set; }

        /// <summary>
        /// Gets or sets FunctionManager
        /// </summary>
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
        /// Gets or sets list of Alias blocks
        /// </summary>
        public ReadOnlyCollection<AliasBlock> Alias { get; set; }

        /// <summary>
        /// Gets or sets  whether this block has a parameter
        /// </summary>
        public bool Parameter
        {
            get
            {
                return this.parameter;
            }

            set
            {
                this.parameter = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this block has a logical unary operator left-hand-side of block token
        /// </summary>
        public bool HasUnaryOperator
        {
            get
            {
                return this.hasUnaryOperator;
            }

            set
            {
                this.hasUnaryOperator = value;
            }
        }

        #endregion IAutoComplete Members

        #region Properties

        /// <summary>
        /// Gets  Token
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }

            protected set
            {
                this.token = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return this.Token.GetHashCode();
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">
        /// Object being tested
        /// </param>
        /// <returns>
        /// True if equal
        /// </returns>
        public override bool Equals(object obj)
        {
            // Objects of other types and null are never equal.
            GenericAutoComplete t = obj as GenericAutoComplete;
            if (t == null)
            {
                return false;
            }

            // Equality depends only on the token, ignoring case, so the argument passed to the
            // constructor does not count once the XML has renamed the token.
            return this.Token.Equals(t.Token, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "AutoComplete Token: {0}", this.Token);
        }

        /// <summary>
        /// Determines whether [is valid previous tokens] [the specified has unary operator].
        /// </summary>
        /// <param name="hasUnaryOperator">if set to <c>true</c> [has unary operator].</param>
        /// <param name="token">The token.</param>
        /// <param name="splitTokenLine">The split token line.</param>
        /// <param name="position">The position.</param>
        /// <returns>
        /// True if position is valid
        /// </returns>
        public bool IsValidPreviousTokens(bool hasUnaryOperator, string token, string[] splitTokenLine, int position)
        {
            // With no cached slots, nothing on the line can be validated.
            if (this.autoCompleteCache.Count == 0)
            {
                return false;
            }

            // A line with more words than there are slots cannot match this block's pattern.
            if (splitTokenLine.Length > this.autoCompleteCache.Count)
            {
                return false;
            }

            // Filter out empty tokens from the equation
            splitTokenLine = splitTokenLine.Where(w => w.Length > 0).ToArray();

            // However we limit the scope of lookup
            int loop = Math.Min(position, splitTokenLine.Length - 1);

            // Word j+1 is checked against slot j, because the first slot is key -1. For example,
            // "ADD D1 D2" split after the token gives D1 checked against key -1 and D2 against key
            // 0.
            for (int j = -1; j < loop; j++)
            {
                string currentToken = splitTokenLine[j + 1];

                // No token means it was a bad cut
                if (currentToken.Length == 0)
                {
                    return false;
                }

                ReadOnlyCollection<ICompletionData> keyValues = this.autoCompleteCache[j].Options;

                // We are looking for a variable scenario
                if (keyValues.Count == 0)
                {
                    if (splitTokenLine.Length > j + 1)
                    {
                        if (!this.autoCompleteCache.ContainsKey(j + 1))
                        {
                            return false;
                        }

                        ReadOnlyCollection<ICompletionData> newKeys = this.autoCompleteCache[j + 1].Options;
                        foreach (ICompletionData kv in newKeys)
                        {
                            if (kv.Text.Equals(currentToken, StringComparison.OrdinalIgnoreCase))
                            {
                                return false;
                            }
                        }
                    }

                    continue;
                }

                bool matchFound = false;
                if (this.autoCompleteCache[j].IsDual)
                {
                    // A "<" in a slot marks the special-character form, and there the alias and
                    // number shortcuts below are not used.
                    if (!this.autoCompleteCache[j].Options[0].Text.Equals("<", StringComparison.OrdinalIgnoreCase))
                    {
                        // See if we find an alias here
                        foreach (AliasBlock a in this.Alias)
                        {
                            if (a.Replacement.Equals(currentToken, StringComparison.OrdinalIgnoreCase))
                            {
                                // An alias is replaced by its target before checking. Only the
                                // first alias whose replacement matches is used.
                                currentToken = a.Target;
                                break;
                            }
                        }

                        // If we have a variable then there is no point in doing a lookup
                        int result = 0;
                        // A numeric literal in a dual slot is accepted without any lookup.
                        if (int.TryParse(currentToken, out result))
                        {
                            continue;
                        }
                    }
                }

                // then we look for reserved tokens
                // and operators
                // ----------------------
                if (this.HasUnaryOperator && position == 2)
                {
                    List<string> unaryOperators = this.FunctionManager.CompilationManager.ReservedWords
                    .Where(listOfUnaryOperators => listOfUnaryOperators.ReservedType == ReservedWordType.LogicalUnaryOperators)
                    .Select(listOfUnaryOperators => listOfUnaryOperators.Token)
                    .ToList();

                    foreach (string unaryOperatorToken in unaryOperators)
                    {
                        if (unaryOperatorToken.Equals(currentToken, StringComparison.OrdinalIgnoreCase))
                        {
                            matchFound = true;

                            break;
                        }
                    }
                }

                if (!matchFound)
                {
                    // We want to see here if a special character used. That
                    // think being the < > in the INOD blocks
                    // ----------------------
                    if (keyValues.Count > 0)
                    {
                        foreach (ICompletionData kv in keyValues)
                        {
                            if (kv.Text.Equals(currentToken, StringComparison.OrdinalIgnoreCase))
                            {
                                matchFound = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // then we look for reserved tokens
                        // and operators
                        // ----------------------
                        List<ReservedWord> reservedOperators = this.FunctionManager.CompilationManager.ReservedWords
                            .Where(listOfReservedWords => listOfReservedWords.ReservedType != ReservedWordType.Operators)
                            .ToList();

                        foreach (ReservedWord rword in reservedOperators)
                        {
                            if (rword.Token.Equals(currentToken, StringComparison.OrdinalIgnoreCase))
                            {
                                matchFound = true;
                                break;
                            }
                        }
                    }
                }

                if (!matchFound)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The create virtual list.
        /// </summary>
        /// <param name="request">
        /// The request holding the position, the typed text, the token and whether the block has parameters.
        /// </param>
        /// <returns>
        /// The ReadOnlyCollection containing a list of ICompletionData.
        /// </returns>
        public virtual ReadOnlyCollection<ICompletionData> RetrieveAutoCompleteTokens(RetrieveOptionsRequest request)
        {
            // We already know the token list based on the token
            // We now just need to retrieve the substring data that was not
            // already parsed. This includes data within variable selection[ ]
            // and operators
            if (request.Position < this.autoCompleteCache.Count - 1)
            {
                // Tokens starting with "#" use their own path and never go through
                // FilterParameters.
                if (this.token.StartsWith("#", StringComparison.OrdinalIgnoreCase))
                {
                    // We are looking for the other side of a four character op
                    // ----------------------
                    if (this.autoCompleteCache[request.Position].Options.Count == 0)
                    {
                        // This means that we need to backout and see if a value exists
                        // This happens when we have a MOVD 0, 18 variable situation
                        bool foundMatch = false;
                        // The search walks back to key -1, the lowest slot. It stops at the first
                        // exact, case-sensitive match of the typed token.
                        for (int p = request.Position; p > -1; p--)
                        {
                            ReadOnlyCollection<ICompletionData> dataList = this.autoCompleteCache[p].Options;
                            foreach (ICompletionData t in dataList)
                            {
                                if (t.Text.Equals(request.Token, StringComparison.Ordinal))
                                {
                                    foundMatch = true;

                                    // After a match the caller's request is changed: Token becomes
                                    // a single space, and that is what gets returned as the one
                                    // suggestion.
                                    request.Token = " ";

                                    break;
                                }
                            }

                            if (foundMatch)
                            {
                                break;
                            }
                        }

                        // It was not found, then we need to just
                        // return what we typed
                        return this.CreateVirtualList(CodeCompletionType.Variable, new List<string> { request.Token });
                    }

                    // Blank typed text or a blank token returns the whole slot without filtering.
                    if (request.Typed.Trim().Length == 0 || request.Token.Trim().Length == 0)
                    {
                        return this.autoCompleteCache[request.Position].Options;
                    }

                    List<ICompletionData> theList = new List<ICompletionData>();
                    foreach (ICompletionData t in this.autoCompleteCache[request.Position].Options)
                    {
                        // Each option is kept when every character of the token appears somewhere
                        // in it; see CheckMatch.
                        if (CheckMatch(t.Text, request.Token))
                        {
                            theList.Add(t);
                        }
                    }

                    // Filter for match found
                    // ----------------------
                    return new ReadOnlyCollection<ICompletionData>(theList);
                }

                // All tokens that do not start with "#" are filtered here, with aliases merged in.
                return this.FilterParameters(this.autoCompleteCache[request.Position], request.Typed, request.Token, request.HasParameters);
            }

            return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
        }

        /// <summary>
        /// The create complete data entry.
        /// </summary>
        /// <param name="type">
        /// type Type
        /// </param>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="help">
        /// The help text.
        /// </param>
        /// <returns>
        /// The completion data entry
        /// </returns>
        protected CompletionData CreateCompletionDataEntry(CodeCompletionType type, string token, string help)
        {
            CompletionData result = new CompletionData(token, type, this.functionManager.CompilationManager.ProgramLanguage);
            result.Help = help;

            return result;
        }

        /// <summary>
        /// The create virtual list.
        /// </summary>
        /// <param name="type">
        /// type Type
        /// </param>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="help">
        /// Help
        /// </param>
        /// <returns>
        /// The ReadOnlyCollection.
        /// </returns>
        protected ReadOnlyCollection<ICompletionData> CreateVirtualList(CodeCompletionType type, string token, string help)
        {
            List<ICompletionData> listOfOperators = new List<ICompletionData>();

            CompletionData c = new CompletionData(token, CodeCompletionType.Variable, this.functionManager.CompilationManager.ProgramLanguage);
            c.Help = help;

            listOfOperators.Add(c);

            // -----------------------------------------
            // Convert the List to a ReadOnlyCollection 
            // -----------------------------------------
            return new ReadOnlyCollection<ICompletionData>(listOfOperators);
        }

        /// <summary>
        /// Used for FB_V_LOCALSYMBOL or FB_IO_INPUT arguments
        /// </summary>
        /// <param name="type">
        /// type Type
        /// </param>
        /// <param name="tokens">
        /// tokens
        /// </param>
        /// <returns>
        /// The ReadOnlyCollection
        /// </returns>
        protected ReadOnlyCollection<ICompletionData> CreateVirtualList(CodeCompletionType type, List<string> tokens)
        {
            List<ICompletionData> listOfOperators = new List<ICompletionData>();

            foreach (string t in tokens)
            {
                CompletionData c = new CompletionData(t, CodeCompletionType.Variable, this.functionManager.CompilationManager.ProgramLanguage);
                c.Help = t;
                listOfOperators.Add(c);
            }

            listOfOperators.Sort(delegate(ICompletionData x, ICompletionData y) { return string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase); });

            // -----------------------------------------
            // Convert the List to a ReadOnlyCollection 
            // -----------------------------------------
            return new ReadOnlyCollection<ICompletionData>(listOfOperators);
        }

        /// <summary>
        /// Filter Parameters - these are displayed in the AutoComplete.
        /// </summary>
        /// <param name="option">
        /// option
        /// </param>
        /// <param name="typed">
        /// The typed.
        /// </param>
        /// <param name="token">
        /// Token
        /// </param>
        /// <param name="hasParameters">
        /// Has Parameters
        /// </param>
        /// <returns>
        /// CompletionData ReadOnlyCollection
        /// </returns>
        private ReadOnlyCollection<ICompletionData> FilterParameters(AutoCompleteOption option, string typed, string token, bool hasParameters)
        {
            // -----------------------------------------
            // Convert the List to a ReadOnlyCollection 
            // -----------------------------------------
            List<ICompletionData> theList = new List<ICompletionData>();

            List<AliasBlock> al = new List<AliasBlock>();
            // The literal word "variable" counts as no filter text, so all options are shown.
            if (token.Equals(Variable, StringComparison.OrdinalIgnoreCase))
            {
                token = string.Empty;
            }

            // ----------------
            // ALWAYS ADD THE ALIAS
            // ----------------
            if (this.ProgramUnit != null)
            {
                if (this.Alias != null)
                {
                    // Where all aliases can be seen
                    if (this.Alias.Count > 0)
                    {
                        // Global aliases are always visible. Local ones are added only for the
                        // current program unit; inside a subroutine, for its parent unit.
                        al = this.Alias
                                .Where(listOfAlias => listOfAlias.Scope == AliasScope.Global)
                                .ToList();

                        List<AliasBlock> tempList = null;

                        if (!this.ProgramUnit.IsSubroutine)
                        {
                            tempList = this.Alias
                                           .Where(listOfAlias => listOfAlias.Scope == AliasScope.Local && listOfAlias.Unit == this.ProgramUnit.UnitNumber)
                                           .ToList();
                        }
                        else
                        {
                            tempList = this.Alias
                                           .Where(listOfAlias => listOfAlias.Scope == AliasScope.Local && listOfAlias.Unit == this.ProgramUnit.ParentUnitNumber)
                                           .ToList();
                        }

                        // Sometimes null happens
                        if (tempList != null)
                        {
                            // Add the local scope relative to the program unit
                            // we are trying to autocomplete
                            al.AddRange(tempList);
                        }
                    }
                }
            }

            bool hasAlias = false;
            // Any option beginning with "U", ignoring case, turns on numeric-alias suggestions for
            // dual slots.
            foreach (CompletionData rsword in option.Options)
            {
                if (rsword.Text.StartsWith("U", StringComparison.OrdinalIgnoreCase))
                {
                    hasAlias = true;
                    break;
                }
            }

            if (option.IsDual)
            {
                // Add the alias first to the list
                // This is a special case
                if (hasAlias)
                {
                    foreach (AliasBlock t in al)
                    {
                        int result = 0;
                        // Only aliases whose target is an integer are offered here, since a dual
                        // slot also accepts numbers.
                        if (int.TryParse(t.Target, out result))
                        {
                            CodeCompletionType type = CodeCompletionType.AliasReplacement;
                            if (t.Scope == AliasScope.Local)
                            {
                                type = CodeCompletionType.AliasReplacementLocal;
                            }

                            CompletionData rsword = this.CreateCompletionDataEntry(type, t.Replacement, string.Format(CultureInfo.InvariantCulture, "{0} <-> {1}", t.Replacement, t.Target));
                            rsword.Token = t.Replacement;
                            theList.Add(rsword);
                        }
                    }
                }
            }

            foreach (CompletionData rsword in option.Options)
            {
                // With the way alias are handled, we need to make sure
                // that if we are typing a parameter, we do not show replacement alias
                // If we do not, then the result would multiple AddBlock parameter results
                if (hasParameters && option.IsDual && rsword.CodeCompletionType == CodeCompletionType.Parameter)
                {
                    continue;
                }

                // Options are filtered only when the typed text is not blank and the token is not
                // empty; otherwise every option is kept.
                if (!string.IsNullOrEmpty(typed))
                {
                    if (typed.Trim().Length > 0)
                    {
                        if (token.Length > 0)
                        {
                            if (!CheckMatch(rsword.Text, token))
                            {
                                continue;
                            }
                        }
                    }
                }

                theList.Add(rsword);

                // Parameters should also have an alias
                List<AliasBlock> foundBlock = GetAlias(rsword.Text, al);
                if (foundBlock.Count > 0)
                {
                    foreach (AliasBlock ab in foundBlock)
                    {
                        CodeCompletionType type = CodeCompletionType.AliasReplacement;
                        if (ab.Scope == AliasScope.Local)
                        {
                            type = CodeCompletionType.AliasReplacementLocal;
                        }

                        CompletionData rsword1 = this.CreateCompletionDataEntry(type, ab.Replacement, string.Format(CultureInfo.InvariantCulture, "{0} <-> {1}", ab.Replacement, ab.Target));

                        rsword1.Token = ab.Replacement;
                        theList.Add(rsword1);
                    }
                }
            }

            // The list is sorted by text ignoring case, so aliases end up among the options rather
            // than at the front.
            theList.Sort(delegate(ICompletionData x, ICompletionData y) { return string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase); });

            return new ReadOnlyCollection<ICompletionData>(theList);
        }

        /// <summary>
        /// Get Alias
        /// </summary>
        /// <param name="text">
        /// The String
        /// </param>
        /// <param name="aliasList">
        /// List of Aliases
        /// </param>
        /// <returns>
        /// Alias Object
        /// </returns>
        private static List<AliasBlock> GetAlias(string text, List<AliasBlock> aliasList)
        {
            List<AliasBlock> foundAliases = new List<AliasBlock>();

            // An alias is matched on its target, not its replacement, ignoring case. An empty list
            // is returned when nothing matches.
            foreach (AliasBlock a in aliasList)
            {
                if (a.Target.Equals(text, StringComparison.OrdinalIgnoreCase))
                {
                    foundAliases.Add(a);
                }
            }

            return foundAliases;
        }

        /// <summary>
        /// The retrieve data base tokens.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <param name="autoCompleteOption">
        /// The option whose dual flag is set.
        /// </param>
        /// <returns>
        /// The retrieve data base tokens.
        /// </returns>
        private ReadOnlyCollection<ICompletionData> RetrieveDataBaseTokens(int position, AutoCompleteOption autoCompleteOption)
        {
            List<ICompletionData> listOfOperators = new List<ICompletionData>();

            // Position -1 gathers the variables and parameters listed by all supported functions,
            // whatever the current token.
            if (position == -1)
            {
                listOfOperators.Clear();

                // Clean out all local variables and function name
                List<ICAOption> result = functionManager.SupportedFunctions
                        .SelectMany(
                            supportedFunctionsList => supportedFunctionsList.Arguments,
                            (supportedFunctionsList, arguments) => new { supportedFunctionsList, arguments })
                        .Where(a => (a.arguments.Role).Contains("FB_H_VARLIST"))
                        .SelectMany(
                            a => a.arguments.Options,
                            (a, options) => options)
                    .ToList();

                foreach (ICAOption option in result)
                {
                    // Passing half a program, there are occasions where we can have
                    // a bad program and which also causes IndexOf to blow up on -1
                    string varName = option.Caption.Substring(0, option.Caption.IndexOf(':')).Trim();
                    CompletionData cd = this.CreateCompletionDataEntry(CodeCompletionType.Variable, varName, option.Caption);

                    if (!listOfOperators.Contains(cd))
                    {
                        listOfOperators.Add(cd);
                    }
                }

                List<ICAOption> result1 = functionManager.SupportedFunctions
                        .SelectMany(
                            supportedFunctionsList => supportedFunctionsList.Arguments,
                            (supportedFunctionsList, arguments) => new { supportedFunctionsList, arguments })
                        .Where(a => (a.arguments.Role).Contains("FB_H_PARAMLIST"))
                        .SelectMany(
                            a => a.arguments.Options,
                            (a, options) => options)
                    .ToList();

                foreach (ICAOption option in result1)
                {
                    // Passing half a program, there are occasions where we can have
                    // a bad program and which also causes IndexOf to blow up on -1
                    string varName = option.Caption.Substring(0, option.Caption.IndexOf(':')).Trim();
                    CompletionData cd = this.CreateCompletionDataEntry(CodeCompletionType.Parameter, varName, option.Caption);

                    if (!listOfOperators.Contains(cd))
                    {
                        listOfOperators.Add(cd);
                    }
                }

                listOfOperators.Sort(delegate(ICompletionData x, ICompletionData y) { return string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase); });

                // -----------------------------------------
                // Convert the List to a ReadOnlyCollection 
                // -----------------------------------------
                return new ReadOnlyCollection<ICompletionData>(listOfOperators);
            }

            // This uses the field token, which the autocomplete element may have replaced with its
            // upper-case value.
            List<ICABlockDescriptor> supportedFunctionsArgument = functionManager.SupportedFunctions
                .Where(s => s.Token.Equals(token, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (supportedFunctionsArgument.Count == 0)
            {
                return new ReadOnlyCollection<ICompletionData>(listOfOperators);
            }

            // -----------------------------------------------------------
            // There should only be one match per block token so this is
            // OK to do this.
            // -----------------------------------------------------------

            ICABlockDescriptor blockInfo = supportedFunctionsArgument.First();

            BlockDescriptor fbBlockInfo = blockInfo as BlockDescriptor;
            if (fbBlockInfo == null)
            {
                return new ReadOnlyCollection<ICompletionData>(listOfOperators);
            }

            List<ICABlockArgumentDescriptor> argumentList = fbBlockInfo.Arguments
                                                                    .Where(a => a.Visible)
                                                                    .ToList();

            // -----------------------------------------
            // Should never happen, as token could not 
            // be found
            // -----------------------------------------
            if (argumentList.Count == 0 || argumentList.Count <= position)
            {
                return new ReadOnlyCollection<ICompletionData>(listOfOperators);
            }

            List<ICAOption> targetedArgs = argumentList[position].Options.ToList();
            // The argument's left/right data type decides whether the slot is dual. The caller may
            // overwrite this value afterwards.
            autoCompleteOption.IsDual = argumentList[position].Type == BlockArgumentType.FB_H_LEFT_RIGHT_DATATYPE;

            foreach (ICAOption d in targetedArgs)
            {
                int index = d.Caption.IndexOf(":", StringComparison.OrdinalIgnoreCase);
                // A caption with no colon is used whole as the name.
                if (index == -1)
                {
                    index = d.Caption.Length;
                }

                CompletionData rsword = new CompletionData(d.Caption.Substring(0, index).Trim(), CodeCompletionType.Variable, this.functionManager.CompilationManager.ProgramLanguage);
                rsword.Help = d.Caption;

                if (!listOfOperators.Contains(rsword))
                {
                    listOfOperators.Add(rsword);
                }
            }

            listOfOperators.Sort(delegate(ICompletionData x, ICompletionData y) { return string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase); });

            // -----------------------------------------
            // Convert the List to a ReadOnlyCollection 
            // -----------------------------------------
            return new ReadOnlyCollection<ICompletionData>(listOfOperators);
        }

        /// <summary>
        /// The load auto complete strategy.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        private void LoadAutoCompleteStrategy(string token)
        {
            // -----------------------------------
            // There is no token. We should
            // still return a default
            // -----------------------------------
            if (token.Length == 0)
            {
                // An empty token still gets one entry under key -1 with no options, so the cache
                // is never empty for it and the validation step finds a slot to read.
                AutoCompleteOption option = new AutoCompleteOption();
                option.Index = -1;
                option.IsDual = false;
                option.Options = new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
                this.autoCompleteCache.Add(-1, option);

                return;
            }

            // The token is matched ignoring case; with no matching function or a blank XML string
            // the cache stays empty, and IsValidPreviousTokens then always returns false.
            List<ICABlockDescriptor> result = functionManager.SupportedFunctions
                                                .Where(s => s.Token.Equals(token, StringComparison.OrdinalIgnoreCase))
                                                .ToList();

            if (result.Count == 0)
            {
                return;
            }

            // Actually, there should only be one match per token (the token comes from the autocomplete.xml.  If
            // the .xml file has an entry with two matches for the same token, the autocomplete will not work).
            string theXml = result.First().Autocomplete;

            if (theXml.Trim().Length == 0)
            {
                return;
            }

            List<ReservedWord> listOfOperatorsResult = functionManager.CompilationManager.ReservedWords
                .Where(listOfOperators => listOfOperators.ReservedType == ReservedWordType.Operators)
                .ToList();

            // ------------------------------------------------------------
            // Reset the value of string when new block is found and
            // also pertaining to new XML elements.
            // ------------------------------------------------------------
            string frag = string.Empty;
            // Here the descriptor's XML text is parsed as a document in memory, not read from a
            // path.
            XmlTextReader reader = new XmlTextReader(theXml, XmlNodeType.Document, null);
            // With no resolver, external references in the XML are never fetched while parsing.
            reader.XmlResolver = null;
            try
            {
                // This first read is skipped so that only the nodes after it are counted below.
                reader.Read();

                // We do not want only the argument, but also the
                // operator selection itself
                int loop = -2;

                while (reader.Read())
                {
                    // Is this node an element node?
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Every element counts as one slot, including elements nested inside an
                        // argument. A tokenlist's children are not counted, because ReadSubtree
                        // consumes them.
                        loop++;
                        frag = reader.Name;
                        switch (frag)
                        {
                            case Autocomplete:
                                // Always add our data regardless
                                if (reader.AttributeCount > 0)
                                {
                                    reader.MoveToFirstAttribute();
                                    // The first attribute, whatever its name, replaces the token
                                    // given to the constructor, in upper case.
                                    // RetrieveDataBaseTokens looks up functions by this new value.
                                    this.token = reader.Value.ToUpperInvariant();
                                }

                                // The wrapper element takes no slot, so loop is put back to where
                                // it was.
                                --loop;

                                break;

                            case OperatorId:
                                List<ICompletionData> listOfOperators = new List<ICompletionData>();

                                foreach (ReservedWord r in listOfOperatorsResult)
                                {
                                    // Operator slots list every reserved word of type Operators as
                                    // Parameter entries, with the word itself as the help text.
                                    listOfOperators.Add(this.CreateCompletionDataEntry(CodeCompletionType.Parameter, r.Token, r.Token));
                                }

                                AutoCompleteOption newOption = new AutoCompleteOption();
                                newOption.Index = loop;
                                newOption.IsDual = false;
                                newOption.Options = new ReadOnlyCollection<ICompletionData>(listOfOperators);
                                // Dictionary.Add throws on a duplicate key. An exception here is
                                // not caught in this method, unlike the argument case.
                                this.autoCompleteCache.Add(loop, newOption);
                                break;

                            case Argument:
                                // An argument is dual unless the XML says otherwise.
                                bool isDual = true;
                                int ambiguous = 0;

                                if (reader.AttributeCount > 0)
                                {
                                    reader.MoveToFirstAttribute();
                                    // The first attribute is read as the argument index, whatever
                                    // its name; a value that is not an integer throws. When there
                                    // are no attributes the index is 0.
                                    ambiguous = Convert.ToInt32(reader.Value, CultureInfo.InvariantCulture);
                                }

                                if (reader.MoveToAttribute("dual"))
                                {
                                    isDual = Convert.ToBoolean(reader.Value, CultureInfo.InvariantCulture);
                                }

                                try
                                {
                                    AutoCompleteOption option = new AutoCompleteOption();
                                    option.Index = loop;
                                    // RetrieveDataBaseTokens sets IsDual from the descriptor's
                                    // argument type. The next line overwrites it with the XML
                                    // value, and CheckIfIsOperator may then clear it. Keep these
                                    // three steps in this order.
                                    option.Options = new ReadOnlyCollection<ICompletionData>(this.RetrieveDataBaseTokens(ambiguous, option));
                                    option.IsDual = isDual;
                                    CheckIfIsOperator(listOfOperatorsResult, option);
                                    this.autoCompleteCache.Add(loop, option);
                                }
                                catch (Exception ex)
                                {
                                    // A failing argument is only traced, so its key is left out of
                                    // the cache and later lookups of that key can throw.
                                    Trace.TraceError(ex.Message);
                                }
                                
                                break;

                            case TokenList:
                                XmlReader subtree = reader.ReadSubtree();
                                List<ICompletionData> tokenListOptions = new List<ICompletionData>();

                                // Text nodes become literal Variable entries with no help text.
                                // Nested argument elements pull in the options of the descriptor
                                // argument at that index.
                                while (subtree.Read())
                                {
                                    switch (subtree.NodeType)
                                    {
                                        case XmlNodeType.Element:
                                            string elementName = subtree.Name;
                                            if (elementName != TokenId && elementName == Argument)
                                            {
                                                int tokenArgument = 0;
                                                if (subtree.AttributeCount > 0)
                                                {
                                                    subtree.MoveToFirstAttribute();
                                                    tokenArgument = Convert.ToInt32(reader.Value, CultureInfo.InvariantCulture);
                                                }

                                                tokenListOptions.AddRange(this.RetrieveDataBaseTokens(tokenArgument, new AutoCompleteOption()));
                                            }

                                            break;

                                        case XmlNodeType.Text:
                                            tokenListOptions.Add(this.CreateCompletionDataEntry(CodeCompletionType.Variable, subtree.ReadContentAsString(), string.Empty));
                                            break;
                                    }
                                }

                                AutoCompleteOption tokenListOption = new AutoCompleteOption();
                                tokenListOption.Index = loop;
                                tokenListOption.IsDual = false;
                                tokenListOption.Options = new ReadOnlyCollection<ICompletionData>(tokenListOptions);
                                // The whole token list fills one slot at the current loop value.
                                this.autoCompleteCache.Add(loop, tokenListOption);
                                // Closing the subtree leaves the outer reader on the tokenlist end
                                // element, so reading resumes with the next sibling.
                                subtree.Close();
                                break;
                        }
                    }
                }
            }
            finally
            {
                // The reader is disposed even when parsing throws partway through. Entries added
                // before the throw stay in the cache.
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Check if is operator
        /// </summary>
        /// <param name="listOfOperatorsResult">list of operator results</param>
        /// <param name="option">option to store data in</param>
        private static void CheckIfIsOperator(List<ReservedWord> listOfOperatorsResult, AutoCompleteOption option)
        {
            foreach (ICompletionData data in option.Options)
            {
                // A "<" among the options forces the slot to be non-dual, whatever the XML said.
                if (data.Text.Equals("<", StringComparison.OrdinalIgnoreCase))
                {
                    option.IsDual = false;
                    break;
                }
            }
        }

        #endregion Methods

        [SuppressMessage("Microsoft.Maintainability", "CA1502")]
        private static bool CheckMatch(string text, string query)
        {
            // Return all if no search characters are given
            if (query.Length == 0)
            {
                return true;
            }

            // Check for results
            for (int i = 0; i < query.Length; i++)
            {
                bool found = false;
                foreach (char s in text.ToCharArray())
                {
                    // This is not optimal
                    // If we have .ADDF D1 D2 D3.D4 it will fail
                    // ----------------------
                    if (char.ToUpper(query[i]).Equals(char.ToUpper(s)))
                    {
                        // We got a match for this
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
