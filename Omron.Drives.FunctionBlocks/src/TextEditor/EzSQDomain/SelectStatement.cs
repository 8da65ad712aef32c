namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using System.Globalization;
    using Antlr.Runtime.Tree;
    using Omron.Common.DataModel;
    using Omron.Common.DataModel.Extensions;

    /// <summary>
    /// <para>Represents the Select (Class VI/ Case) statement.</para>
    /// <para>Class: SelectStatement.</para>
    /// </summary>
    public class SelectStatement : AbstractStatement
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SelectStatement.
        /// </summary>
        public SelectStatement()
        {
          this.Token = "Select";
          this.Parameter = string.Empty;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets or sets the Parameter.
        /// </summary>
        /// <value>The Parameter.</value>
        public string Parameter { get; set; }

        #endregion Properties

        #region Public Methods
        /// <summary>
        /// <para>The Accept method of the Visitor pattern.</para>
        /// <para>Method: Accept.</para>
        /// </summary>
        /// <param name="visitor">Contains the concrete visitor.</param>
        public override void Accept(IVisitor visitor)
        {
          // The select is visited before its case children, in child order, so visitors see the
          // statements in source order.
          base.Accept(visitor);
          foreach (var visitable in this.Childs)
          {
            visitable.Accept(visitor);
          }
        }
        
        /// <summary>
        /// Parse all the arguments of the node.
        /// </summary>
        /// <param name="node">Node with one or more arguments</param>            
        public override void ParseArguments(CommonTree node)
        {
          // The first child is assumed to be a parameter subtree. A bare literal here would throw,
          // because it has no child.
          this.Parameter = this.NormalizeVariable(node.GetChild(0).GetChild(0).Text);
        }

        /// <summary>
        /// Returns a String that represents the current statement.
        /// </summary>
        /// <returns>A String that represents the current select statement</returns>
        public override string ToString()
        {
          return string.Format(
              CultureInfo.InvariantCulture, 
              "SelectStatement {0}",
              this.Parameter);
        }

        /// <summary>
        /// Returns a hasCode. 
        /// </summary>
        /// <returns>A hascode</returns>
        public override int GetHashCode()
        {
            // Equals is not overridden here, so two selects with the same parameter share a hash
            // code but still compare by reference.
            return this.ToString().GetHashCode();
        }
    }
    #endregion
}
