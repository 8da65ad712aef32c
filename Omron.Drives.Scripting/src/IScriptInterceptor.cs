namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Defines a class that can intercept the assignment of parameters in a script.
    /// </summary>
    public interface IScriptInterceptor
    {
        /// <summary>
        /// Is called when a parameter is set, and a rule is triggered.
        /// </summary>
        /// <param name="parameter">Parameter the trigger get's executed on.</param>
        void EnterRule(IScriptParameter parameter);

        /// <summary>
        /// Is called when a parameter is assigned to a new value within a rule.
        /// </summary>
        /// <param name="parameter">Parameter the trigger get's executed on.</param>
        /// <param name="propertyName">Name of the property that get's assigned.</param>
        void Assign(IScriptParameter parameter, string propertyName);

        /// <summary>
        /// Is called when a rule ends.
        /// </summary>
        /// <param name="parameter">Parameter the trigger get's executed on.</param>
        void LeaveRule(IScriptParameter parameter);
    }
}
