using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Wizard page object.
    /// </summary>
    public interface IWizardPage : INotifyPropertyChangedEx
    {
        #region Properties

        /// <summary>
        /// If false, navigation onto this page is not allowed, and neighbour searches skip over it.
        /// </summary>
        bool CanNavigateIn { get; set; }
        /// <summary>
        /// If false, navigation away from this page is not allowed.
        /// </summary>
        bool CanNavigateOut { get; set; }
        
        /// <summary>
        /// The group that this page is a part of.
        /// </summary>
        IWizardGroup Group { get; }

        /// <summary>
        /// Key used for help documentation.
        /// </summary>
        string HelpId { get; }

        /// <summary>
        /// Unique identifier.
        /// </summary>
        string Id { get; }
        #region Setters and Getters - User Visible


        /// <summary>
        /// Indicates page is displayed in the UI (true) or hidden (false).
        /// </summary>
        bool StepDisplayed { get; set; }


        /// <summary>
        /// Indicates page is enabled in the UI (true) or disabled (false).
        /// </summary>
        bool StepEnabled { get; set; }

        /// <summary>
        /// Title of the Page (to be shown in the UI).
        /// </summary>
        string StepTitle { get; set; }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Called by the engine when the page is removed or when the engine is disposed. After
        /// that, the page should not be used.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Gives the page the current parameter collection.
        /// </summary>
        void OnParameterMonitorChanged(ICollection<ICAParameter> pars);

        #endregion
    }
}
