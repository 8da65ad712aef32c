namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    using System.Globalization;
    using Antlr.Runtime.Tree;

    /// <summary>
    /// Implements a timer statement
    /// </summary>
    public class TimerStatement : AbstractStatement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimerStatement"/> class.
        /// </summary>
        public TimerStatement()
        {
            this.Token = "TimerSet";
            this.ArgumentType = ArgumentType.None;
            this.ArgumentData = string.Empty;
            this.Timer = string.Empty;
        }

        /// <summary>
        /// Gets or sets the data that is the pass as argument
        /// </summary>
        /// <value>The argument data.</value>
        public string ArgumentData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the argument data is variable or constant
        /// </summary>
        /// <value>The type of the argument.</value>
        public ArgumentType ArgumentType { get; set; }

        /// <summary>
        /// Gets or sets the name of the variable timer to modify
        /// </summary>
        /// <value>The timer.</value>
        public string Timer { get; set; }

        /// <summary>
        /// Accepts a visitor
        /// </summary>
        /// <param name="visitor">The visitor that will be accepted.</param>
        public override void Accept(IVisitor visitor)
        {
            base.Accept(visitor);
        }

        /// <summary>
        /// parse arguments.
        /// </summary>
        /// <param name="node">The node being parsed.</param>
        public override void ParseArguments(CommonTree node)
        {
            // Node type 61 is the set form with timer and argument; type 50 is the off form with
            // only a timer. Other types leave every field at its default.
            if (node.GetChild(0).Type == 61)
            {
                this.Timer = NormalizeVariable(node.GetChild(1).GetChild(0).Text);
                if (node.GetChild(2).Type == 54)
                {
                    this.ArgumentData = NormalizeVariable(node.GetChild(2).GetChild(0).Text);
                    this.ArgumentType = ArgumentType.Variable;
                }
                else
                {
                    this.ArgumentType = ArgumentType.Constant;
                    this.ArgumentData = node.GetChild(2).Text;
                }
            }
            else if (node.GetChild(0).Type == 50)
            {
                // The off form changes Token, which Equals compares along with the other fields.
                this.Token = "TimerOff";
                this.Timer = NormalizeVariable(node.GetChild(1).GetChild(0).Text);
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            TimerStatement ts = obj as TimerStatement;
            if (ts == null)
            {
                return false;
            }

            // Token, timer and argument are all compared.
            if (ts.Token == this.Token && ts.Timer == this.Timer && ts.ArgumentType == this.ArgumentType && ts.ArgumentData == this.ArgumentData)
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
            return string.Format(CultureInfo.InvariantCulture, "TimerStatement {0} {1} {2} ", ArgumentData, ArgumentType, Timer);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // The hash includes timer and argument, which Equals also compares.
            return ToString().GetHashCode();
        }
    }
}
