/*
 * Callbacks through which an object supplies and accepts property values via
 * PropertySpecificationEventArgs.
 */
namespace Omron.Controls.DiagramEditor
{
  public interface IDynamicPropertyOwner
  {
    void OnGetPropertyValue(PropertySpecificationEventArgs e);
    void OnSetPropertyValue(PropertySpecificationEventArgs e);
  }
}
