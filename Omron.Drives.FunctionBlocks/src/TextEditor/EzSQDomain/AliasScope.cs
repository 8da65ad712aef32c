namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
    /// <summary>
    /// Represents the contextual visibility of an Alias, in terms of units
    /// </summary>
    public enum AliasScope
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Visibility within a particular Program unit
        /// </summary>
        Local = 1,

        /// <summary>
        /// Visibility at the global level, or anywhere
        /// </summary>
        Global = 2,
    }
}
