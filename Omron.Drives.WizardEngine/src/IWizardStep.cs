using System.Collections.Generic;
using System.Windows.Controls;
using Omron.Common.DataModel;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Provides a mechanism to relate core engine pages and their respective GUI/UI pages.
    /// </summary>
    public interface IWizardStep:INotifyPropertyChangedEx
    {
        /// <summary>
        /// The wizard engine.
        /// </summary>
        IWizardEngine Engine { get; set; }

        /// <summary>
        /// The page object
        /// </summary>
        IWizardPage Page { get; set; }

        /// <summary>
        /// Sets the GUI scrollViewer associated with the given WizardStep
        /// </summary>
        void SetScrollViewer(ScrollViewer scrollViewer);

        /// <summary>
        /// If called, the method should type check the GUI and re-direct to the appropriate page
        /// </summary>
        /// <returns>Target navigation index</returns>
        int ConditionalNextStep();

        /// <summary>
        /// Releases the page resources
        /// </summary>
        void Dispose();

        /// <summary>
        /// Gives the step the current parameter collection.
        /// </summary>
        void OnParameterMonitorChanged(ICollection<ICAParameter> pars);

    }
}
