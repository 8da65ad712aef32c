using System;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Marks a property with the locked attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class LockedAttribute : Attribute
    {
        /// <summary>
        /// Ctor for lock attribute
        /// </summary>
        /// <params> none
        /// </params>
        /// <return>none
        /// </return>
        public LockedAttribute()
        {
            // nothing to do
        }
    }
}
