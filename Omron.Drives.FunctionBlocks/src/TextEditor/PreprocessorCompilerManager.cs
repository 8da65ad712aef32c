using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;

namespace Omron.Drives.FunctionBlocks.TextEditor
{
    /// <summary>
    /// This class is used to parse preprocessor's text lines.
    /// These text lines has syntax alias and comments.
    /// </summary>
    public class PreprocessorCompilerManager
    {
        #region Constants
        /// <summary>
        ///  # token
        /// </summary>
        private const string PreprocessorToken = "#";

        /// <summary>
        ///  #region token
        /// </summary>
        private const string RegionToken = "#region";

        /// <summary>
        /// entry token (It has no character # because is not a property)
        /// </summary>
        private const string EntryToken = "entry";

        /// <summary>
        /// #alias token
        /// </summary>
        private const string AliasToken = "#alias";

        /// <summary>
        /// comments token
        /// </summary>
        private const string CommentsToken = "'";

        /// <summary>
        /// #dispcode token
        /// </summary>
        private const string DisplayCodeToken = "#disp_code";

        /// <summary>
        /// regular expression to filter alias line
        /// </summary>
        private const String RegExAliasLine = @"^([#]alias)\s+(local|global)\s+([a-zA-Z][_a-zA-Z0-9()\-]*)\s+as\s+([a-zA-Z]{1}[_a-zA-Z0-9()\-]*|[\-]?\d+)$";

        /// <summary>
        /// validate if the word is correct for alias
        /// </summary>
        private const string RegAliasWord = @"^[a-zA-Z][_a-zA-Z0-9()\-]*$";

        /// <summary>
        /// Validate the access code (password)
        /// </summary>
        private const string RegAccessCode = @"^[a-zA-Z0-9_#]*$";
        #endregion

       #region Fields
        private List<Omron.Common.DataModel.ICACompilationResult> compilationResults;
        private Regex regAlias;
        private string accessCode;
        #endregion

        #region Properties
        /// <summary>
        /// Password of the program
        /// </summary>
        public string AccessCode
        {
            get { return accessCode; }
        }

        /// <summary>
        /// Get the list of compilation errors
        /// </summary>
        public List<Omron.Common.DataModel.ICACompilationResult> CompilationResults
        {
            get { return compilationResults; }
            set { compilationResults = value; }
        } 
        #endregion

        #region Private properties
        /// <summary>
        /// List of alias
        /// </summary>
        private List<AliasBlock> listOfAlias = new List<AliasBlock>();

        /// <summary>
        /// List of language variables
        /// </summary>
        private List<string> listOfVariables = new List<string>();

        /// <summary>
        /// List of reserved words
        /// </summary>
        private List<string> reservedWords = new List<string>();

        /// <summary>
        /// List of reserved preprocessor tokens
        /// </summary>
        private List<string> listOfPreprocessorDirectives = new List<string>();

