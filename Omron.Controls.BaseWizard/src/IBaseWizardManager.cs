namespace Omron.Controls.BaseWizard
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// Provides the interface for a generic Base Wizard Manager.
    /// </summary>
    public interface IBaseWizardManager
    {
        #region Public Properties

        /// <summary>
        /// Provides access to a device for communication purposes.  This is NOT the device but in
        /// the case that this instance did not create the device on its own.  You should NOT dispose
        /// this device.
        /// </summary>
        ICADevice Device { get; }

        /// <summary>
        /// Provides access to the wizard steps available in this wizard.
        /// </summary>
        ICollection<BaseWizardStep> WizardSteps { get; }

        #endregion
    }
}
