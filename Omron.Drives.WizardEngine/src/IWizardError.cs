namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Error that occurs in the wizard.
    /// </summary>
    public interface IWizardError
    {
        #region Properties

        /// <summary>
        /// Error code.
        /// </summary>
        string Code { get; }

        /// <summary>
        /// Description of error.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// <see cref="ErrorLevel"/>
        /// </summary>
        ErrorLevel ErrorLevel { get; }

        /// <summary>
        /// Unique id, if not in wizard provide additional mechanism for id uniqueness.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The page in the wizard on which this error occurred.
        /// </summary>
        IWizardPage RelatedPage { get; }
        #endregion
    }
}
