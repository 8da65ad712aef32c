/*
 * Attribute, one per property and inherited, that stores a property name and a ShowOn value
 * string, both fixed at construction and exposed read-only.
 */
using System;

namespace Omron.Controls.DiagramEditor
{
  [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
  class DynamicPropertyFilterAttribute : Attribute
  {
    private string propertyName;
    private string showOn;

    public string PropertyName
    {
      get { return propertyName; }
    }

    public string ShowOn
    {
      get { return showOn; }
    }

    public DynamicPropertyFilterAttribute(string propName, string value)
    {
      propertyName = propName;
      showOn = value;
    }
  }
}
