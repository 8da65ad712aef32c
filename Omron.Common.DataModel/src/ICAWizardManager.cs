/*
 * Returns the collection of a wizard's steps.
 */
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    public interface ICAWizardManager
    {
        ICollection<WizardStep> GetWizardSteps();
    }
}
