namespace Omron.Controls.Toolbox
{
    /// <summary>
    /// How the items of a toolbox tab are shown.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>A grid of large icons with their captions.</summary>
        LargeIcons = 0,

        /// <summary>A grid of small icons; the caption shows as the tooltip.</summary>
        SmallIcons = 1,

        /// <summary>One row per item: small icon and caption.</summary>
        List = 2
    }
}
