namespace Omron.Controls.MotorSetup
{
    /// <summary>
    /// Where the code should jump after the mask and geometric setup page.
    /// </summary>
    internal enum NextStepJump
    {
        /// <summary>
        /// Next step is really the next page
        /// </summary>
        NextStep = 0,

        /// <summary>
        /// Go to online page
        /// </summary>
        Online,

        /// <summary>
        /// Go into Test Run page
        /// </summary>
        TestRun,

        /// <summary>
        /// Go to Finish page
        /// </summary>
        Finish,

        /// <summary>
        /// Stay on same page - used e.g. to change motor direction from Finish page
        /// </summary>
        Nothing
    }
}
