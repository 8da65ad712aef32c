using System;

namespace Omron.Controls.DiagramEditor
{
  /// <summary>
  /// Custom attribute which will be used as a marker for properties 
  /// in derived controls.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
  public sealed class PinnedAttribute : Attribute
  {
    /// <summary>
    /// Constructor to initialize the instance.
    /// </summary>
    public PinnedAttribute() { }
  }
}
