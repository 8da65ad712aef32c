using Omron.Common.DataModel;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// A wizard group is a grouping of wizard pages.
    /// </summary>
    public interface IWizardGroup : INotifyPropertyChangedEx
    {
        #region Properties
        /// <summary>
        /// Help identifier, separate from the name resource.
        /// </summary>
        string HelpId { get; }

        /// <summary>
        /// Unique identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Title of the Group (to be shown in the UI).
        /// </summary>
        string Title { get; set; }

        #region Setters and Getters - User Visible


        /// <summary>
        /// Backing Property - Indicates group is displayed in the UI or hidden.
        /// </summary>
        bool StepGroupDisplayed { get; set; }



        /// <summary>
        /// Backing Property - Indicates group is enabled in the UI or disabled.
        /// </summary>
        bool StepGroupEnabled { get; set; }


        /// <summary>
        /// Backing Property - Indicates group is expanded in the UI or collapsed.
        /// </summary>
        bool StepGroupExpanded { get; set; }
        #endregion

        #endregion


    }
}
