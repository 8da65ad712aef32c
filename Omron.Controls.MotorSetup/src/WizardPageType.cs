namespace Omron.Controls.MotorSetup
{
    /// <summary>
    /// Where the online tuning page sends the wizard next; the values are the NextStepJump they ask for.
    /// </summary>
    internal enum WizardPageType
    {
        /// <summary>
        /// Go into Test Run page
        /// </summary>
        TestRunControl = NextStepJump.TestRun,

        /// <summary>
        /// Leave for the Finish page
        /// </summary>
        Exit = NextStepJump.Finish
    }
}
