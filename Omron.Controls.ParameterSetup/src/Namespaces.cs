// Namespaces the parameter setup files import but read nothing from.

namespace Omron.Common.WizardBase
{
}

namespace Omron.Controls.PE4NET.ViewModels
{
}
