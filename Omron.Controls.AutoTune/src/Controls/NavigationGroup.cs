namespace Omron.Controls.AutoTune.Controls
{
    using System;

    /// <summary>
    /// Specifies the permissable modes that a given page can be used for.
    /// </summary>
    [Flags]
    public enum NavigationGroup
    {
        /// <summary>
        /// One bit each, so a page can combine modes with bitwise OR.
        /// </summary>
        AutomaticSimple = (1 << 0),
        AutomaticPro = (1 << 1),
        Manual = (1 << 2),
        FineTune = (1 << 3),
        /// <summary>
        /// None is its own bit rather than zero, so HasFlag(None) is true only when that bit is
        /// set.
        /// </summary>
        None = (1 << 4),
    }
}