        /// <summary>
        /// List of language parameters
        /// </summary>
        private List<string> listOfParameters = new List<string>();

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PreprocessorCompilerManager"/> class. 
        /// The constructor initializes class values
        /// and sets the list of variables and eservedWords
        /// </summary>
        /// <param name="functionManager">function manager</param>
        /// <param name="listOfReservedWords">List of reserved words</param>
        public PreprocessorCompilerManager(ICAFunctionManager functionManager, ReadOnlyCollection<ReservedWord> listOfReservedWords)
        {
            compilationResults = new List<ICACompilationResult>();
            regAlias = new Regex(RegExAliasLine, RegexOptions.Compiled | RegexOptions.CultureInvariant);

            // Collects every option of every argument whose role contains "FB_H_VARLIST"; the same
            // option may occur under several functions, so duplicates are expected.
            var listVariables = (from supportedFunctionsList in functionManager.SupportedFunctions
                                 from arguments in supportedFunctionsList.Arguments
                                 where arguments.Role.Contains("FB_H_VARLIST")
                                 from options in arguments.Options
                                 select options).ToList();

            foreach(var listVariable in listVariables)
            {
                // Each caption must hold a ':' separating the name from its type, as in "V1 : INT"
                // giving "V1"; a caption without ':' makes IndexOf return -1 and Substring throws
                // ArgumentOutOfRangeException.
                string variableNameWithoutType = listVariable.Caption.Substring(0, listVariable.Caption.IndexOf(':')).Trim();

                // If has been not before added, the variable will be added
                if (!listOfVariables.Contains(variableNameWithoutType))
                {
                    // Names are stored upper-cased so lookups can compare with ToUpperInvariant,
                    // but the duplicate check above uses the name as written, so a mixed-case name
                    // seen twice is added twice.
                    listOfVariables.Add(variableNameWithoutType.ToUpperInvariant());
                }
            }

            foreach (ReservedWord reservedword in listOfReservedWords)
            {
                // Every reserved word is stored upper-cased, whatever its type, so replacement and
                // target checks are case-insensitive.
                reservedWords.Add(reservedword.Token.ToUpperInvariant());
            }

            // Only operator, access code, preprocessor and logical operator tokens are accepted as
            // a leading "#" word; any other word starting with "#" is reported as an unknown
            // directive.
            List<ReservedWord> filterReservedWords = (from filterReservedWord in listOfReservedWords
                where filterReservedWord.ReservedType == ReservedWordType.Operator 
                    || filterReservedWord.ReservedType == ReservedWordType.AccessCode
                    || filterReservedWord.ReservedType == ReservedWordType.Preprocessor
                    || filterReservedWord.ReservedType == ReservedWordType.LogicalOperator select filterReservedWord).ToList();

            foreach (var filterReservedWord in filterReservedWords)
            {
                listOfPreprocessorDirectives.Add(filterReservedWord.Token.ToUpperInvariant());
            }

            // Parameters are gathered the same way as variables but from arguments whose role
            // contains "FB_H_PARAMLIST"; they share the caption format with ':'.
            var parameters = ( from supportedFunctionsList in functionManager.SupportedFunctions
                                 from arguments in supportedFunctionsList.Arguments
                                 where arguments.Role.Contains("FB_H_PARAMLIST")
                                 from options in arguments.Options
                                 select options).ToList();

            foreach (var parameter in parameters)
            {
                // As with variables, a caption without ':' throws here and stops the constructor.
                string parameterNameWithoutType = parameter.Caption.Substring(0, parameter.Caption.IndexOf(':')).Trim();

                // If has be not be added, the variable will be added
                if (!listOfParameters.Contains(parameterNameWithoutType))
                {
                    // Stored upper-cased; a name that differs only in case from an earlier one is
                    // still added again.
                    listOfParameters.Add(parameterNameWithoutType.ToUpperInvariant());
                }
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the alias list
        /// </summary>
        public ReadOnlyCollection<AliasBlock> Alias
        {
            // Wraps the live list, so aliases added after this call are visible through the
            // returned collection.
            get { return new ReadOnlyCollection<AliasBlock>(listOfAlias); }
        }

        /// <summary>
        /// Return the alias list, that do not have been called on the 
        /// </summary>
        public ReadOnlyCollection<AliasBlock> AliasNotUsed
        {
            get
            {
                // Used is a counter incremented by FindTarget, so this only means anything after
                // the code has been resolved through FindTarget.
                var filter = (from listOfAliasToSearch in listOfAlias where listOfAliasToSearch.Used == 0 select listOfAliasToSearch).ToList();
                return new ReadOnlyCollection<AliasBlock>(filter);
            }
        } 
        #endregion

        /// <summary>
        /// Reset alias list
        /// </summary>
        public void Reset()
        {
            // The access code and aliases live across ParseUnit calls, so aliases from one unit
            // stay visible to later units (global aliases, parent locals) until Reset is called.
            this.accessCode = string.Empty;
            this.compilationResults.Clear();
            this.listOfAlias.Clear();
        }

        /// <summary>
        /// Parses the text lines of preprocessors. It parses comments and alias text lines.
        /// This function return a list that contains compiler errors/warnings
        /// </summary>
        /// <param name="programUnit">The program unit to parse</param>
        public ReadOnlyCollection<Omron.Common.DataModel.ICACompilationResult> ParseUnit(Omron.Common.DataModel.ICATextCompilationUnit programUnit)
        {
            // Lines are counted from 1 and every branch of the loop must increment line exactly
            // once, or later messages report the wrong line.
            StringReader readerCode = new StringReader(programUnit.Code);

            // Only the results are cleared per unit; aliases and the access code are kept.
            compilationResults.Clear();

            // Once a line starting with "entry" is seen, later #alias and #disp_code lines in this
            // unit are reported as errors.
            bool entryKeyFound = false;

            int line = 1;

            while (true)
            {
                string currentLine = readerCode.ReadLine();

                if (currentLine == null)
                {
                    break;
                }

                // This is the way to know if a text line is a comment line or a code line. Check non latin characters
                if (CheckNonLatinCharacters(ref currentLine) == true)
                {
                    // The error is reported but the line is still processed, so one line can
                    // produce several results.
                    ThrowError(programUnit, line, StringResources.FunctionBlocks_TextCompilerPreprocessorAsiaticCharacters);
                }

                // Gets the first word of the code line
                string firstWord = TextEditorTextUtilities.StartWord(currentLine);

                // This is the way to know if a text line is a code line, compare the token with eltry token word
                if (firstWord.Equals(EntryToken, StringComparison.OrdinalIgnoreCase))
                {
                    entryKeyFound = true;
                    line++;
                }
                else // Watch the first world to find the # preprocessor token
                {
                    // Every line that is not "entry" and does not start with "#" is skipped,
                    // including ordinary code and blank lines.
                    if (firstWord.StartsWith(PreprocessorToken, StringComparison.OrdinalIgnoreCase))
                    {
                        // The word that begin with # word is perhaps a invalid preprocessor token
                        if (!this.listOfPreprocessorDirectives.Contains(firstWord.ToUpperInvariant()))
                        {
                            string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE10;
                            // An unknown directive is reported but parsing goes on, so it may also
                            // be checked as #disp_code or #alias below.
                            ThrowError(programUnit, line, firstWord, errorMessage);
                        }
                    }
                    else
                    {
                        // Not found effective preprocessor token, the code line increase and 
                        // the compilation line will be tried on the next iteration
                        line++;

                        continue;
                    }

                    // Parse the displaycode line
                    if (firstWord.Equals(DisplayCodeToken, StringComparison.OrdinalIgnoreCase))
                    {
                        if (entryKeyFound)
                        {
                            // The access code may only appear before "entry"; the whole line is
                            // passed as the token shown in the message.
                            ThrowError(programUnit, line, currentLine, StringResources.FunctionBlocks_TextCompilerAccessCodeTwice);
                            line++;
                        }
                        else
                        {
                            // RemoveComments also trims the line; CheckNonLatinCharacters has
                            // already cut it at "'", so this mainly trims.
                            RemoveComments(ref currentLine);
                            currentLine = this.ParserDisplayToken(programUnit, line, currentLine, firstWord);
                            line++;
                        }
                    }
                    else
                    {
                        // Parse the #alias tokens
                        if (firstWord.Equals(AliasToken, StringComparison.OrdinalIgnoreCase))
                        {
                            // Consume the comment line, the method return Alias comment
                            string aliasComment = RemoveComments(ref currentLine);

                            // This if sentence is used to parse good alias syntax
                            if (regAlias.IsMatch(currentLine))
                            {
                                // Fake compilation of this line of code
                                bool acceptAlias = true;

                                AliasBlock alias = null;

                                // Parse the alias, generates targets or register errors
                                try
                                {
                                    // Any exception other than
                                    // GenericTextCompilerDriveProgrammingException thrown while
                                    // parsing is not caught here and ends ParseUnit.
                                    alias = ParserAliasLine(regAlias.Match(currentLine).Groups, programUnit.UnitNumber, programUnit.Name, line);
                                    alias.UserComment = aliasComment;
                                }
                                catch (GenericTextCompilerDriveProgrammingException ex)
                                {
                                    // After a parse failure the line is counted and the loop moves
                                    // on, because alias is null and the checks below cannot run.
                                    ThrowError(programUnit, line, ex.Message);

                                    line++;

                                    continue;
                                }

                                // None of the checks from here to the duplicate test return early,
                                // so a single alias line can report several errors.
                                if (programUnit.IsSubroutine)
                                {
                                    // Error: Cannot define alias on a #alias subroutine
                                    string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE11;
                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                    acceptAlias = false;
                                }

                                // Check the alias is used before
                                if (entryKeyFound)
                                {
                                    // Error: Cannot define alias after the entry token
                                    string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE01;
                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                    acceptAlias = false;
                                }
                                
                                // Check the alias is reserved variable word
                                if (this.listOfVariables.Contains(alias.Replacement.ToUpperInvariant()) 
                                    || this.listOfParameters.Contains(alias.Replacement.ToUpperInvariant()))
                                {
                                    // Error: The alias is a reserved word
                                    string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE02;
                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                    acceptAlias = false;
                                }

                                // Check if alias is a reserved word
                                if (this.reservedWords.Contains(alias.Replacement.ToUpperInvariant()))
                                {
                                    // Error: The alias is a language reserved word
                                    string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE02;
                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                    acceptAlias = false;
                                }

                                // Check if target is a reserved word
                                if (this.reservedWords.Contains(alias.Target.ToUpperInvariant()))
                                {
                                    // Error: The alias is a language reserved word
                                    string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE02B;
                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                    acceptAlias = false;
                                }

                                // Check the existing alias as target
                                var existingAliasAsTarget = from filterAliasList
                                                            in this.listOfAlias
                                                            where
                                                                filterAliasList.Replacement.Equals(alias.Target,
                                                                                                   StringComparison.OrdinalIgnoreCase)
                                                            select filterAliasList;

                                if(existingAliasAsTarget.Count() > 0)
                                {
                                    // Error: Target cannot be alias.
                                    string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE05;
                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                    acceptAlias = false;
                                }
 

                                // Good alias line? add to the internal alias list; otherwise, continue to the next line
                                if (acceptAlias)
                                {
                                    // We have the same alias element
                                    if (this.listOfAlias.Contains(alias))
                                    {
                                        string warningRegisterMessage = StringResources.FunctionBlocks_TextCompilerAliasW02;
                                        if (alias.Scope == AliasScope.Local)
                                        {
                                            // First compares replacement and scope only, not unit,
                                            // so a local alias from another unit with the same
                                            // name is treated as a redefinition.
                                            AliasBlock ab = First(alias.Replacement, alias.Scope);

                                            if (ab != null)
                                            {
                                                // Same target means a harmless repeat and gives only
                                                // a warning; a different target is an error. This
                                                // comparison is case-sensitive, unlike the
                                                // cross-scope checks below.
                                                if (ab.Target.Equals(alias.Target))
                                                {
                                                    warningRegisterMessage =
                                                        string.Format(
                                                            CultureInfo.CurrentUICulture,
                                                            StringResources.FunctionBlocks_TextCompilerAliasW02,
                                                            new object[]
                                                                {
                                                                    alias.Replacement, alias.Target, programUnit.Name,
                                                                    line, 1
                                                                });
                                                    ThrowWarning(programUnit, line, warningRegisterMessage);

                                                    acceptAlias = false;
                                                }
                                                else
                                                {
                                                    warningRegisterMessage = StringResources.FunctionBlocks_TextCompilerAliasE07;
                                                    ThrowError(programUnit, line, alias.Replacement, alias.Target, warningRegisterMessage);

                                                    acceptAlias = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            AliasBlock ab = First(alias.Replacement, alias.Scope);

                                            // For a global repeat, ab is used without a null
                                            // check, so if Contains matched but First finds
                                            // nothing this throws NullReferenceException.
                                            if (ab.Target.Equals(alias.Target))
                                            {
                                                string message = string.Format(
                                                    CultureInfo.CurrentUICulture,
                                                    StringResources.FunctionBlocks_TextCompilerAliasW02,
                                                    new object[]
                                                            {
                                                                alias.Replacement, alias.Target, programUnit.Name, line,
                                                                1
                                                            });
                                                ThrowWarning(programUnit, line, message);

                                                acceptAlias = false;
                                            }
                                            else
                                            {
                                                warningRegisterMessage = StringResources.FunctionBlocks_TextCompilerAliasE07;
                                                ThrowError(programUnit, line, alias.Replacement, alias.Target, warningRegisterMessage);

                                                acceptAlias = false;
                                            }
                                        }
                                    }

                                    // Check if have another alias with same
                                    switch (alias.Scope)
                                    {
                                        case AliasScope.Global:
                                            {
                                                var filter=
                                                    (from listOfAlias
                                                         in this.listOfAlias
                                                     where listOfAlias.Scope == AliasScope.Local
                                                           && listOfAlias.Replacement.Equals(alias.Replacement, StringComparison.OrdinalIgnoreCase)
                                                     select listOfAlias);

                                                if (filter.Count() > 0)
                                                {
                                                    var aliasToFind = filter.First();

                                                    if (!aliasToFind.Target.Equals(alias.Target, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        string warningRegisterMessage = StringResources.FunctionBlocks_TextCompilerAliasE07;
                                                        ThrowError(programUnit, line, alias.Replacement, alias.Target, warningRegisterMessage);
                                                    }
                                                    else
                                                    {
                                                        string message =
                                                            string.Format(
                                                                CultureInfo.CurrentUICulture,
                                                                StringResources.FunctionBlocks_TextCompilerAliasW02,
                                                                alias.Replacement, alias.Target, programUnit.Name, line, 1);
                                                        ThrowWarning(programUnit, line, message);  
                                                    }
                                                }
                                            }
                                            break ;
                                        case AliasScope.Local:
                                            {
                                                var filter = (from listOfAlias
                                                                  in this.listOfAlias
                                                              where listOfAlias.Scope == AliasScope.Global
                                                                    &&
                                                                    listOfAlias.Replacement.Equals(alias.Replacement,
                                                                                                   StringComparison.
                                                                                                       OrdinalIgnoreCase)
                                                              select listOfAlias);

                                                if (filter.Count() > 0)
                                                {
                                                    var aliasToFind = filter.First();

                                                    if (!aliasToFind.Target.Equals(alias.Target, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        string warningRegisterMessage = StringResources.FunctionBlocks_TextCompilerAliasE07;
                                                        ThrowError(programUnit, line, alias.Replacement, alias.Target, warningRegisterMessage);
                                                    }
                                                    else
                                                    {
                                                        string message =
                                                            string.Format(
                                                                CultureInfo.CurrentUICulture,
                                                                StringResources.FunctionBlocks_TextCompilerAliasW02,
                                                                alias.Replacement, alias.Target, programUnit.Name, line, 1);
                                                        ThrowWarning(programUnit, line, message);  
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break ;
                                    }
 
                                    // Numeric targets, including negative ones, are accepted
                                    // without lookup; int.TryParse fails on values outside the int
                                    // range, and such targets are then looked up as names and
                                    // rejected.
                                    int targetValue = 0;

                                    // If target is not number, verifies if exist a variable name in the variable
                                    // list available for this PLC
                                    if (!int.TryParse(alias.Target, out targetValue))
                                    {
                                        bool valid = false;

                                        if (this.listOfVariables.Contains(alias.Target.ToUpperInvariant()))
                                        {
                                            valid = true;
                                        }

                                        if (!valid && this.listOfParameters.Contains(alias.Target.ToUpperInvariant()))
                                        {
                                            valid = true;
                                        }

                                        if (!valid)
                                        {
                                            string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE08;
                                            ThrowError(programUnit, line, alias.Replacement, alias.Target, errorMessage);

                                            acceptAlias = false;
                                        }
                                    }

                                    // Reaching this point means all checks passed, and only then
                                    // does the alias become visible to later lines and units.
                                    if (acceptAlias)
                                    {
                                        this.listOfAlias.Add(alias);
                                    }
                                }
                            }
                            else // Error: deducted that the pattern is not true.
                            {
                                string errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE12;

                                // This splits on single spaces only, so tabs or doubled spaces
                                // shift the tokens and the line falls through to the generic E12
                                // error.
                                string[] tokens = currentLine.Trim().Split(' ');

                                // The "as" check is case-sensitive here, while the regex accepts
                                // only lowercase "as" anyway.
                                if (tokens.Length >= 5 && tokens[0].Equals(AliasToken, StringComparison.OrdinalIgnoreCase) && tokens[3].Equals("as"))
                                {
                                    errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE03;

                                    // A line with exactly five well-formed words that still failed
                                    // the full regex (for example a bad scope word) gets E12; a
                                    // malformed name or target gets E03.
                                    Regex wordRegex = new Regex(RegAliasWord);

                                    if (!wordRegex.IsMatch(tokens[2]))
                                    {
                                        ThrowError(programUnit, line, tokens[2], tokens[4], errorMessage);
                                    }
                                    else if (!wordRegex.IsMatch(tokens[4]))
                                    {
                                        ThrowError(programUnit, line, tokens[2], tokens[4], errorMessage);
                                    }
                                    else
                                    {
                                        errorMessage = StringResources.FunctionBlocks_TextCompilerAliasE12;
                                        ThrowError(programUnit, line, tokens[2], tokens[4], errorMessage);
                                    }

                                    line++;

                                    continue;
                                }

                                // Lines with fewer than five tokens or without "as" in the fourth
                                // position get the generic message with no token arguments.
                                ThrowError(programUnit, line, errorMessage);
                            }
                        }

                        line++;
                    }
                }
            }

            // Closing the reader is not in a finally block; an exception thrown above leaves it
            // open.
            readerCode.Close();

            return new ReadOnlyCollection<Omron.Common.DataModel.ICACompilationResult>(compilationResults);
        }

        /// <summary>
        /// Removes comments of text line
        /// The remove comments function helps to know if
        /// the function that receives the line is a comment line or 
        /// a code line. Removes comment of text line
        /// </summary>
        /// <param name="currentLine">The current code line</param>
        /// <returns>Comment paragraph = empty paragraph</returns>
        private static string RemoveComments(ref string currentLine)
        {
            // Reset Comment Paragraph
            string comments = String.Empty;
            // Only "'" starts a comment; a quote inside a target is still treated as the start of
            // a comment.
            int commmentPos = currentLine.IndexOf(CommentsToken, StringComparison.OrdinalIgnoreCase);
            if (commmentPos > -1)
            {
                // The returned comment keeps its leading "'"; the code part is trimmed below.
                comments = currentLine.Substring(commmentPos);
                currentLine = currentLine.Substring(0, commmentPos);
            }

            // The current line of code has been consumed; it has been removed
            currentLine = currentLine.Trim();
            return comments;
        }

        /// <summary>
        /// Removes the comment and the #region text of the line and checks
        /// whether the remaining code has non latin characters
        /// </summary>
        /// <param name="currentLine">The current code line</param>
        /// <returns>True if the code line has non latin characters</returns>
        private static bool CheckNonLatinCharacters(ref string currentLine)
        {
            // currentLine is passed by ref, so the caller's line loses its comment and any
            // "#region" suffix before the first word is read.
            var commmentPos = currentLine.IndexOf(CommentsToken, StringComparison.OrdinalIgnoreCase);
            if (commmentPos > -1)
            {
                currentLine = currentLine.Substring(0, commmentPos);
            }

            // The cut applies at "#region" anywhere in the line, not only at the start, so a
            // "#region" line becomes empty and is skipped by the caller.
            var regionPos = currentLine.IndexOf(RegionToken, StringComparison.OrdinalIgnoreCase);

            if (regionPos > -1)
            {
                currentLine = currentLine.Substring(0, regionPos);
            }

            var charArray = currentLine.ToCharArray();
            for (var index = 0; index < charArray.Length; index++)
            {
                var unicodeCategory = char.GetUnicodeCategory(charArray[index]);           
                // OtherLetter covers scripts without letter case, such as CJK and kana; accented
                // Latin letters are UppercaseLetter or LowercaseLetter and pass.
                if (unicodeCategory == UnicodeCategory.OtherLetter)
                {
                    return true;
                }

                // Digits above code point 256 are non-ASCII decimal digits, such as full-width
                // ones, and are rejected; ASCII 0-9 are allowed.
                if (unicodeCategory == UnicodeCategory.DecimalDigitNumber && charArray[index] > 256)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parser the <seealso cref="DisplayCodeToken"/>
        /// </summary>
        /// <param name="programUnit">The program unit to compile</param>
        /// <param name="line">Current text line</param>
        /// <param name="currentLine">current text line to parse</param>
        /// <param name="firstWord">#dispcode syntax token</param>
        /// <returns>The text line succeed compilation</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Jordan Vale - Too many checks/IFs")]
        private string ParserDisplayToken(
            Omron.Common.DataModel.ICATextCompilationUnit programUnit,
            int line,
            string currentLine,
            string firstWord)
        {
            // Check if is not a subroutine
            if (programUnit.IsSubroutine)
            {
                // The error is reported but the access code is still parsed and may be stored.
                ThrowError(programUnit, line, firstWord, StringResources.FunctionBlocks_TextCompilerErrorOnlyTask);
            }

            // Trim current line to remove spaces at start and end of line
            currentLine = currentLine.Trim();

            // Parse the access code
            List<String> tokens = TextEditorTextUtilities.Split(currentLine);

            // if we have more than 2 words, the token is wrong done
            if (tokens.Count > 2)
            {
                ThrowError(programUnit, line, firstWord, StringResources.FunctionBlocks_TextCompilerErrorGeneric);
                return currentLine;
            }

            // if we have 1 word, it means that the access code was not defined
            if (tokens.Count == 1)
            {
                // String.Empty goes in as the {0} argument of the message.
                ThrowError(programUnit, line, String.Empty, StringResources.FunctionBlocks_TextCompilerPreprocessorPasswordLength);
                return currentLine;
            }

            Regex regex = new Regex(RegAccessCode);
            // The pattern allows an empty match, but Split is not expected to return an empty
            // second token; "#" is a valid code character.
            if (!regex.IsMatch(tokens[1]))
            {
                ThrowError(
                    programUnit,
                    line,
                    tokens[1],
                    StringResources.FunctionBlocks_TextCompilerElementInvalidNameWarning);
                return currentLine;
            }

            // if we are parsing the first token
            if (String.IsNullOrEmpty(this.accessCode))
            {
                // If acccess code is empty, throw an exception if it is not the correct length
                if (tokens[1].Length < 4 || tokens[1].Length > 8)
                {
                    ThrowError(programUnit, line, tokens[1], StringResources.FunctionBlocks_TextCompilerPreprocessorPasswordLength);
                }

                // If it is ok, set the access code
                this.accessCode = tokens[1];
            }
            else
            {
                // access code was found, warning
                ThrowWarning(programUnit, line, String.Format(
                    StringResources.FunctionBlocks_TextCompilerAccessCodeTwice,
                    new object[] { tokens[1],
                            programUnit.Name,
                            line,
                            1 }));
            }

            return currentLine;
        }

        /// <summary>
        /// Registers a compilation warning
        /// </summary>
        /// <param name="programUnit">The program unit to report</param>
        /// <param name="line">The line number to report</param>
        /// <param name="error">The error description message</param>
        private void ThrowWarning(Omron.Common.DataModel.ICATextCompilationUnit programUnit, int line, string error)
        {
            TextCompilationResult compilationResult = new TextCompilationResult();
            // Warnings use Information severity; only RegisterException produces Error results.
            compilationResult.Severity = SeverityType.Information;
            compilationResult.Message = error;
            compilationResult.Line = line;
            compilationResult.UnitNumber = programUnit.UnitNumber;
            compilationResult.Start = 1;
            this.compilationResults.Add(compilationResult);
        }

        /// <summary>
        /// Find on the listOfAlias list, the first alias that accomplish with the search filter
        /// </summary>
        /// <param name="replacement">The string to search</param>
        /// <param name="scope">The scope of the alias to search</param>
        /// <returns>The first alias that accomplish with the filter</returns>
        private AliasBlock First(String replacement, AliasScope scope)
        {
            var filter = (from listOfAlias
                          in this.listOfAlias
                          where
                              listOfAlias.Scope == scope
                              && listOfAlias.Replacement.ToUpperInvariant().Equals(
                                  replacement.ToUpperInvariant())
                          select listOfAlias);

            if (filter.Count() > 0)
            {
                var alias = filter.First();
                return alias;
            }

            return null;
        }

        /// <summary>
        /// Return true if the word exist as an alias
        /// </summary>
        /// <param name="replacement">The alias name</param>
        /// <returns>True if exist as alias word</returns>
        public bool Exits(string replacement)
        {
            // This ignores case across all scopes and units, as the parser does, so "Speed" and
            // "SPEED" are the same alias here.
            var filter = from a in listOfAlias
                         where
                             a.Replacement.Equals(replacement, StringComparison.OrdinalIgnoreCase)
                         select a;

            return filter.Count() > 0;
        }

        /// <summary>
        /// Returns the target of the alias. The target maybe resolve the alias inside to 
        /// </summary>
        /// <param name="replacement">The word</param>
        /// <returns>The target of the alias local o global. If the alias is not found, the function trows a error</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Jordan Vale: Check method implementation")]
        public string FindTarget(string replacement, int line, Omron.Common.DataModel.ICAProgramUnit unit)
        {
            // Global aliases are searched first, ignoring case like the local searches below.
            var globalSearch = from alias in listOfAlias
                               where
                                   alias.Replacement.Equals(replacement, StringComparison.OrdinalIgnoreCase)
                                   && alias.Scope == AliasScope.Global
                               select alias;

            if (globalSearch.Count() > 0)
            {
                var alias = globalSearch.First();

                // Update counter of the alias
                alias.UpdateUserCounter();
                return alias.Target;
            }

            // A non-subroutine unit sees only its own local aliases.
            var localSearch = from alias in listOfAlias
                              where
                                  alias.Replacement.Equals(replacement, StringComparison.OrdinalIgnoreCase)
                                  && alias.Scope == AliasScope.Local
                                  && alias.Unit == unit.UnitNumber
                                  && !unit.IsSubroutine
                              select alias;

            if (localSearch.Count() > 0)
            {
                var alias = localSearch.First();

                // Update counter of the alias
                alias.UpdateUserCounter();
                return alias.Target;
            }

            // Find a alias from a father unit - local alias only for subroutines
            localSearch = from alias in listOfAlias
                          where
                              alias.Replacement.Equals(replacement, StringComparison.OrdinalIgnoreCase)
                              && alias.Scope == AliasScope.Local
                              && alias.Unit == unit.ParentUnitNumber
                              && unit.IsSubroutine
                          select alias;

            if (localSearch.Count() > 0)
            {
                var alias = localSearch.First();

                // Update counter of the alias
                alias.UpdateUserCounter();
                return alias.Target;
            }

            var message = string.Format(CultureInfo.CurrentCulture, StringResources.FunctionBlocks_TextCompilerParamNotFound, replacement, unit.Name, line, 1);

            // The alias has not been found
            throw new GenericTextCompilerDriveProgrammingException(message, line, 1, 1);
        }

        /// <summary>
        /// Throws Compilation error of #dispcode token tag
        /// </summary>
        /// <param name="unit">The program unit to report</param>
        /// <param name="line">The compilation line to report</param>
        /// <param name="errorMessage">The error message</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="Omron.Drives.FunctionBlocks.TextEditor.PreprocessorCompilerManager.RegisterException(Omron.Common.DataModel.ICAProgramUnit,System.String,System.Int32,System.Int32,System.String)", Justification="Jordan Vale: This is a compiler error. This cannot be traduced. This is a direct comunicacion with the output console of the IDE.")]
        private void ThrowError(Omron.Common.DataModel.ICAProgramUnit unit, int line, string errorMessage)
        {
            // Message templates for this overload take {0} unit name, {1} line and {2} column,
            // with the column always 1.
            string message = string.Format(CultureInfo.CurrentCulture, errorMessage, unit.Name, line, 1);

            RegisterException(unit, message, line, 1, unit.Name);
        }

        /// <summary>
        /// Throws Compilation error of #dispcode token tag
        /// </summary>
        /// <param name="unit">The program unit to report</param>
        /// <param name="line">The compilation line to report</param>
        /// <param name="errorMessage">The error message</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Omron.Drives.FunctionBlocks.TextEditor.PreprocessorCompilerManager.RegisterException(Omron.Common.DataModel.ICAProgramUnit,System.String,System.Int32,System.Int32,System.String)", Justification = "Jordan Vale: This is a compiler error. This cannot be traduced. This is a direct comunicacion with the output console of the IDE.")]
        private void ThrowError(Omron.Common.DataModel.ICAProgramUnit unit, int line, string token, string errorMessage)
        {
            // Templates take {0} token, {1} unit, {2} line and {3} column; a template written for
            // another overload would show the wrong values.
            string message = string.Format(CultureInfo.CurrentCulture, errorMessage, token, unit.Name, line, 1);

            RegisterException(unit, message, line, 1, unit.Name);
        }

        /// <summary>
        /// Throws Compilation error of an #alias line
        /// </summary>
        /// <param name="unit">The program unit to report</param>
        /// <param name="line">The compilation line to report</param>
        /// <param name="alias">The alias that caused the error</param>
        /// <param name="target">The target of the alias that caused the error</param>
        /// <param name="errorMessage">The error message</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="Omron.Drives.FunctionBlocks.TextEditor.PreprocessorCompilerManager.RegisterException(Omron.Common.DataModel.ICAProgramUnit,System.String,System.Int32,System.Int32,System.String)", Justification="Jordan Vale: This is a compiler error. This cannot be traduced. This is a direct comunicacion with the output console of the IDE.")]
        private void ThrowError(
            Omron.Common.DataModel.ICAProgramUnit unit,
            int line,
            string alias,
            string target,
            string errorMessage)
        {
            // Templates take {0} alias, {1} target, {2} unit, {3} line and {4} column.
            string message = string.Format(CultureInfo.CurrentCulture, errorMessage, alias, target, unit.Name, line, 1);

            RegisterException(unit, message, line, 1, unit.Name);
        }

        /// <summary>
        /// Parser an alias line, stores the alias on the class alias list
        /// and watch for register unused alias
        /// </summary>
        /// <param name="tokenCollection">A collection of group element to generates a alias</param>
        /// <param name="unit">Unit of scope</param>
        /// <param name="unitName">Unit name</param>
        /// <param name="line">The line of alias</param>
        /// <returns>Returns the alias element</returns>
        /// <exception cref="GenericTextCompilerDriveProgrammingException">Throws error if the regex cannot found the token</exception>
        private static AliasBlock ParserAliasLine(GroupCollection tokenCollection, int unit, string unitName, int line)
        {
            AliasBlock alias = new AliasBlock(unit, unitName, line);
            // Parse may throw GenericTextCompilerDriveProgrammingException, which ParseUnit turns
            // into an error for this line.
            alias.Parse(tokenCollection);

            return alias;
        }

        /// <summary>
        /// Register the exception result
        /// </summary>
        /// <param name="unit">Program unit</param>
        /// <param name="message">Message</param>
        /// <param name="line">Compilation line</param>
        /// <param name="startIndex">Character start index</param>
        private void RegisterException(Omron.Common.DataModel.ICAProgramUnit unit, string message, int line, int startIndex, string tabName)
        {
            TextCompilationResult compilationResult = new TextCompilationResult();
            compilationResult.Severity = SeverityType.Error;
            compilationResult.Message = message;
            compilationResult.Line = line;
            // Every result points to column 1; no column is tracked.
            compilationResult.Start = startIndex;
            compilationResult.UnitNumber = unit.UnitNumber;
            this.compilationResults.Add(compilationResult);
        }
    }
}
