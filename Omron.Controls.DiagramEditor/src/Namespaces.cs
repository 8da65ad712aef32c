// Namespaces that files of this assembly import but that declare no types of their own.

namespace Omron.Controls.DiagramEditor.Actions
{
}

namespace Omron.Controls.DiagramEditor.KeyboardHandlers
{
}

namespace Omron.Controls.DiagramEditor.Serialization
{
}

namespace Omron.Controls.ToolBox
{
}
