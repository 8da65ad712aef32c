namespace Omron.Drives.FunctionBlocks
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Defines the abstract base class for the various code generator classes.
    /// </summary>
    public abstract class AbstractCodeGenerator : ICodeGenerator
    {
       
        /// <summary>
        /// This is whether to produce little endian code or not.
        /// </summary>
        private bool littleEndian;

        /// <summary>
        /// A referenced to the device.
        /// </summary>
        private ICADevice device;

        /// <summary>
        /// Initializes a new instance of the AbstractCodeGenerator class.
        /// </summary>
        /// <param name="dev">device</param>
        protected AbstractCodeGenerator(ICADevice dev)
         {
            // The device is set only here and cannot be replaced later, so every Compile call uses
            // the same device.
            this.device = dev;
         }

        /// <summary>
        /// Gets or sets a value indicating whether to produce little endian code or not.
        /// </summary>
        public bool LittleEndian
        {
            // Defaults to false, so output is big-endian unless a caller sets this before Compile.
            get
            {
                return littleEndian;
            }

            set
            {
                littleEndian = value;
            }
        }

        /// <summary>
        /// Gets the device as ICADevice.
        /// </summary>
        public ICADevice Device
        {
        get
       {
          return device;
        }
      }

        /// <summary>
        /// Compiles the module
        /// </summary>
        /// <param name="module">the module to compile.</param>
        /// <returns>the compiled params</returns>
        public abstract byte[] Compile(ICAModule module);
    }
}
