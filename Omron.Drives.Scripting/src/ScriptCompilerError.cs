namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Represents an error during the compilation of the script.
    /// </summary>
    public class ScriptCompilerError
    {
        /// <summary>
        /// Internal constructor. This class cannot be instanciated by an clients.
        /// </summary>
        protected internal ScriptCompilerError() { }

        /// <summary>
        /// Gets or sets the line number where the error occured.
        /// </summary>
        public int Line { get; internal set; }

        /// <summary>
        /// Gets or sets the internal line number where the error occured.
        /// </summary>
        public int InternalLine { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating if the error is a warning one.
        /// </summary>
        public bool IsWarning { get; internal set; }

        /// <summary>
        /// Gets or sets the parameter involved in the script.
        /// </summary>
        public IScriptParameter Parameter { get; internal set; }

        /// <summary>
        /// Gets or sets the validation rule error number.
        /// </summary>
        public string ErrorNumber { get; internal set; }

        /// <summary>
        /// Gets or sets the validation rule error text.
        /// </summary>
        public string ErrorText { get; internal set; }

        #region Override Methods
        /// <summary>
        /// Write a string representation of the error.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A warning gives only the text "WARNING" with no details. An error requires Parameter
            // to be set.
            if (IsWarning == false)
            {
                return "ERROR Rule " + Parameter.Index + " (" + Line + ") " + ErrorNumber + ": " + ErrorText;
            }
            else
            {
                return "WARNING";
            }
        }
        #endregion
    }
}
