#region using

using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Threading;

#endregion

namespace Omron.Common.DataModel
{
	/// <summary>
	/// Base of view models: raises PropertyChanged, on the dispatcher's thread when one is set.
	/// </summary>
	public class PropertyChangedBase : INotifyPropertyChangedEx
	{
		public PropertyChangedBase()
		{
			this.IsNotifying = true;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsNotifying { get; set; }

		/// <summary>
		/// Thread the notifications are raised on; null raises them on the caller's thread.
		/// </summary>
		public Dispatcher Dispatcher { get; set; }

		public void NotifyOfPropertyChange(string propertyName)
		{
			if (!this.IsNotifying)
			{
				return;
			}

			if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action<string>(this.OnPropertyChanged), propertyName);
			}
			else
			{
				this.OnPropertyChanged(propertyName);
			}
		}

		public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
		{
			this.NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
		}

		private void OnPropertyChanged(string propertyName)
		{
			var handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
