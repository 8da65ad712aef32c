/*
 * Picks and runs the auto-complete handler for the token being typed, with per-connection caches.
 * RetrieveCompleteData first swaps an alias for its target. It then fills, on first use for a
 * connection, cached lists of upper-cased variable and parameter names, taken from the captions of
 * the drive's supported-function options. A token matching either list is rewritten to "=" and
 * served by the assign implementation; other tokens go to the generic one. Handler instances are
 * built by reflection and kept per connection under their upper-cased token, so later requests
 * reuse them.
 */
namespace Omron.Controls.TextEditor.AutoComplete
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Omron.Common.DataModel;
    using Omron.Drives.FunctionBlocks.TextEditor;
    using Omron.Drives.FunctionBlocks;
    using ICSharpCode.AvalonEdit.CodeCompletion;
    using System.Linq;

    /// <summary>
    /// Class which contains the rules for the Auto Complete mechanism for retrieving the information
    /// which will determine the implementation of AutoComplete is going to contain, and retrieving
    /// a list of <see cref="ICSharpCode.AvalonEdit.CodeCompletion.ICompletionData"/>
    /// </summary>
    public class AutoCompleteFactory
    {
        /// <summary>
        /// Single shared instance reached through Current, so every caller shares the three caches
        /// below; nothing in this class removes their entries.
        /// </summary>
        static readonly AutoCompleteFactory instance = new AutoCompleteFactory();
        const string GenericCompleteImplementation = "Omron.Controls.TextEditor.AutoComplete.GenericAutoComplete";
        const string AssignCompleteImplementation = "Omron.Controls.TextEditor.AutoComplete.AssignAutoComplete";
        /// <summary>
        /// Outer key is the encoded connection name; inner key is the upper-cased handler token,
        /// mapped to the IAutoComplete instance reused for it.
        /// </summary>
        Dictionary<string, Dictionary<string, IAutoComplete>> cacheFactory = new Dictionary<string, Dictionary<string, IAutoComplete>>();
        /// <summary>
        /// Per encoded connection name, the upper-cased variable names from
        /// RetrieveListOfVariablesFromDrive.
        /// </summary>
        Dictionary<string, List<string>> cacheVariables = new Dictionary<string, List<string>>();
        /// <summary>
        /// Per encoded connection name, the upper-cased parameter names from
        /// RetrieveListOfParametersFromDrive.
        /// </summary>
        Dictionary<string, List<string>> cacheParameters = new Dictionary<string, List<string>>();

        /// <summary>
        /// Prevents a default instance of the <see cref="AutoCompleteFactory"/> class from being created
        /// </summary>
        private AutoCompleteFactory()
        {
        }

        /// <summary>
        /// Gets instance of the current <see cref="AutoCompleteFactory"/> implementation
        /// </summary>
        public static AutoCompleteFactory Current
        {
            get
            {
                return AutoCompleteFactory.instance;
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="ICompletionData"/> which contains the required
        /// options for AutoComplete
        /// </summary>
        /// <param name="request">Object <see cref="RetrieveCompleteDataRequest"/>
        /// which contains the required parameters</param>
        /// <returns>Return collection of <see cref="ICompletionData"/></returns>
        public ReadOnlyCollection<ICompletionData> RetrieveCompleteData(RetrieveCompleteDataRequest request)
        {
            //// 1. find connection type name
            //// 2. find variable
            //// 3. fill the auto complete values
            string key = CacheHelper.EncodeName(request.FunctionManager.Device.Connection);
            // Generic handler is the default; a name without an assembly part is resolved by
            // Type.GetType in the calling assembly or mscorlib.
            Type completeImplementation = Type.GetType(GenericCompleteImplementation);
            bool isParameter = false;
            // Alias substitution comes before every lookup, so an alias is matched against the
            // variable, parameter and reserved-word lists by its target name.
            request.Token = CheckIfAlias(request.Alias, request.Token);

            if (!cacheVariables.ContainsKey(key))
            {
                // Built only once per connection key; later calls read the cached list.
                List<string> variablesList = RetrieveListOfVariablesFromDrive(request.FunctionManager);
                cacheVariables.Add(key, variablesList);
            }

            // A known variable switches to the assign handler, keyed by "=". For example, if the
            // list holds "ABC", a typed "abc" becomes Token "=".
            if (cacheVariables[key].Contains(request.Token.ToUpperInvariant()))
            {
                completeImplementation = Type.GetType(AssignCompleteImplementation);
                request.Token = "=";
            }

            if (!cacheParameters.ContainsKey(key))
            {
                List<string> parmetersList = RetrieveListOfParametersFromDrive(request.FunctionManager);
                cacheParameters.Add(key, parmetersList);
            }

            // The parameter list holds upper-case names, so the token is upper-cased before the
            // lookup.
            if (cacheParameters[key].Contains(request.Token.ToUpperInvariant()))
            {
                // This check runs after a variable match may already have set Token to "=". A
                // match here also sets isParameter.
                completeImplementation = Type.GetType(AssignCompleteImplementation);
                request.Token = "=";
                isParameter = true;
            }

            // The previous token being a parameter name also marks the request as a parameter
            // context, even when Token itself matched nothing.
            if (cacheParameters[key].Contains(request.LastToken.ToUpperInvariant()))
            {
                isParameter = true;
            }

            // Gets or creates the handler dictionary for this connection; a new one is stored at
            // once, so handlers added below are kept.
            Dictionary<string, IAutoComplete> participants = null;
            if (cacheFactory.ContainsKey(key))
            {
                participants = cacheFactory[key];
            }
            else
            {
                participants = new Dictionary<string, IAutoComplete>();
                cacheFactory.Add(key, participants);
            }

            // Options request carries LastToken, not Token, so handlers see the preceding word
            // even after Token was rewritten to "=".
            RetrieveOptionsRequest retriveOptionsRequest = new RetrieveOptionsRequest();
            retriveOptionsRequest.Position = request.Position;
            retriveOptionsRequest.HasParameters = isParameter;
            retriveOptionsRequest.Token = request.LastToken;
            retriveOptionsRequest.Typed = request.Typed;

            // Cached handler path: per-request properties are overwritten on the shared instance
            // before it is used.
            if (participants.ContainsKey(request.Token.ToUpperInvariant()))
            {
                IAutoComplete autoComplete = participants[request.Token.ToUpperInvariant()];
                autoComplete.Alias = request.Alias;
                autoComplete.ProgramUnit = request.ProgramUnit;
                autoComplete.Parameter = isParameter;
                autoComplete.HasUnaryOperator = request.HasUnaryOperator;
                // A Position of -1 skips the previous-token check. Otherwise a failed check
                // returns an empty collection rather than null.
                if (request.Position > -1 
                    && !autoComplete.IsValidPreviousTokens(request.HasUnaryOperator, request.Token, request.TokenList, request.Position))
                {
                    return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
                }

                return autoComplete.RetrieveAutoCompleteTokens(retriveOptionsRequest);
            }
            else
            {
                // "=" always passes. Any other token must equal a reserved word of the compilation
                // manager, ignoring case, or an empty collection is returned.
                if (!request.Token.Equals("=", StringComparison.OrdinalIgnoreCase))
                {
                    bool reservedWordFound = false;
                    foreach (ReservedWord reservedWord in request.FunctionManager.CompilationManager.ReservedWords)
                    {
                        if (reservedWord.Token.Equals(request.Token, StringComparison.OrdinalIgnoreCase))
                        {
                            reservedWordFound = true;
                            break;
                        }
                    }

                    if (!reservedWordFound)
                    {
                        return new ReadOnlyCollection<ICompletionData>(new List<ICompletionData>());
                    }
                }

                // The chosen type must have a constructor taking the function manager and the
                // token, since Activator.CreateInstance is called with those two arguments.
                IAutoComplete autoComplete = (IAutoComplete)System.Activator.CreateInstance(completeImplementation, request.FunctionManager, request.Token);
                autoComplete.Parameter = isParameter;
                autoComplete.Alias = request.Alias;
                autoComplete.ProgramUnit = request.ProgramUnit;
                // Cached under the handler's own Token, upper-cased, which is the key a later
                // request must match at the ContainsKey check above.
                if (!participants.ContainsKey(autoComplete.Token.ToUpperInvariant()))
                {
                    participants.Add(autoComplete.Token.ToUpperInvariant(), autoComplete);
                }

                return autoComplete.RetrieveAutoCompleteTokens(retriveOptionsRequest);
            }
        }

        /// <summary>
        /// Returns the Target of the first alias whose Replacement equals the token, ignoring case;
        /// a null list or no match returns the token unchanged.
        /// </summary>
        private static string CheckIfAlias(ReadOnlyCollection<AliasBlock> listOfAlias, string token)
        {
            if (listOfAlias == null)
            {
                return token;
            }

            foreach (AliasBlock item in listOfAlias)
            {
                if (item.Replacement.Equals(token, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Target;
                }
            }

            return token;
        }

        private static List<string> RetrieveListOfVariablesFromDrive(ICAFunctionManager functionManager)
        {
            List<string> variableList = new List<string>();
            
            // Flattens all arguments of all supported functions, keeps those named VariableRW (any
            // case), and collects their options.
            List<ICAOption> participants = functionManager.SupportedFunctions
                .SelectMany(
                    supportedFunctionsList => supportedFunctionsList.Arguments,
                    (supportedFunctionsList, arguments) => new
                    {
                        supportedFunctionsList = supportedFunctionsList,
                        arguments = arguments
                    })
                .Where(a => a.arguments.Name.Equals("VariableRW", StringComparison.OrdinalIgnoreCase))
                .SelectMany(
                    a => a.arguments.Options,
                    (a, options) => options)
                .ToList();

            string variableName;
            foreach (ICAOption item in participants)
            {
                // Name is the caption text before the first ':' trimmed, so "Abc : x" yields
                // "ABC". A caption without ':' makes IndexOf return -1 and Substring throw
                // ArgumentOutOfRangeException.
                variableName = item.Caption.Substring(0, item.Caption.IndexOf(':')).Trim();
                if (!variableList.Contains(variableName))
                {
                    variableList.Add(variableName.ToUpperInvariant());
                }
            }           
      
            return variableList;
        }

        private static List<string> RetrieveListOfParametersFromDrive(ICAFunctionManager functionManager)
        {
            List<string> variableList = new List<string>();
            
            // Same flattening as for variables, but arguments are selected by an ordinal,
            // case-sensitive substring match of "FB_H_PARAMLIST" in Role.
            List<ICAOption> participants = functionManager.SupportedFunctions
                .SelectMany(
                    supportedFunctionsList => supportedFunctionsList.Arguments,
                    (supportedFunctionsList, arguments) => new
                    {
                        supportedFunctionsList = supportedFunctionsList,
                        arguments = arguments
                    })
                .Where(a => a.arguments.Role.Contains("FB_H_PARAMLIST"))
                .SelectMany(
                    a => a.arguments.Options,
                    (a, options) => options)
                .ToList();

            string variableName;
            foreach (ICAOption item in participants)
            {
                // Same caption parsing as for variables: text before the first ':' is trimmed and
                // then upper-cased when added.
                variableName = item.Caption.Substring(0, item.Caption.IndexOf(':')).Trim();
                if (!variableList.Contains(variableName))
                {
                    variableList.Add(variableName.ToUpperInvariant());
                }
            }
            
            return variableList;
        }
    }
}
