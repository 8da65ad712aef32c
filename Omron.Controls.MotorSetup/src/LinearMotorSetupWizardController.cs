namespace Omron.Controls.MotorSetup {
    using Omron.Drives.WizardEngine;

    /// <summary>
    /// This class is the controller for the wizard view.
    /// </summary>
    public class LinearMotorSetupWizardController {
        #region Member Fields

        /// <summary>
        /// Both references are assigned only in the constructor; the private setters below are the
        /// only other way to change them.
        /// </summary>
        private LinearMotorSetupWizardModel model;
        private LinearMotorSetupWizardControl view;

        #endregion

        #region Constructor and dispose

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearMotorSetupWizardController"/> class.
        /// </summary>
        /// <param name="view">View to be controlled</param>
        /// <param name="model">Data model</param>
        public LinearMotorSetupWizardController(LinearMotorSetupWizardControl view, LinearMotorSetupWizardModel model) {
            // Stored as given, with no null check.
            this.view = view;
            this.model = model;
        }

        #endregion

        #region Property declarations

        /// <summary>
        /// Gets or sets main view of the application
        /// </summary>
        public LinearMotorSetupWizardControl View {
            get {
                return view;
            }

            private set {
                view = value;
            }
        }

        /// <summary>
        /// Gets or sets set the logic parts of the applications
        /// </summary>
        public LinearMotorSetupWizardModel Model {
            get {
                return model;
            }

            private set {
                model = value;
            }
        }

        #endregion

        #region Operation
        /// <summary>
        /// Sets the wizard page active state.
        /// </summary>
        /// <param name="wizardPage">The wizard page.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        public static void SetWizardPageActiveState(IWizardPage wizardPage, bool isActive) {
            // One flag drives all three settings, so a page is either fully reachable and enabled
            // or fully blocked; there is no half-active state.
            wizardPage.CanNavigateIn = isActive;
            wizardPage.CanNavigateOut = isActive;
            wizardPage.StepEnabled = isActive;
        }
        #endregion
    }
}
