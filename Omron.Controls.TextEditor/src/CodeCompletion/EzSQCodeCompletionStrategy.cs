/*
 * Supplies code-completion lists and hover help text for EzSQ programs in an AvalonEdit editor.
 * The token overload of GetCompletionDataList builds entries from function arguments whose role
 * contains FB_H_PARAMLIST or FB_H_VARLIST, from aliases and from reserved words filtered by unit
 * kind, and records each entry name in listOfEntries for IsEntryDefined. The parameterless
 * overload reuses the shared list field when it holds items and otherwise builds function entries
 * plus the entries AutoCompleteFactory returns. HelpDescription checks, in order, compilation
 * messages for the line, subroutine header comments and aliases, then looks the token up through
 * the token overload. RefreshAlias edits the shared list field in place, so it runs only while
 * that list is non-null.
 */
namespace Omron.Controls.TextEditor.CodeCompletion
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Text;
	using ICSharpCode.AvalonEdit.CodeCompletion;
	using ICSharpCode.AvalonEdit.Document;
	using Omron.Common.DataModel;
	using Omron.Controls.TextEditor.AutoComplete;
	using Omron.Drives.FunctionBlocks.TextEditor;
	using EzSQDomain = Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;

	/// <summary>
	/// The Description of EzSQ language variants.
	/// </summary>
	public sealed class EzSQCodeCompletionStrategy : ICodeCompletionStrategy
	{
		#region Constants

		/// <summary>
		/// The Id of <see cref="Call"/>.
		/// </summary>
		private const String CallId = "call";

		/// <summary>
		/// The Id of <see cref="Label"/>.
		/// </summary>
		private const String LabelId = "label";

		/// <summary>
		/// The Id of <see cref="Alias"/>.
		/// </summary>
		private const String AliasId = "alias";

		/// <summary>
		/// The Value of the Alias Global.
		/// </summary>
		private const String AliasGlobal = "aliasGlobal";

		/// <summary>
		/// The Value of the Alias Local.
		/// </summary>
		private const String AliasLocal = "aliasLocal";
		#endregion

		#region Private fields
		/// <summary>
		/// Entry names from the latest build; null until the first build, recreated by each token
		/// build, and extended by RefreshAlias with "replacement &lt;-&gt; target" texts.
		/// </summary>
		private List<string> listOfEntries = null;

		/// <summary>
		/// List of Completion Data.
		/// </summary>
		private List<ICompletionData> list = null;
		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the function manager.
		/// </summary>
		/// <value>The function manager.</value>
		public ICAFunctionManager FunctionManager
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the drive programming module.
		/// </summary>
		/// <value>The drive programming module.</value>
		public ICAModule DriveProgrammingModule
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the current unit.
		/// </summary>
		/// <value>The current unit.</value>
		public ICACompilationUnit CurrentUnit
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the alias.
		/// </summary>
		/// <value>The alias.</value>
		public ReadOnlyCollection<AliasBlock> Alias
		{
			get;
			set;
		}

		/// <summary>
		/// HelpDescription scans these for a TextCompilationResult on the hovered line and current
		/// unit; null skips the scan.
		/// </summary>
		public System.Collections.Generic.ICollection<Omron.Common.DataModel.ICACompilationResult> CompilationResults
		{
			get;
			set;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns the detail description of a given token.
		/// </summary>
		/// <param name="token">A word to return the associated description with it.</param>
		/// <param name="line">The Line where the token is written.</param>
		/// <param name="lineNumber">The Line number.</param>
		/// <returns>Detailed description about a given token.</returns>
		public String HelpDescription(String token, String line, Int32 lineNumber)
		{
			// searchToken starts as the token as passed in and is later replaced by an alias
			// target when one applies.
			Boolean hasAlias = false;
			String searchToken = token;
			String comment = String.Empty;
			token = token.Trim();
			if (token.Length == 0)
			{
				return String.Empty;
			}

			// Without an EzSQCompilerManager the compile messages, subroutine comments and aliases
			// are skipped and only the numeric check and completion lookup run.
			EzSQCompilerManager comMgr = this.FunctionManager.CompilationManager as EzSQCompilerManager;
			if (comMgr != null)
			{
				// The first matching message is returned whatever word is hovered, so any token on
				// a line with a result shows that message.
				if (this.CompilationResults !=null)
					foreach (var c in this.CompilationResults)
					{
						var result = c as TextCompilationResult;
						if (result!=null)
							if (result.Line==lineNumber && result.UnitNumber==this.CurrentUnit.UnitNumber)
							{
								return result.Message;	
							}
					}
				// check the .comment first
				var parent = 0;
				// Subroutines belong to their parent unit, so the owning unit number is the
				// parent's for a subroutine and the unit's own otherwise; it stays 0 without a
				// current unit.
				if (this.CurrentUnit!=null)
					if (this.CurrentUnit.IsSubroutine)
						parent = this.CurrentUnit.ParentUnitNumber;
					else
						parent = this.CurrentUnit.UnitNumber;

				// A token naming a subroutine of the same owning unit shows that subroutine's
				// leading comment block, but only when the unit is a text unit.
				foreach (ICACompilationUnit w in this.DriveProgrammingModule.Units)
				{
					if (w.IsSubroutine && 
					    w.ParentUnitNumber==parent &&
					    w.Name.Equals(token,StringComparison.OrdinalIgnoreCase))
						
					{
						var d = w as ICATextCompilationUnit;
						if (d!=null)
							return ExtractComments(d.Code);
					}
				}
				// Only the first alias whose replacement matches the token, ignoring case, is
				// used.
				var alias = comMgr.Alias.Where(listOfAlias => listOfAlias.Replacement.Equals(searchToken, StringComparison.OrdinalIgnoreCase));
				if (alias.Count() != 0)
				{
					AliasBlock aB = alias.First();
					// A local alias applies only inside its owning unit; used elsewhere it yields
					// no help at all, while a global alias applies everywhere.
					if (aB.Scope == EzSQDomain.AliasScope.Local)
					{
						if (this.CurrentUnit.IsSubroutine)
						{
							if (aB.Unit == this.CurrentUnit.ParentUnitNumber)
							{
								hasAlias = true;
							}
						}
						else if (aB.Unit == this.CurrentUnit.UnitNumber)
						{
							hasAlias = true;
						}
						
						if (hasAlias)
							searchToken = aB.Target;
						else 
							return string.Empty; // the Alias is local and used in other unit, return nothing.
					}
					else
					{
						hasAlias = true;
						searchToken = aB.Target;			
					}
					
					// The alias's user comment is appended on its own line to whichever text is
					// returned.
					if (aB.UserComment.Length>0)
						comment = "\n"+ aB.UserComment;
				}
			}

			Int32 out1 = 0;
			// A numeric target is shown directly, so an alias "A" with target 100 gives "A <->
			// 100"; a plain number such as 5 without an alias gives "5 <-> 5".
			if (Int32.TryParse(searchToken, out out1))
			{
				searchToken = token +" <-> " + searchToken;
				if (comment.Length>0)
					searchToken += comment;
				return searchToken;
			}
			
			// Only the token is set; the lookup also rebuilds listOfEntries as a side effect.
			RetrieveCompleteDataRequest request = new RetrieveCompleteDataRequest();
			request.Token = searchToken;
			var list = GetCompletionDataList(request,true);
			// When nothing matches, an alias still shows its bare target, and any other word gets
			// empty text.
			if (list.Count == 0)
			{
				if (hasAlias)
				{
					return searchToken;
				}
				else
					return string.Empty;
			}
			// The first entry after the alphabetical sort is used, and it must be a CompletionData
			// for the cast.
			CompletionData completionData = (CompletionData)list.First();
			if (hasAlias)
			{
				// With an alias the result pairs the typed word with the target's help, as "token
				// <-> help".
				searchToken = token +" <-> " + completionData.Help;
				if (comment.Length>0)
					searchToken += comment;
			}
			else
				searchToken = completionData.Help;
			return searchToken;
		}

		/// <summary>Returns the completion data matching the token of the request.</summary>
		/// <param name="request">The request holding the token to complete.</param>
		/// <param name="isFirstToken">Indicates whether the token is the first one of the line.</param>
		/// <returns>The matching completion data, sorted by text.</returns>
		public ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request, Boolean isFirstToken)
		{
			// The shared list field is rebuilt here and set to null before returning, so a later
			// parameterless call always rebuilds from scratch.
			String firstargument = String.Empty;
			list = new List<ICompletionData>();
			// For "ReturnValues"
			#region ReturnValues
			CompletionData completionData = null;
			// Flattens the arguments of every supported function, keeps those whose role contains
			// FB_H_PARAMLIST and collects all their options.
			List<ICAOption> ReturnValuesArguments = this.FunctionManager.SupportedFunctions.SelectMany(supportedFunctionsList => supportedFunctionsList.Arguments, (supportedFunctionsList, arguments) => new { supportedFunctionsList , arguments}).Where(a => a.arguments.Role.Contains("FB_H_PARAMLIST")).SelectMany(a => a.arguments.Options, (a, options) => options).ToList();
			listOfEntries = new List<string>();
			foreach (ICAOption option in ReturnValuesArguments)
			{
				if (option.Caption.StartsWith(request.Token, StringComparison.OrdinalIgnoreCase))
				{
					// The entry name is the caption text before the first colon, trimmed, so "X1 :
					// text" gives "X1".
					firstargument = option.Caption.Substring(0, option.Caption.IndexOf(':')).Trim();
					// The name is checked again because a token reaching past the name, such as
					// "X1 :", matches the caption but not "X1".
					if (firstargument.StartsWith(request.Token,StringComparison.OrdinalIgnoreCase))
					{
						completionData = new CompletionData(firstargument, CodeCompletionType.Variable, this.FunctionManager.CompilationManager.ProgramLanguage);
						completionData.Help = option.Caption;
						// Duplicates are skipped using CompletionData equality, and listOfEntries
						// keeps each name once.
						if (list.Contains((ICompletionData)completionData) == false)
						{
							list.Add((ICompletionData)completionData);
						}

						if (!listOfEntries.Contains(firstargument))
						{
							listOfEntries.Add(firstargument);
						}
					}
				}
			}

			// Aliases whose "replacement <-> target" text starts with the token are merged into
			// the list before parameters are added.
			this.RefreshAlias(this.CurrentUnit, request.Token);

			// For "Parameters"
			#region Parameters
			List<ICAOption> parameterArguments = this.FunctionManager.SupportedFunctions.SelectMany(supportedFunctionsList => supportedFunctionsList.Arguments, (supportedFunctionsList, arguments) => new { supportedFunctionsList , arguments}).Where(a => a.arguments.Role.Contains("FB_H_VARLIST")).SelectMany(a => a.arguments.Options, (a, options) => options).ToList();
			// Same extraction as for return values, but for FB_H_VARLIST options, which are added
			// as Parameter entries.
			foreach (ICAOption parameter in parameterArguments)
			{
				if (parameter.Caption.StartsWith(request.Token, StringComparison.OrdinalIgnoreCase))
				{
					firstargument = parameter.Caption.Substring(0, parameter.Caption.IndexOf(':')).Trim();
					if (firstargument.StartsWith(request.Token,StringComparison.OrdinalIgnoreCase))
					{
						completionData = new CompletionData(firstargument, CodeCompletionType.Parameter, this.FunctionManager.CompilationManager.ProgramLanguage);
						completionData.Help = parameter.Caption;
						if (list.Contains((ICompletionData)completionData) == false)
						{
							list.Add((ICompletionData)completionData);
						}

						if (!listOfEntries.Contains(firstargument))
						{
							listOfEntries.Add(firstargument);
						}
					}
				}
			}
			#endregion

			#region For Reserved Words
			if (this.FunctionManager.CompilationManager != null)
			{
				// Keeps reserved words of the seven listed types whose token starts with the typed
				// text, ignoring case.
				List<ReservedWord> ReservedWords = this.FunctionManager.CompilationManager.ReservedWords.Where(reservedList => (reservedList.ReservedType == ReservedWordType.TaskReserved || reservedList.ReservedType == ReservedWordType.Macros || reservedList.ReservedType == ReservedWordType.Scan || reservedList.ReservedType == ReservedWordType.ReservedVariables || reservedList.ReservedType == ReservedWordType.CommandArguments || reservedList.ReservedType == ReservedWordType.Errors || reservedList.ReservedType == ReservedWordType.Subroutines) && (reservedList.Token.StartsWith(request.Token, StringComparison.OrdinalIgnoreCase))).ToList();
				// Subroutines do not offer task-reserved words or macros, and other units do not
				// offer subroutine-only words; CurrentUnit must be set here.
				if (this.CurrentUnit.IsSubroutine)
				{
					ReservedWords.RemoveAll(r => (r.ReservedType == ReservedWordType.TaskReserved || r.ReservedType == ReservedWordType.Macros));
				}
				else
				{
					ReservedWords.RemoveAll(r => (r.ReservedType == ReservedWordType.Subroutines));
				}

				// After an entry, macros are dropped as well.
				if (request.AfterEntry)
				{
					ReservedWords.RemoveAll(r => (r.ReservedType == ReservedWordType.Macros));
				}

				foreach (ReservedWord reservedData in ReservedWords)
				{
					completionData = new CompletionData(reservedData.Token, CodeCompletionType.Parameter, LanguageSupported.EzSQ);
					completionData.Help = reservedData.Token;
					list.Add(completionData);

					if (!listOfEntries.Contains(reservedData.Token))
					{
						listOfEntries.Add(reservedData.Token);
					}
				}
			}

			// Sorting ignores case, so the first entry of the returned collection is the
			// alphabetically lowest.
			list.Sort((x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));

			ReadOnlyCollection<ICompletionData> CompletionDataList = new ReadOnlyCollection<ICompletionData>(list);
			list = null;
			return CompletionDataList;
			#endregion
			#endregion
		}

		/// <summary>
		/// Returns true when the token equals, ignoring case, the first space-separated word of any
		/// recorded entry, so the alias entry "A &lt;-&gt; B" matches "A"; before any build it
		/// returns false.
		/// </summary>
		public bool IsEntryDefined(string token)
		{
			if (this.listOfEntries == null)
				return false;
		
			foreach (string entry in this.listOfEntries)
			{
				string[] words = entry.Split(' ');
				if (words.Length>0 && words[0].Equals(token,StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>Returns a extended variant of List<ICompletionData> all possible for EzSQ Language.</summary>
		/// <returns>Returns a extended variant of ReadOnlyCollection<ICompletionData> all possible for EzSQ Language.</returns>
		public ReadOnlyCollection<ICompletionData> GetCompletionDataList()
		{
			// Only this overload leaves list filled, so a non-empty list means a cached full build
			// whose local aliases just need refreshing for the current unit.
			CompletionData completionData = null;
			if (list != null && list.Count > 0)
			{
				this.RefreshAlias(this.CurrentUnit, String.Empty);
				list.Sort((x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));
				return new ReadOnlyCollection<ICompletionData>(list);
			}
			else
			{
				list = new List<ICompletionData>();
				ICollection<ICABlockDescriptor> supportedFunctions = this.FunctionManager.SupportedFunctions;
				foreach (ICABlockDescriptor listOfFunctions in supportedFunctions)
				{
					if (!String.IsNullOrEmpty(listOfFunctions.Name))
					{
						// Kind is chosen by the first of "call", "alias" or "label" found in the
						// function token, ignoring case; a token containing "call" always becomes
						// a Call entry.
						if (listOfFunctions.Token.IndexOf(CallId, StringComparison.OrdinalIgnoreCase) > -1)
						{
							completionData = new CompletionData(listOfFunctions.Name, CodeCompletionType.Call, this.FunctionManager.CompilationManager.ProgramLanguage);
							completionData.Help = listOfFunctions.ShortDescription;
							completionData.FunctionManager = this.FunctionManager;
						}
						else if (listOfFunctions.Token.IndexOf(AliasId, StringComparison.OrdinalIgnoreCase) > -1)
						{
							completionData = new CompletionData(listOfFunctions.Name, CodeCompletionType.Alias, this.FunctionManager.CompilationManager.ProgramLanguage);
							completionData.Help = listOfFunctions.ShortDescription;
							completionData.FunctionManager = this.FunctionManager;
						}
						else if (listOfFunctions.Token.IndexOf(LabelId, StringComparison.OrdinalIgnoreCase) > -1)
						{
							// "Label" addition is blocked
							continue;
						}
						else
						{
							// Functions whose token contains none of the three ids become snippets
							// without a function manager.
							completionData = new CompletionData(listOfFunctions.Name, CodeCompletionType.Snippet, this.FunctionManager.CompilationManager.ProgramLanguage);
							completionData.Help = listOfFunctions.ShortDescription;
						}
						list.Add((ICompletionData)completionData);
					}
				}

				// The request uses "=" as both token and last token, with no position and no unary
				// operator, and carries the current unit when it is a program unit.
				RetrieveCompleteDataRequest request = new RetrieveCompleteDataRequest();
				request.FunctionManager = this.FunctionManager;
				request.HasUnaryOperator = false;
				request.LastToken = "=";
				request.Position = -1;
				request.ProgramUnit = this.CurrentUnit as ICAProgramUnit;
				request.Token = "=";

				// This calls the one-argument overload, which delegates to AutoCompleteFactory.
				list.AddRange(GetCompletionDataList(request));
				this.RefreshAlias(this.CurrentUnit, String.Empty);
				list.Sort((x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));
				ReadOnlyCollection<ICompletionData> CompletionDataList = new ReadOnlyCollection<ICompletionData>(list);

				return CompletionDataList;
			}
		}
		#endregion

		/// <summary>
		/// Gets the complete data list.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public ReadOnlyCollection<ICompletionData> GetCompletionDataList(RetrieveCompleteDataRequest request)
		{
			// Delegates to the current AutoCompleteFactory instance.
			return AutoCompleteFactory.Current.RetrieveCompleteData(request);
		}

		/// <summary>
		/// If Implemented, returns the full data for a particular word.
		/// </summary>
		/// <param name="word">The word being searched for.</param>
		/// <returns>Extended Data for the word if there if available; else empty string.</returns>
		public String GetHelpExtendedData(String word)
		{
			// No extended help is provided; every word gets empty text.
			return String.Empty;
		}

		/// <summary>Refreshes the alias entries of the completion list for the given unit.</summary>
		private void RefreshAlias(ICACompilationUnit unit,string token)
		{
			// Works on the shared list field and does nothing unless the compilation manager is an
			// EzSQCompilerManager.
			CompletionData completionData = null;
			EzSQCompilerManager comMgr = this.FunctionManager.CompilationManager as EzSQCompilerManager;
			if (comMgr != null)
			{
				// Local alias entries are collected first and removed afterwards, because removing
				// inside the foreach would break the enumeration; every item must be a
				// CompletionData for that loop.
				List<CompletionData> toBeRemoved = new List<CompletionData>();
				// remove all local Alias
				foreach (CompletionData d in this.list)
				{
					if (d.CodeCompletionType == CodeCompletionType.AliasReplacementLocal)
					{
						toBeRemoved.Add(d);
					}
				}
				foreach (CompletionData d in toBeRemoved)
					this.list.Remove(d);
				
				#region For "Alias"
				ReadOnlyCollection<AliasBlock> Alias = comMgr.Alias;
				foreach (AliasBlock alias in Alias)
				{
					// Global aliases keep AliasReplacement; local ones get AliasReplacementLocal
					// so the next refresh can remove them, and are added only for their owning
					// unit.
					CodeCompletionType kind = CodeCompletionType.AliasReplacement; 
					if (alias.Scope == EzSQDomain.AliasScope.Local)
					{
						kind = CodeCompletionType.AliasReplacementLocal;
						if (unit.IsSubroutine)
						{
							if (alias.Unit != unit.ParentUnitNumber)
							continue;// this alias belong to another unit.
						}
						else if (alias.Unit != unit.UnitNumber)
							continue;// this alias belong to another unit.
					}
					
					// The entry text pairs both sides, so replacement "A" and target "B" give "A
					// <-> B", and a non-empty token filters on the start of that whole text.
					string text = string.Format(CultureInfo.InvariantCulture, "{0} <-> {1}", new object[] { alias.Replacement, alias.Target });
					if (token.Length > 0 && !text.StartsWith(token, StringComparison.OrdinalIgnoreCase))
						continue;
					
					// Aliases with numeric targets are left out of the list; HelpDescription still
					// shows them.
					int n=0;
					if (Int32.TryParse(alias.Target, out n))
						continue;
					
					completionData = new CompletionData(text, kind, this.FunctionManager.CompilationManager.ProgramLanguage);
					// Token holds the bare replacement while text and help show the pair.
					completionData.Token = alias.Replacement;
					completionData.Help = text;
					if (list.Contains(completionData) == false)
					{
						list.Add((ICompletionData)completionData);
					}

					// The list of entries may still be null when the parameterless overload builds
					// first.
					if (listOfEntries == null)
					{
						listOfEntries = new List<string>();
					}

					if (!listOfEntries.Contains(text))
					{
						listOfEntries.Add(text);
					}
				}
				#endregion
			}
		}

		/// <summary>Returns the preprocessor directives matching the token.</summary>
		/// <param name="token">The token to complete.</param>
		/// <param name="preProcessor">Set to true when the token is a preprocessor directive.</param>
		/// <returns>The matching directives; an empty collection if there are none.</returns>
		public ReadOnlyCollection<ICompletionData> GetPreprocessorDirectives(String token, out Boolean preProcessor)
		{
			// Only tokens starting with "#" are completed, and only against reserved words of the
			// Macros type.
			CompletionData completionData;
			if (token.StartsWith("#", StringComparison.OrdinalIgnoreCase) == false)
			{
				preProcessor = false;
				return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
			}

			if (this.FunctionManager.CompilationManager != null)
			{
				List<String> reservedWords = this.FunctionManager.CompilationManager.ReservedWords.Where(listOfReserved => listOfReserved.ReservedType == ReservedWordType.Macros).Select(listOfReserved => listOfReserved.Token).ToList();
				List<ICompletionData> completionDataList = new List<ICompletionData>();
				foreach (var reservedList in reservedWords)
				{
					if (reservedList.StartsWith(token, StringComparison.OrdinalIgnoreCase))
					{
						completionData = new CompletionData(reservedList, CodeCompletionType.Alias, LanguageSupported.EzSQ);
						completionData.FunctionManager = this.FunctionManager;
						completionDataList.Add(completionData);
					}
				}

				// The flag is true whenever a compilation manager exists, even if no macro
				// matched.
				preProcessor = true;
				completionDataList.Sort((x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));
				return new ReadOnlyCollection<ICompletionData>(completionDataList);
			}
			else
			{
				preProcessor = false;
				return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
			}
		}

		#region Private methods
		/// <summary>
		/// Collects the comment lines at the top of a unit's code, skipping blank lines and
		/// stopping at the first line that is not a comment.
		/// </summary>
		private static string ExtractComments(string code)
		{
			StringBuilder sb = new StringBuilder();
			StringReader sr = new StringReader(code);
			do
			{
				string line = sr.ReadLine();
				
				if (line==null)
					break;
				
				// Only tabs and spaces are trimmed, so indented comment lines still count.
				string line2 = line.TrimStart(new char[] { '\t',' ' } );

				if (line2.Length==0)
					continue;
				
				if (!line2.StartsWith("'",StringComparison.OrdinalIgnoreCase))
					break;
				
				// A line whose text after the apostrophe is empty is dropped; kept lines retain
				// their apostrophe, left-trimmed.
				string text = line.Substring(line.IndexOf("'")+1).Trim();
				if (text.Length>0)
					sb.Append(line2 + Environment.NewLine);
			} 
			while(true);
			sr.Close();
			
			// Every appended line ends with a newline, so the last one is removed; for "' Moves
			// axis", "'" and "X=1" the result is "' Moves axis", and with no comments it is empty.
			if (sb.ToString().Length > Environment.NewLine.Length)
				return sb.ToString().Remove(sb.ToString().Length - Environment.NewLine.Length);
			
			return string.Empty;
		}
		#endregion
	}
}
