namespace Omron.Controls.BaseWizard.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception raised when a Base Wizard page cannot be found.
    /// </summary>
    [Serializable]
    public class BaseWizardPageNotFoundException : Exception
    {
        /// <summary>
        /// The Base Wizard Page Not Found Exception
        /// </summary>
        public BaseWizardPageNotFoundException() : base()
        {
        }

        /// <summary>
        /// The Base Wizard Page Not Found Exception
        /// </summary>
        /// <param name="message">The message to present.</param>
        public BaseWizardPageNotFoundException(string message) : base(message)
        {
        }

        /// <summary>
        /// The Base Wizard Page Not Found Exception
        /// </summary>
        /// <param name="message">The message to present.</param>
        /// <param name="inner">The additional details to show.</param>
        public BaseWizardPageNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The Base Wizard Page Not Found Exception
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected BaseWizardPageNotFoundException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
