namespace Omron.Controls.BaseWizard
{
    using System;

    /// <summary>
    /// The Base Wizard Step
    /// </summary>
    public struct BaseWizardStep
    {
        /// <summary>
        /// The Group ID.
        /// </summary>
        public string GroupID;

        /// <summary>
        /// The Step ID.
        /// </summary>
        public string StepID;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWizardStep" /> struct.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="step">The step.</param>
        public BaseWizardStep(string group, string step)
        {
            this.GroupID = group;
            this.StepID = step;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Null and boxed values of any other type are never equal to a step.
            if (!(obj is BaseWizardStep))
            {
                return false;
            }

            // The unboxed copy goes to the typed overload, so both overloads share one rule.
            return this.Equals((BaseWizardStep)obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="BaseWizardStep" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="BaseWizardStep" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="BaseWizardStep" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(BaseWizardStep other)
        {
            // String != compares characters ordinally and case-sensitively. Two null IDs count as
            // equal.
            if (this.GroupID != other.GroupID)
            {
                return false;
            }

            if (this.StepID != other.StepID)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Both IDs must be non-null here, and a default-constructed step has both null. XOR is
            // symmetric, so ("A", "B") and ("B", "A") share a hash. Any step whose group and step
            // IDs are the same string hashes to 0.
            return this.GroupID.GetHashCode() ^ this.StepID.GetHashCode();
        }

        /// <summary>
        /// Returns Display String.
        /// </summary>
        /// <returns>
        /// Display string.
        /// </returns>
        public override string ToString()
        {
            // Group "A" with step "B" displays as "A / B". Both IDs must be non-null.
            return this.GroupID.ToString() + " / " + this.StepID.ToString();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator ==(BaseWizardStep first, BaseWizardStep second)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(first, second))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)first == null) || ((object)second == null))
            {
                return false;
            }

            // Return true if the fields match:
            return (first.Equals(second) == true);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator !=(BaseWizardStep first, BaseWizardStep second)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(first == second);
        }
    }
}
