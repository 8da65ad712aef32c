namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System.Dynamic;
    using System.Globalization;
    using Antlr.Runtime.Tree;

    /// <summary>
    /// implements eztext case statement
    /// </summary>
    public class CaseStatement : AbstractStatement
    {
        /// <summary>
        /// Holds the Case option
        /// </summary>
        private string caseoption;

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseStatement"/> class.
        /// </summary>
        public CaseStatement()
        {
            this.Token = "Case";
            this.Option = string.Empty;
            this.OptionType = ArgumentType.Constant;
        }

        /// <summary>
        /// Gets or sets the type of the option.
        /// </summary>
        /// <value>The type of the option.</value>
        public ArgumentType OptionType { get; set; }

        /// <summary>
        /// Gets or sets the option.
        /// </summary>
        /// <value>The option.</value>
        public string Option
        {
            get { return this.caseoption; }
            set { this.caseoption = value; }
        }

        /// <summary>
        /// Accepts the specified <see cref="Omron.Drives.FunctionBlocks.TextEditor.IVisitor"/>.
        /// </summary>
        /// <param name="visitor"> The <see cref="Omron.Drives.FunctionBlocks.TextEditor.IVisitor"/>.</param>
        public override void Accept(IVisitor visitor)
        {
            // The statement is visited before its children, in child order.
            base.Accept(visitor);

            foreach (IVisitable child in this.Childs)
            {
                child.Accept(visitor);
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            CaseStatement cs = obj as CaseStatement;

            if (cs == null)
            {
                return false;
            }

            // Throws if this Option is null; an Else case keeps the empty string from the
            // constructor.
            if (cs.Option.Equals(this.Option))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "CaseStatement {0}", this.caseoption);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// parse arguments.
        /// </summary>
        /// <param name="node">The node being parsed.</param>
        public override void ParseArguments(CommonTree node)
        {
            // Case-insensitive check for Else; such a case keeps the default Option and
            // OptionType.
            if (node.GetChild(0).Text.ToUpperInvariant().Equals("Else".ToUpperInvariant()))
            {
                this.Token = "CaseElse";
            }
            else
            {
                // Same rule as Delay: a wrapped option that parses as an integer becomes a
                // constant.
                if (node.GetChild(0).Type == 54)
                {
                    this.OptionType = ArgumentType.Variable;
                    this.Option = NormalizeVariable(node.GetChild(0).GetChild(0).Text);
                    int value = 0;
                    if (int.TryParse(this.Option, out value))
                    {
                        this.OptionType = ArgumentType.Constant;
                    }
                }
                else
                {
                    this.OptionType = ArgumentType.Constant;
                    this.Option = node.GetChild(0).Text;
                }
            }
        }
    }
}
