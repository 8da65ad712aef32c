namespace Omron.Controls.AutoTune.Controls
{
    /// <summary>
    /// Value of the load estimation parameter that turns the estimation on.
    /// </summary>
    public enum GSeriesLoadEstimation
    {
        Estimate = 1
    }

    /// <summary>
    /// Value of the load estimation update parameter that keeps the estimated value.
    /// </summary>
    public enum GSeriesLoadEstimationUpdateSetting
    {
        Holding = 1
    }

    /// <summary>
    /// Value of the mode selection parameter for the test run; the page restores another mode
    /// afterwards.
    /// </summary>
    public enum ModeSelectionValues
    {
        TestRunMode = 0
    }
}
