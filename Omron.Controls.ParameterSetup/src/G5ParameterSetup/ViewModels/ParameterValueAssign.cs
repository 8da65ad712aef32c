namespace Omron.Controls.ParameterSetup.G5ParameterSetup.ViewModels
{
    /// <summary>
    /// Specifies to what value to assign the parameter
    /// </summary>
    public enum ParameterValueAssign
    {
        /// <summary>
        /// The default value
        /// </summary>
        Default = 0,

        /// <summary>
        /// Custom value.
        /// </summary>
        NotDefault = 1,

        /// <summary>
        /// The name DriveModelBase uses for Default.
        /// </summary>
        CurrentDefault = Default,
    }
}
