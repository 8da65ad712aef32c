namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Contains the forced state info.
    /// </summary>
    public class ForcedNavigationButtonState
    {
        /// <summary>
        /// If true the state of the requested button will be forced(overridden).
        /// </summary>
        public bool IsForced { get; set; }

        /// <summary>
        /// <see cref="NavigationButtonStateType"/>
        /// </summary>
        public NavigationButtonStateType State { get; set; }
    }
}
