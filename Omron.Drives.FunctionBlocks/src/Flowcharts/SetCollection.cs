using System.Collections;
using System.Collections.Generic;

namespace Omron.Drives.FunctionBlocks.Flowcharts
{
	/// <summary>
	/// A set that keeps its items in the order they were first added.
	/// </summary>
	public class SetCollection<T> : IEnumerable<T>
	{
		private List<T> items = new List<T>();

		public int Count
		{
			get { return items.Count; }
		}

		public void Add(T item)
		{
			if (!items.Contains(item))
			{
				items.Add(item);
			}
		}

		public void Add(IEnumerable<T> range)
		{
			foreach (T item in range)
			{
				Add(item);
			}
		}

		public bool Contains(T item)
		{
			return items.Contains(item);
		}

		/// <summary>
		/// The items of this set that the other one also holds, in this set's order.
		/// </summary>
		public SetCollection<T> Intersect(SetCollection<T> other)
		{
			SetCollection<T> result = new SetCollection<T>();
			foreach (T item in items)
			{
				if (other.Contains(item))
				{
					result.Add(item);
				}
			}
			return result;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
