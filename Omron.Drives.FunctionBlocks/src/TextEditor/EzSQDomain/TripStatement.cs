namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using System.Globalization;
    using Omron.Common.DataModel;
    using Omron.Common.DataModel.Extensions;

    /// <summary>
    /// <para>Represents the Trip (Class VI/Trip) statement.</para>
    /// <para>Class: TripStatement.</para>
    /// </summary>
    public class TripStatement : AbstractStatement
    {
        /// <summary>
        /// Parameter.
        /// </summary>
        private string parameter;

        /// <summary>
        /// Type of parameter.
        /// </summary>
        private ArgumentType parameterType;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TripStatement.
        /// </summary>
        public TripStatement() 
        {
          this.Token = "Trip";
          this.Parameter = string.Empty;
          this.ParameterType = ArgumentType.None;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para>Gets or sets Parameter Type.</para>
        /// <para>Set function: Sets Parameter Type.</para>
        /// <para>Get function: Gets Parameter Type.</para>
        /// </summary>
        public ArgumentType ParameterType
        {
            get { return this.parameterType; }
            set { this.parameterType = value; }
        }

        /// <summary>
        /// <para>Gets or sets Parameter.</para>
        /// <para>Set function: Sets Parameter.</para>
        /// <para>Get function: Gets Parameter.</para>
        /// </summary>
        public string Parameter
        {
            get { return this.parameter; }
            set { this.parameter = value; }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// <para>The Accept method of the Visitor pattern.</para>
        /// <para>Method: Accept.</para>
        /// </summary>
        /// <param name="visitor">Contains the concrete visitor.</param>
        public override void Accept(IVisitor visitor)
        {
          base.Accept(visitor);
        }

        /// <summary>
        /// Parse all the arguments of the node.
        /// </summary>
        /// <param name="node">Node with one or more arguments</param>            
        public override void ParseArguments(Antlr.Runtime.Tree.CommonTree node)
        {
          // Token type 54 is treated as a parameter subtree whose first child holds the name. Any
          // other token type is taken as a literal whose text is the value itself.
          if (node.GetChild(0).Type == 54)
          {
            this.ParameterType = ArgumentType.Variable;
            // This assumes the parameter subtree always has a child, otherwise GetChild returns
            // null and reading Text throws.
            this.Parameter = this.NormalizeVariable(node.GetChild(0).GetChild(0).Text);
            int number = 0;
            // After normalisation a numeric-looking name is reclassified as a constant. For
            // example "5" gives ParameterType Constant with Parameter "5".
            if (int.TryParse(this.Parameter, out number))
            {
              this.ParameterType = ArgumentType.Constant;
            }
          }
          else
          {          
            this.ParameterType = ArgumentType.Constant;
            this.Parameter = node.GetChild(0).Text;
          }
        }

        /// <summary>
        /// Returns a String that represents the current statement.
        /// </summary>
        /// <returns>A String that represents the current trip statement</returns>
        public override string ToString()
        {
          // Equality and hashing both rely on this text, so adding a field here changes the hash
          // codes.
          return string.Format(
              CultureInfo.InvariantCulture, 
              "TripStatement {0} {1}",
              this.Parameter,
              this.ParameterType);
        }

        /// <summary>
        /// Returns a hasCode. 
        /// </summary>
        /// <returns>A hascode</returns>
        public override int GetHashCode()
        {
          // Equal statements produce the same string and therefore the same hash, which keeps this
          // consistent with Equals.
          return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified System.Object, is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            TripStatement o1 = obj as TripStatement;
            if (o1 == null)
            {
                return false;
            }

            // The comparison is ordinal string equality, so the same variable written in a
            // different case is equal only if NormalizeVariable maps both to the same text.
            if (this.Parameter == o1.Parameter && this.ParameterType == o1.ParameterType)
            {
                return true;
            }
            
            return false;
        }
        #endregion 
   }
}
