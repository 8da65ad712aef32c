namespace Omron.Controls.BaseWizard
{
    using System;

    /// <summary>
    /// Provides data for an action request.
    /// </summary>
    public class BaseWizardActionRequestEventArgs : EventArgs
    {
        #region Private fields

        /// <summary>
        /// The action from the event to be sent to the parent.
        /// </summary>
        private string action;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWizardActionRequestEventArgs"/> class.
        /// </summary>
        /// <param name="actionId">The actionId.</param>
        public BaseWizardActionRequestEventArgs(string actionId)
        {
            // The action is kept as given, with no check for null or a known constant.
            this.action = actionId;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the action associated with the event.         
        /// </summary>
        /// <value>The action.</value>
        public string Action
        {
            // Hosts compare this with the values in BaseWizardActionRequestConstant.
            get { return this.action; }
            set { this.action = value; }
        }
        #endregion
    }
}
