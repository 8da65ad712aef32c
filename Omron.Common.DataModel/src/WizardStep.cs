namespace Omron.Common.DataModel
{
	/// <summary>
	/// One step of a wizard, as a wizard manager lists them.
	/// </summary>
	public class WizardStep
	{
	}
}
