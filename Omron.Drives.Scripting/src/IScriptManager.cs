namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Provides access to the parameter manager rules.
    /// </summary>
    public interface IScriptManager
    {
        /// <summary>
        /// Restores all parameters back to their default values.
        /// </summary>
        /// <param name="userReset">
        /// Indicates whether this reset came from a user or if this is a system level reset.
        /// </param>
        void ResetToDefaults(bool userReset);
    }
}
