// Namespaces that files of this assembly import but that declare no types of their own.

namespace Omron.Drives.FunctionBlocks.EzSQDomain
{
}

namespace Omron.Drives.FunctionBlocks.MacroParser
{
}

namespace Omron.Drives.FunctionBlocks.TextEditor.Views
{
}

namespace Omron.Drives.Devices
{
}

namespace Omron.Drives.Catalog.BusinessObjects
{
}

namespace Omron.Drives.Views.ControlsResources
{
}

namespace Omron.Common.DataModel.Extensions
{
}
