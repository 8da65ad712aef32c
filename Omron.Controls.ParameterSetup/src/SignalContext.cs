namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Represents combination context of IOType and ControlMode
    /// </summary>
    public class SignalContext
    {
        public SignalContext(IOType ioType, ControlMode controlMode)
        {
            this.IOType = ioType;
            this.ControlMode = controlMode;
        }

        /// <summary>
        /// Private setters keep the pair fixed after construction, so a stored key's hash never
        /// changes.
        /// </summary>
        public IOType IOType { get; private set; }

        public ControlMode ControlMode { get; private set; }

        public static bool operator == (SignalContext contextA, SignalContext contextB)
        {
            // Two null references are equal here, and one instance always equals itself.
            if (object.ReferenceEquals(contextA, contextB)) { return true; }
            // Casting to object compares references, so this null check doesn't call back into
            // this operator and recurse forever.
            if ((object)contextA == null || (object)contextB == null) { return false; }

            return (contextA.IOType == contextB.IOType) &&
                    (contextA.ControlMode == contextB.ControlMode);
        }

        public static bool operator != (SignalContext contextA, SignalContext contextB)
        {
            return !(contextA == contextB);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            SignalContext signalContext = obj as SignalContext;

            if ((object)signalContext == null) { return false; }

            return (this.IOType == signalContext.IOType)
                && (this.ControlMode == signalContext.ControlMode);
        }

        public bool Equals(SignalContext signalContext)
        {
            if (signalContext == null) { return false; }

            return (this.IOType == signalContext.IOType)
        && (this.ControlMode == signalContext.ControlMode);
        }


        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// 
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Equal pairs always give equal hashes, as lookup keys need. Collisions only cost
            // speed: 3 ^ 5 = 6 and 5 ^ 3 = 6.
            return ((int)this.IOType) ^ ((int)this.ControlMode);
        }

    }
}
