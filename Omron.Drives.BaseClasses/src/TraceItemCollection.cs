/*
 * Keeps a capacity-bounded, oldest-first queue of trace points and raises collection-changed
 * events so listeners can mirror it. Add and AddRange fill the queue until Capacity. After that,
 * the input method decides whether the oldest point is dropped or the new point is ignored.
 * AddRange can also merge the incoming points with the stored ones into one sorted list without
 * duplicates. Every change goes through the private NotifyCollectionChanged pair, which builds the
 * event arguments.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.BaseClasses
{
   public class TraceItemCollection : INotifyCollectionChanged, IEnumerable<ICATracePoint>
   {
      /// <summary>
      /// The front of the queue is the oldest point, so enqueueing and dequeueing give first-in,
      /// first-out eviction.
      /// </summary>
      private readonly Queue<ICATracePoint> list = new Queue<ICATracePoint>();

      public TraceItemCollection(int capacity)
      {
         this.Capacity = capacity;
         // With ListMethod as the default, a full collection keeps its points and ignores later
         // single Adds until InputMethod becomes QueueMethod.
         this.InputMethod = ListInputMethod.ListMethod;
      }


      public event NotifyCollectionChangedEventHandler CollectionChanged;

      public int Capacity
      {
         get; 
         private set;
      }
      public int Count
      {
         get { return list.Count; }
      }

      public ICATracePoint FirstPoint
      {
         // Peek throws when the queue is empty, so callers must check Count first.
         get { return list.Peek(); }
      }

      public ICATracePoint LastPoint
      {
         // ElementAt walks the queue to its end. With Count zero the index is -1, which throws.
         get { return list.ElementAt(list.Count - 1); }
      }

      internal ListInputMethod InputMethod { get; set; }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      public ICATracePoint GetElementAt(int index)
      {
         // An index at or past the end returns null. A negative index still reaches ElementAt and
         // throws.
         if (index < list.Count)
         {
            return this.list.ElementAt(index);
         }

         return null;
      }
      /// <summary>
      /// Example with Capacity 3 holding a,b,c, then Add(d): under ListMethod nothing changes and
      /// no event is raised; under QueueMethod the contents become b,c,d and an Add event carries
      /// d.
      /// </summary>
      public void Add(ICATracePoint item)
      {
         bool notify = false;
         if (list.Count < Capacity)
         {
            list.Enqueue(item);
            notify = true;
         }
         else
         {
            if (this.InputMethod == ListInputMethod.QueueMethod)
            {
               list.Dequeue();
               list.Enqueue(item);
               notify = true;
            }
         }

         if (notify)
         {
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Add, 
               new List<ICATracePoint>() { item });
         }
      }

      public void AddRange(IEnumerable<ICATracePoint> collection, ListInputMethod method, bool order)
      {
         var used_method = method;

         // None means "use the collection's own InputMethod", so a caller can defer to it.
         if (method == ListInputMethod.None)
         {
            used_method = this.InputMethod;
         }

         List<ICATracePoint> new_collection;
         if (order)
         {
            // The merge reads the current contents before the Clear below, so stored points
            // survive into the rebuilt queue. If the merged count exceeds Capacity, ListMethod
            // keeps the lowest-ordered points and QueueMethod keeps the highest.
            new_collection = this.GetOrderedPoints(collection);
            this.list.Clear();
         }
         else
         {
            new_collection = new List<ICATracePoint>(collection);
         }

         bool dropped = false;
         foreach (ICATracePoint item in new_collection)
         {
            if (this.list.Count < Capacity)
            {
               list.Enqueue(item);
            }
            else
            {
               // A full queue drops its oldest point, as a plot of the same capacity drops its
               // own, so the Add below stays true; any other method discards the new point.
               if (used_method == ListInputMethod.QueueMethod)
               {
                  list.Enqueue(item);
                  list.Dequeue();
               }
               else
               {
                  dropped = true;
               }
            }
         }

         // The queue was rebuilt or new points were discarded, so listeners get Reset to drop their copy and then one Add
         // carrying the whole current contents.
         if (order || dropped)
         {
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Reset, null);
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Add,
               this.list.ToArray());
         }
         else
         {
            // Only this path reports just the incoming points, because the existing contents were
            // untouched and none were discarded.
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Add, 
               new_collection);
         }

      }

      public void AddRange(IEnumerable<ICATracePoint> collection, ListInputMethod method)
      {
         // This overload always merges and sorts.
         this.AddRange(collection, method, true);
      }

      public void Clear()
      {
         if (list.Count > 0)
         {
            list.Clear();
            // Clear reports Remove with an empty item list, because null is replaced before the
            // arguments are built. An empty collection raises nothing.
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Remove, null);
         }
      }

      public IEnumerator<ICATracePoint> GetEnumerator()
      {
         return this.list.GetEnumerator();
      }

      public IEnumerable<ICATracePoint> GetRange(int index, int numberOfItems)
      {
         return this.list.Skip(index).Take(numberOfItems);
      }

      public void RemoveRangeFromStart(int numberOfItems)
      {
         // Zero or a negative count changes nothing and raises no event.
         if (numberOfItems > 0)
         {
            // A count larger than Count empties the queue instead of letting Dequeue throw.
            // Example: with 5 points, removing 2 leaves the newest 3, and those 3 are sent in the
            // Add that follows the Reset.
            if (numberOfItems > this.list.Count)
            {
               this.list.Clear();
            }
            else
            {
               for (int cnt = 0; cnt < numberOfItems; cnt++)
               {
                  this.list.Dequeue();
               }
            }

            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Reset, null);
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Add, list.ToArray());
         }
      }

      private List<ICATracePoint> GetOrderedPoints(IEnumerable<ICATracePoint> collection)
      {
         List<ICATracePoint> points = new List<ICATracePoint>();
         points.AddRange(this.list);
         points.AddRange(collection);
         // Sort uses the points' own default ordering, so equal points end up adjacent. For
         // example, stored 1,3 merged with 2,3 gives 1,2,3,3, which becomes 1,2,3 when the
         // comparer calls the two 3s equal.
         points.Sort();

         // The points are sorted, so a duplicate lies next to the last point kept. Comparing with
         // that one alone keeps the merge linear; TracePointComparer hashes every point alike, so
         // Distinct would compare each point with all kept ones.
         var comparer = new TracePointComparer();
         List<ICATracePoint> unique_points = new List<ICATracePoint>(points.Count);
         foreach (ICATracePoint point in points)
         {
            if (unique_points.Count == 0 || !comparer.Equals(unique_points[unique_points.Count - 1], point))
            {
               unique_points.Add(point);
            }
         }

         return unique_points;
      }

      private void NotifyCollectionChanged(NotifyCollectionChangedEventArgs args)
      {
         if (this.CollectionChanged != null)
         {
            this.CollectionChanged(this, args);
         }
      }

      private void NotifyCollectionChanged(NotifyCollectionChangedAction action, IList<ICATracePoint> modifiedItems)
      {
         NotifyCollectionChangedEventArgs args;

         if (action == NotifyCollectionChangedAction.Reset)
         {
            // Reset arguments are built without an item list, since the framework's Reset form
            // carries no items.
            args = new NotifyCollectionChangedEventArgs(action);
         }
         else
         {
            if (modifiedItems == null)
            {
               modifiedItems = new List<ICATracePoint>();
            }

            args = new NotifyCollectionChangedEventArgs(action, (IList)modifiedItems);
         }

         this.NotifyCollectionChanged(args);
      }
   }
}
