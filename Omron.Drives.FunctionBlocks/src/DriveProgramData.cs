namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Defines drive program data
    /// </summary>
    public struct DriveProgramData
    {
        /// <summary>
        /// Serialized Data
        /// </summary>
        public string SerializedData;

        /// <summary>
        /// Flag if has a password
        /// </summary>
        public bool HasPassword;

        /// <summary>
        /// Password data
        /// </summary>
        public string Password;
    }
}
