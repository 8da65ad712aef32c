namespace Omron.Controls.TextEditor.AutoComplete
{
    using Omron.Common.DataModel;

    /// <summary>
    /// Completes the right-hand side of an assignment to a variable or parameter (the "=" token);
    /// AutoCompleteFactory creates it by name.
    /// </summary>
    public class AssignAutoComplete : GenericAutoComplete
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssignAutoComplete"/> class.
        /// </summary>
        /// <param name="manager">The function manager.</param>
        /// <param name="token">The token.</param>
        public AssignAutoComplete(ICAFunctionManager manager, string token)
            : base(manager, token)
        {
        }
    }
}
