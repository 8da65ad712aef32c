/*
 * Declares internal delegate types whose signatures match collection-changed and property-changed
 * event handlers.
 */
using System.ComponentModel;
using System.Collections.Specialized;

namespace Omron.Controls.DataTrace
{
    internal delegate void CollectionChangedDelegate(object sender, NotifyCollectionChangedEventArgs e);
    internal delegate void PropertyChangedDelegate(object sender, PropertyChangedEventArgs e);
}
