/*
 * Delegate type for handlers taking PropertySpecificationEventArgs, the argument type used by
 * IDynamicPropertyOwner's callbacks.
 */
namespace Omron.Controls.DiagramEditor
{
  public delegate void PropertySpecificationEventHandler(object sender, PropertySpecificationEventArgs e);
}
