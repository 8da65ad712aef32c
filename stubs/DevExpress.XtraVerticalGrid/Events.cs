// Stand-in for DevExpress.XtraVerticalGrid.Events: the arguments and delegates of the grid's events.
namespace DevExpress.XtraVerticalGrid.Events
{
	using System;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraVerticalGrid.Rows;

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(BaseRow row, object value)
		{
			Row = row;
			Value = value;
		}

		public BaseRow Row { get; private set; }

		public object Value { get; private set; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow)
		{
			Row = row;
			OldRow = oldRow;
		}

		public BaseRow Row { get; private set; }

		public BaseRow OldRow { get; private set; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	/// <summary>Lets the handler choose the editor of a cell.</summary>
	public class GetCustomRowCellEditEventArgs : EventArgs
	{
		/// <summary>
		/// Only the row and the chosen editor are carried. DevExpress's arguments also give the
		/// record and cell index.
		/// </summary>
		public GetCustomRowCellEditEventArgs(BaseRow row, RepositoryItem repositoryItem)
		{
			Row = row;
			RepositoryItem = repositoryItem;
		}

		public BaseRow Row { get; private set; }

		public RepositoryItem RepositoryItem { get; set; }
	}

	public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}
