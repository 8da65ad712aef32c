namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System;
    using System.Globalization;
    using Antlr.Runtime.Tree;

    /// <summary>
    /// Delay statement implements delay
    /// </summary>
    public class DelayStatement : AbstractStatement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DelayStatement"/> class.
        /// </summary>
        public DelayStatement()
        {
            this.Token = "Delay";
            this.ParameterReadWrite = string.Empty;
            this.Activate = false;
            this.ArgumentData = string.Empty;
            this.ArgumentType = ArgumentType.None;
            this.Timer = string.Empty;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [activate].
        /// </summary>
        /// <value><c>true</c> if [activate]; otherwise, <c>false</c>.</value>
        public bool Activate { get; set; }

        /// <summary>
        /// Gets or sets the parameter read write.
        /// </summary>
        /// <value>The parameter read write.</value>
        public string ParameterReadWrite { get; set; }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        /// <value>The timer.</value>
        public string Timer { get; set; }

        /// <summary>
        /// Gets or sets the argument data.
        /// </summary>
        /// <value>The argument data.</value>
        public string ArgumentData { get; set; }

        /// <summary>
        /// Gets or sets the type of the argument.
        /// </summary>
        /// <value>The type of the argument.</value>
        public ArgumentType ArgumentType { get; set; }

        /// <summary>
        /// Accepts a visitor
        /// </summary>
        /// <param name="visitor">The visitor that will be accepted.</param>
        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// parse arguments.
        /// </summary>
        /// <param name="node">The node being parsed.</param>
        public override void ParseArguments(CommonTree node)
        {
            // Anything other than ON, including OFF, leaves the delay inactive; the upper-casing
            // is redundant with the ignore-case comparison.
            if (node.GetChild(0).Text.ToUpperInvariant().Equals("ON", StringComparison.OrdinalIgnoreCase))
            {
                Activate = true;
            }
            else if (node.GetChild(0).Text.ToUpperInvariant().Equals("OFF", StringComparison.OrdinalIgnoreCase))
            {
                Activate = false;
            }
            else
            {
                Activate = false;
            }

            // Children 1 to 3 are read unconditionally, so a node with fewer than four children
            // throws ArgumentOutOfRangeException.
            ParameterReadWrite = NormalizeVariable(node.GetChild(1).GetChild(0).Text);
            Timer = NormalizeVariable(node.GetChild(2).GetChild(0).Text);
            // Node type 54 wraps the argument in a child; any other type carries the value as its
            // own text.
            if (node.GetChild(3).Type == 54)
            {
                ArgumentType = ArgumentType.Variable;
                ArgumentData = NormalizeVariable(node.GetChild(3).GetChild(0).Text);
                int argumentValue = 0;
                // A wrapped argument that parses as an integer is reclassified as a constant, so
                // "100" and a literal 100 end up with the same type.
                if (int.TryParse(ArgumentData, out argumentValue))
                {
                    ArgumentType = ArgumentType.Constant;
                }
            }
            else
            {
                ArgumentType = ArgumentType.Constant;
                ArgumentData = node.GetChild(3).Text;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            DelayStatement ds = obj as DelayStatement;
            if (ds == null)
            {
                return false;
            }

            // ParameterReadWrite and Token are not compared, so two delays differing only there
            // are equal.
            if (ds.ArgumentData != ArgumentData)
            {
                return false;
            }

            if (ds.Label != Label)
            {
                return false;
            }

            if (ds.Activate != Activate)
            {
                return false;
            }

            if (ds.ArgumentType != ArgumentType || ds.Timer != Timer)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // The hash uses ToString, which includes Token but not Label or ParameterReadWrite;
            // equal instances still share fields used here.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "DelayStatement {0} {1} {2} {3} {4}", Timer, ArgumentData, ArgumentType, Activate, Token);
        }
    }
}
