namespace Omron.Controls.TextEditor.AutoComplete
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Omron.Drives.FunctionBlocks.TextEditor;
    using Omron.Common.DataModel;

    /// <summary>
    /// Auto Complete class DTO which contains the required parameters
    /// to obtain the values from the drive
    /// </summary>
    public class RetrieveCompleteDataRequest
    {
        /// <summary>
        /// The field starts as an empty string rather than null, so Line never returns null unless
        /// null is assigned.
        /// </summary>
        string line = string.Empty;

        /// <summary>
        /// Gets or sets an object <seealso cref="Omron.Common.DataModel.ICAFunctionManager"/>
        /// which contains the compilation information
        /// </summary>
        public ICAFunctionManager FunctionManager 
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the position of the token in the <see cref="TokenList"/>
        /// collection
        /// </summary>
        public int Position 
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets an object <seealso cref="Omron.Common.DataModel.ICAProgramUnit"/>
        /// which contains the data on the program unit
        /// </summary>
        public ICAProgramUnit ProgramUnit
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the token to evaluate. The token is what the user has typed
        /// </summary>
        public string Token
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the list of the tokens separated by the spaces within the line
        /// </summary>
        public string[] TokenList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the last token within the token list
        /// </summary>
        public string LastToken
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the complete word 
        /// </summary>
        public string Typed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the next thing 
        /// to be evaluated is after an unary operator (not or -)
        /// </summary>
        public bool AfterEntry
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a collection of <see cref="AliasBlock"/> which contains
        /// the alias declared in the function blocks. This is useful for aliases of 
        /// global variables
        /// </summary>
        public ReadOnlyCollection<AliasBlock> Alias
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the line that contains the
        /// token has unary operators
        /// </summary>
        public bool HasUnaryOperator
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the line where the token belongs
        /// </summary>
        public string Line
        {
            get
            {
                return line;
            }

            set
            {
                // The token list is rebuilt only when the text changes, so assigning the same line
                // again keeps the existing TokenList array.
                if (line != value)
                {
                    line = value;
                    // Tabs become spaces before splitting, so "a\tb" and "a b" give the same
                    // tokens; consecutive separators leave empty entries, which the loop below
                    // drops.
                    string[] tokenList = line.Replace('\t', ' ').Split(' ');
                    List<string> listOfToken = new List<string>();
                    for (int i = 0; i < tokenList.Length; i++)
                    {
                        if (tokenList[i].Length > 0)
                        {
                            listOfToken.Add(tokenList[i]);
                        }
                    }

                    // TokenList stays null until Line is first set to a different value; because
                    // the backing field starts as an empty string, assigning an empty line never
                    // fills it.
                    TokenList = listOfToken.ToArray();
                }
            }
        }
    }
}
