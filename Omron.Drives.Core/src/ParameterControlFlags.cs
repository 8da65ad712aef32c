namespace Omron.Drives.Core
{
    /// <summary>
    /// Bits of a parameter's Control value (the catalog's ControlDependence).
    /// </summary>
    [System.Flags]
    internal enum the_control
    {
        /// <summary>
        /// The parameter is a control parameter.
        /// </summary>
        IS_CONTROL = 1,

        /// <summary>
        /// The parameter is never uploaded or downloaded as a control parameter.
        /// </summary>
        FORBID_CTRL_UPDOWNLOAD = 4
    }
}
