using System.Collections.Generic;
using System.Linq;

using Omron.Common.DataModel;

using Omron.Controls.BaseWizard;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// This class controls the complete parameter setup wizard
    /// </summary>
    public abstract class ParameterSetupManager : IParameterSetupManager, IBaseWizardManager
    {
        //
        // IBaseWizardManager
        //
        /// <summary>
        /// Gets the wizard steps.
        /// </summary>
        public abstract ICollection<BaseWizardStep> WizardSteps { get; }

        //
        // ParameterSetupManager Methods
        //
        /// <summary>
        /// Force Upload, upload all parameters from web-server regarding configured language.
        /// (used to update motion tuning parameter definitions)
        /// </summary>
        public abstract void ForceParametersUpload();

        /// <summary>
        /// Forces the parameters download.
        /// (used to download modified BasicSettingsPage default parameters)
        /// </summary>
        public abstract void ForceParametersDownload();

        /// <summary>
        /// Starts the monitoring.
        /// </summary>
        public abstract void StartMonitoring();

        /// <summary>
        /// Stops the monitoring.
        /// </summary>
        public abstract void StopMonitoring();

        /// <summary>
        /// ParameterSetup Parameter Filters
        /// </summary>
        public enum ParameterSetupParameterFilter
        {
            /// <summary>
            /// Parameter setup parameters.
            /// </summary>
            ParameterSetupAll
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterSetupManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        protected ParameterSetupManager(ICADevice device)
        {
            // The device is stored without a null check here; the G5 subclass checks it only after
            // this base constructor has run.
            this.Device = device;
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public ICADevice Device { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance is online.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is online; otherwise, <c>false</c>.
        /// </value>
        public bool IsOnline
        {
            // Dereferences Device directly, so a manager built with a null device throws when
            // IsOnline is read.
            get
            {
                return this.Device.IsOnline;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize() { }
    }
}
