// Stand-in for DevExpress.XtraVerticalGrid.Rows (BaseRow, CategoryRow, EditorRow, their properties and collections).
namespace DevExpress.XtraVerticalGrid.Rows
{
	using System.Collections.Generic;

	/// <summary>Caption and value of a row.</summary>
	public class RowProperties
	{
		private readonly BaseRow owner;
		private string caption;
		private object value;

		internal RowProperties(BaseRow owner)
		{
			this.owner = owner;
		}

		public string Caption { get { return caption; } set { caption = value; owner.Changed(); } }

		public object Value { get { return value; } set { this.value = value; owner.Changed(); } }
	}

	/// <summary>The rows under a grid or under a row.</summary>
	public class VGridRows : List<BaseRow>
	{
		private readonly BaseRow ownerRow;

		internal VGridRows(BaseRow ownerRow)
		{
			this.ownerRow = ownerRow;
		}

		internal VGridControl Grid { get; set; }

		internal VGridControl OwnerGrid
		{
			get { return Grid ?? ownerRow?.Grid; }
		}

		public new void Add(BaseRow row)
		{
			row.ParentRows = this;
			base.Add(row);
			OwnerGrid?.RowsChanged();
		}

		public new bool Remove(BaseRow row)
		{
			bool removed = base.Remove(row);
			row.ParentRows = null;
			OwnerGrid?.RowsChanged();
			return removed;
		}

		public new void Clear()
		{
			base.Clear();
			OwnerGrid?.RowsChanged();
		}
	}

	/// <summary>A row of the vertical grid.</summary>
	public abstract class BaseRow
	{
		private bool visible = true;

		protected BaseRow()
		{
			Properties = new RowProperties(this);
			ChildRows = new VGridRows(this);
		}

		public RowProperties Properties { get; private set; }

		public VGridRows ChildRows { get; private set; }

		public object Tag { get; set; }

		public bool Visible { get { return visible; } set { visible = value; Grid?.RowsChanged(); } }

		internal VGridRows ParentRows { get; set; }

		internal VGridControl Grid
		{
			get { return ParentRows?.OwnerGrid; }
		}

		internal void Changed()
		{
			Grid?.Invalidate();
		}
	}

	/// <summary>A heading row that groups the rows under it.</summary>
	public class CategoryRow : BaseRow
	{
	}

	/// <summary>A row with an editable value.</summary>
	public class EditorRow : BaseRow
	{
	}
}
