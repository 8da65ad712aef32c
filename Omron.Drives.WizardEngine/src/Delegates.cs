using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.WizardEngine
{
    /// <summary>
    /// Method signature for adding wizard pages.
    /// </summary>
    /// <param name="pages">List of pages that need to be added in the GUI.</param>
    public delegate void AddPages(IEnumerable<IWizardPage> pages);

    /// <summary>
    /// Method signature for navigating to a page.
    /// </summary>
    /// <param name="page">Page to navigate to.</param>
    public delegate void Navigate(IWizardPage page);

    /// <summary>
    /// Method signature for removing wizard pages.
    /// </summary>
    /// <param name="pages">List of pages that need to be removed in the GUI.</param>
    public delegate void RemovePages(IEnumerable<IWizardPage> pages);

    /// <summary>
    /// Method signature for setting a button state without affecting its forced state.
    /// </summary>
    /// <param name="buttonType">Type of navigation button to set.</param>
    /// <param name="state">State to set the navigation button to.</param>
    public delegate void SetNavigationButtonStateWithoutForce(NavigationButtonType buttonType, NavigationButtonStateType state);
    
    /// <summary>
    /// Method signature for updating the navigation buttons in the GUI.
    /// </summary>
    public delegate void UpdateNavigationGui();

    /// <summary>
    /// Method signature for updating the engine for binary state change.
    /// </summary>
    /// <param name="state">The state.</param>
    public delegate void SetBinaryState(bool state);
}
