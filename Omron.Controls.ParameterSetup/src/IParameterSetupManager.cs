using Omron.Controls.BaseWizard;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Component interface for IParameterSetupManager.
    /// </summary>
    public interface IParameterSetupManager : IBaseWizardManager
    {
        /// <summary>
        /// Gets a value indicating whether online.
        /// </summary>
        /// <value>
        /// true if online, false if not.
        /// </value>
        bool IsOnline { get; }

        /// <summary>
        /// Initializes this object.
        /// </summary>
        void Initialize();
    }
}
