namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Error level types.
    /// </summary>
    public enum ErrorLevel
    {
        /// <summary>
        /// Error.
        /// </summary>
        Error, 

        /// <summary>
        /// Warning.
        /// </summary>
        Warning, 

        /// <summary>
        /// Message.
        /// </summary>
        Message
    }

    /// <summary>
    /// Used to determine in which direction navigation is requested.
    /// </summary>
    public enum NaviDirection
    {
        /// <summary>
        /// Direction next.
        /// </summary>
        Next, 

        /// <summary>
        /// Direction previous.
        /// </summary>
        Previous, 

        /// <summary>
        /// Direct navigation which is independent of direction.
        /// </summary>
        Direct,

        /// <summary>
        /// Spellings used by the wizards: NEXT and FORWARD go on, Any goes straight to a page.
        /// </summary>
        NEXT = Next,
        FORWARD = Next,
        Any = Direct
    }

    /// <summary>
    /// Used to specify navigation button type.
    /// </summary>
    public enum NavigationButtonType
    {
        /// <summary>
        /// Back button.
        /// </summary>
        Back,

        /// <summary>
        /// Next button.
        /// </summary>
        Next,

        /// <summary>
        /// Cancel button.
        /// </summary>
        Cancel,

        /// <summary>
        /// Finish button.
        /// </summary>
        Finish,

        /// <summary>
        /// Spellings used by the wizards, and the play button of a test run page.
        /// </summary>
        FINISH = Finish,
        CANCEL = Cancel,
        Play = 4
    }

    /// <summary>
    /// Used to specify navigation button state.
    /// </summary>
    public enum NavigationButtonStateType
    {
        /// <summary>
        /// Hidden state.
        /// </summary>
        Hidden,

        /// <summary>
        /// Disabled state.
        /// </summary>
        Disable,

        /// <summary>
        /// Enabled state.
        /// </summary>
        Enable,

        /// <summary>
        /// Spellings used by the wizards: Collapsed is hidden, INACTIVE disabled, DEFAULT enabled.
        /// </summary>
        Collapsed = Hidden,
        Disabled = Disable,
        Enabled = Enable,
        INACTIVE = Disable,
        DEFAULT = Enable
    }
}
