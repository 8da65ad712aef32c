#region using

using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Omron.Common.DataModel
{
	/// <summary>
	/// A collection that announces its changes, so bound views follow it.
	/// </summary>
	public class BindableCollection<T> : ObservableCollection<T>
	{
		public BindableCollection()
		{
		}

		public BindableCollection(IEnumerable<T> collection)
			: base(collection)
		{
		}
	}
}
