namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;
    using System.Globalization;

    /// <summary>
    /// Decrement Statement
    /// </summary>
    public class DecStatement : AbstractStatement
    {
        /// <summary>
        /// Initializes a new instance of the DecStatement class
        /// </summary>
        public DecStatement()
        {
            this.Token = "Dec";
            this.Parameter = string.Empty;
        }

        /// <summary>
        /// Gets or sets decrement stament expression
        /// </summary>
        public string Parameter 
        { 
            get; set; 
        }

        /// <summary>
        /// return dec statement
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        /// <summary>
        /// get argument from tree
        /// </summary>
        /// <param name="node">common tree node</param>
        public override void ParseArguments(CommonTree node)
        {
            // Reads the first grandchild of the node, so the tree must have at least one child
            // with one child of its own.
            Parameter = NormalizeVariable(node.GetChild(0).GetChild(0).Text);
        }

        /// <summary>
        /// check statement to string
        /// </summary>
        /// <returns>statement to string</returns>
        public override string  ToString()
        {
	        // Invariant culture keeps the text the same on every machine locale.
	        return string.Format(CultureInfo.InvariantCulture, "DecStatement {0}", Parameter);
        }

        /// <summary>
        /// override for equal
        /// </summary>
        /// <param name="obj">obbject</param>
        /// <returns>return true when equal</returns>
        public override bool Equals(object obj)
        {
            DecStatement dec = obj as DecStatement;
            if (dec == null)
            {
                return false;
            }
        
        	// Only Parameter is compared; Token is set to "Dec" by the constructor and is not
        	// checked here.
        	if (Parameter == dec.Parameter)
        	{
        		return true;
        	}
        	
            return false;
        }

        /// <summary>
        /// get hash code
        /// </summary>
        /// <returns>return for hash code</returns>
        public override int GetHashCode()
        {
            // Parameter must be non-null here; the constructor starts it as an empty string, but
            // setting it to null makes this throw.
            return Token.GetHashCode() ^ Parameter.GetHashCode();
        }
    }
}
