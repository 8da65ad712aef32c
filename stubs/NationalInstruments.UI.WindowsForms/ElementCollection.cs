// Stand-in for the element collections of the Measurement Studio Windows Forms UI (plots, axes, cursors and custom
// divisions of graphs and slides): a list that tells its control when it changes.
namespace NationalInstruments.UI
{
	using System;
	using System.Collections.ObjectModel;

	/// <summary>
	/// A list of graph or scale elements.
	/// </summary>
	/// <typeparam name="T">The element type.</typeparam>
	public class ElementCollection<T> : Collection<T>
	{
		internal ElementCollection()
		{
		}

		internal Action Changed { get; set; }

		/// <summary>
		/// Adds elements at the end.
		/// </summary>
		/// <param name="items">The elements.</param>
		public void AddRange(T[] items)
		{
			foreach (T item in items)
			{
				base.InsertItem(this.Count, item);
			}

			this.Changed?.Invoke();
		}

		/// <inheritdoc/>
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			this.Changed?.Invoke();
		}

		/// <inheritdoc/>
		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			this.Changed?.Invoke();
		}

		/// <inheritdoc/>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.Changed?.Invoke();
		}

		/// <inheritdoc/>
		protected override void ClearItems()
		{
			base.ClearItems();
			this.Changed?.Invoke();
		}
	}
}
