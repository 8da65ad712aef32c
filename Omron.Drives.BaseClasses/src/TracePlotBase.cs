using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

using Omron.Common.DataModel;
using Omron.Common.Resources;

using log4net;

namespace Omron.Drives.BaseClasses
{
	/// <summary>
	/// Defines the basic model for TracePlot items originating from
	/// a parameter.
	/// </summary>
	public abstract class TracePlotBase : IEnumerable<ICATracePoint>
	{
		private const int PlotCapacityConstant = 5000;

		/// <summary>
		/// Internal variable for when this plot is being monitored for
		/// its parameter.
		/// </summary>
		private bool ismonitorEnabled = false;
		/// <summary>
		/// Internal variable for the string description of this plot's parameter's function.
		/// </summary>
		protected string functionStringDescription;

		/// <summary>
		/// Internal maximum timestamp point.
		/// </summary>
		private ICATracePoint maximumTimestampPoint = new TraceItem(0, 0);
		/// <summary>
		/// Internal maximum value point.
		/// </summary>
		private ICATracePoint maximumValuePoint = new TraceItem(0, 0);
		/// <summary>
		/// Internal minimum timestamp point.
		/// </summary>
		private ICATracePoint minimumTimestampPoint = new TraceItem(0, 0);
		/// <summary>
		/// Internal minimum value point.
		/// </summary>
		private ICATracePoint minimumValuePoint = new TraceItem(0, 0);

		/// <summary>
		/// Initializes a new instance of the <see cref="TracePlotBase"/> class.
		/// A parameter must be supplied so that the plot can react to changes in the parameter.
		/// </summary>
		/// <param name="monitorParameter">The monitor parameter.</param>
		protected TracePlotBase(ICAParameter monitorParameter) : this()
		{
			// The private constructor has already run, so Style exists and is subscribed even when
			// this throws.
			if (monitorParameter == null)
			{
				throw new ArgumentException("Monitor parameter cannot be null", "monitorParameter");
			}

			this.MonitoredParameter = monitorParameter;
			// The same constant is exposed through PlotCapacity, so the two always agree.
			this.TracePoints = new TraceItemCollection(PlotCapacityConstant);
			// Collection changes are re-raised with this plot as sender, so views can bind to the
			// plot instead of the inner collection.
			this.TracePoints.CollectionChanged += OnTracePointsCollectionChanged;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TracePlotBase"/> class.
		/// This is the main private constructor of this class.
		/// </summary>
		private TracePlotBase()
		{
			this.Style = new TraceStyle();
			this.Style.PropertyChanged += OnStylePropertyChanged;
		}

        /// <summary>
        /// Occurs when [collection changed].
        /// </summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged;
        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a value indicating whether this instance has points.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has points; otherwise, <c>false</c>.
        /// </value>
		public virtual bool HasPoints
		{
			get
			{
				return this.TracePoints.Count > 0;
			}
		}
        /// <summary>
        /// Gets or sets a value indicating whether the source of this signal is a
        /// digital input parameter.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is digital]; otherwise, <c>false</c>.
        /// </value>
		public virtual bool IsDigital
		{
			get;
			set;
		}
                /// <summary>
        /// Gets or sets a value indicating whether the source of this signal is a
        /// history parameter.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is history]; otherwise, <c>false</c>.
        /// </value>
		public virtual bool IsHistory
		{
			get;
			set;
		}
        /// <summary>
        /// Gets a value indicating whether the monitored parameter has the monitorings role.
        /// </summary>
        /// <value>
        /// <c>true</c> if the monitored parameter has the monitorings role; otherwise, <c>false</c>.
        /// </value>
		public bool IsMonitor
		{
			get
			{
				// The role name is compared as this literal string.
				return this.MonitoredParameter.Roles.Contains("MONITORINGS");
			}
		}
        /// <summary>
        /// Gets or sets a value indicating whether this signal is actively monitoring
        /// its watched parameter.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is monitor enabled; otherwise, <c>false</c>.
        /// </value>
		public virtual bool IsMonitorEnabled
		{
			get
			{
				return ismonitorEnabled;
			}
			set
			{
				// The event is raised only on an actual change. The extreme-point setters below
				// raise theirs on every assignment, even when the same point is assigned again.
				if (this.ismonitorEnabled != value)
				{
					this.ismonitorEnabled = value;
					NotifyPropertyChangedEvent("IsMonitorEnabled");
				}
			}
		}
        /// <summary>
        /// Gets the maximum timestamp point.
        /// </summary>
        /// <value>
        /// The maximum timestamp point.
        /// </value>
		public ICATracePoint MaximumTimestampPoint
		{
			get
			{
				return this.maximumTimestampPoint;
			}
			internal set
			{
				this.maximumTimestampPoint = value;
				NotifyPropertyChangedEvent("MaximumTimestampPoint");
			}
		}
        /// <summary>
        /// Gets the maximum value point.
        /// </summary>
        /// <value>
        /// The maximum value point.
        /// </value>
		public ICATracePoint MaximumValuePoint
		{
			get
			{
				return this.maximumValuePoint;
			}
			private set
			{
				this.maximumValuePoint = value;
				NotifyPropertyChangedEvent("MaximumValuePoint");
			}
		}
        /// <summary>
        /// Gets the minimum timestamp point.
        /// </summary>
        /// <value>
        /// The minimum timestamp point.
        /// </value>
		public ICATracePoint MinimumTimestampPoint
		{
			get
			{
				return this.minimumTimestampPoint;
			}
			internal set
			{
				this.minimumTimestampPoint = value;
				NotifyPropertyChangedEvent("MinimumTimestampPoint");
			}
		}
        /// <summary>
        /// Gets the minimum value point.
        /// </summary>
        /// <value>
        /// The minimum value point.
        /// </value>
		public ICATracePoint MinimumValuePoint
		{
			get
			{
				return this.minimumValuePoint;
			}
			private set
			{
				this.minimumValuePoint = value;
				NotifyPropertyChangedEvent("MinimumValuePoint");
			}
		}
        /// <summary>
        /// Gets the monitored parameter.
        /// </summary>
        /// <value>
        /// The monitored parameter.
        /// </value>
		public ICAParameter MonitoredParameter
		{
			get;
			private set;
		}
        /// <summary>
        /// Gets the number of trace items.
        /// </summary>
        /// <value>
        /// The number of trace items.
        /// </value>
		public virtual int NumberOfTraceItems
		{
			get
			{
				return this.TracePoints.Count;
			}
		}
		/// <summary>
		/// Gets the plot capacity.
		/// </summary>
		/// <value>The plot capacity.</value>
		public int PlotCapacity
		{
			get
			{
				return PlotCapacityConstant;
			}
		}
        /// <summary>
        /// Gets the signal description.
        /// </summary>
        /// <value>
        /// The signal description.
        /// </value>
		public virtual string  SignalDescription
		{
			get
			{
				if (this.MonitoredParameter.Options.Count > 0)
				{
					var description = String.Empty;

					foreach (var paramOption in this.MonitoredParameter.Options)
					{
						// The option value is cast to double and matched with a tolerance rather
						// than exact equality. The first matching option wins. With options
						// present but none matching, the result is an empty string, not the short
						// description.
						if (GeneralConstants.AreAlmostEqual((double)paramOption.Value, this.SignalValue))
						{
							description = paramOption.Caption;
							break;
						}
					}
					return description;
				}
				else
				{
					// Without options this is the same text as SignalName.
					return this.MonitoredParameter.ShortDescription;
				}
			}
		}
        /// <summary>
        /// Gets the function description.
        /// </summary>
        /// <value>
        /// The function description.
        /// </value>
		public virtual string FunctionDescription
		{
			get
			{
				return functionStringDescription;
			}
			set
			{
				if (functionStringDescription != value)
				{
					functionStringDescription = value;
					NotifyPropertyChangedEvent("SignalDescription");
					NotifyPropertyChangedEvent("SignalValue");
				}
			}
		}
        /// <summary>
        /// Gets the name of the signal.
        /// </summary>
        /// <value>
        /// The name of the signal.
        /// </value>
		public virtual string SignalName
		{
			get
			{
				return this.MonitoredParameter.ShortDescription;
			}
		}
        /// <summary>
        /// Gets the parameter units.
        /// </summary>
        /// <value>
        /// The parameter units.
        /// </value>
		public String SignalUnits
		{
			get
			{
				return this.MonitoredParameter.Unit;
			}
		}
        /// <summary>
        /// Gets or sets the signal value of the monitored parameter.
        /// </summary>
        /// <value>
        /// The signal value.
        /// </value>
		public double SignalValue
		{
			get
			{
				return this.MonitoredParameter.CurrentValue;
			}
			set
			{
				// Writes to a non-editable parameter are ignored silently, with no notification.
				if (this.MonitoredParameter.IsEditable)
				{
					try
					{
						// If this write throws CAException, the notifications below are skipped
						// and the caller sees no error.
						this.MonitoredParameter.CurrentValue = value;

						NotifyPropertyChangedEvent("SignalValue");
						NotifyPropertyChangedEvent("SignalUnits");
						NotifyPropertyChangedEvent("SignalDescription");
					}
					catch (CAException)
					{
						//This is an expected result on write operations
					}
				}
			}
		}
        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <value>
        /// The style.
        /// </value>
		public ICATraceStyle Style
		{
			get;
			internal set;
		}
        /// <summary>
        /// Gets trace items which are considered the recording data.
        /// </summary>
        /// <value>
        /// The trace points.
        /// </value>
		protected TraceItemCollection TracePoints
		{
			get;
			private set;
		}

        /// <summary>
        /// Adds the point.
        /// </summary>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="value">The value.</param>
		public virtual void AddPoint(double timestamp, double value)
		{
			var point = new TraceItem(timestamp, value);

			// Extremes must be updated before the point is added, because the seeding check above
			// requires TracePoints to still be empty.
			CalculateMinimumMaximumValues(new List<ICATracePoint>() { point });
			this.TracePoints.Add(point);
		}
        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="list">The list.</param>
		public void AddRange(ICollection<ICATracePoint> list)
		{
			// Same order as AddPoint: extremes first, while TracePoints is still empty for a first
			// batch.
			CalculateMinimumMaximumValues(list);
			this.TracePoints.AddRange(list, ListInputMethod.None);
		}
        /// <summary>
        /// Clears the points.
        /// </summary>
		public virtual void ClearPoints()
		{
			// The reset comes first so listeners reacting to the clear already see zeroed
			// extremes. It also lets the next added point seed the extremes again.
			ResetMinMax();
			this.TracePoints.Clear();
		}
        /// <summary>
        /// Disposes this instance.
        /// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
		public virtual IEnumerator<ICATracePoint> GetEnumerator()
		{
			return this.TracePoints.GetEnumerator();
		}
        /// <summary>
        /// Gets the points.
        /// </summary>
        /// <returns></returns>
		public ICollection<ICATracePoint> GetPoints()
		{
			// Each point is copied into a new TraceItem. Adding to or removing from the returned
			// collection does not touch the recorded points.
			var collection = new Collection<ICATracePoint>();

			foreach (var item in this.TracePoints)
			{
				collection.Add(new TraceItem(item.Timestamp, item.Value));
			}

			return collection;
		}
        /// <summary>
        /// Requests the points on this parameter from the control.
        /// </summary>
        /// <param name="minimumTimestamp">The minimum timestamp.</param>
        /// <param name="maximumTimestamp">The maximum timestamp.</param>
		public virtual void RequestPoints(double minimumTimestamp, double maximumTimestamp)
		{ }
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
		protected virtual void Dispose(bool disposing)
		{
			// Only the points are cleared here. The extreme points keep their last values.
			if (disposing)
			{
				if (this.TracePoints != null)
				{
					this.TracePoints.Clear();
				}
			}
		}
        /// <summary>
        /// A min and max points for tracking.
        /// </summary>
        /// <param name="list">The list.</param>
		protected void CalculateMinimumMaximumValues(ICollection<ICATracePoint> list)
		{
			// The locals start from the current extremes, so a batch can only widen the tracked
			// range, never narrow it. Ties keep the earlier point because the comparisons are
			// strict.
			var minimumValuePoint = this.MinimumValuePoint;
			var maximumValuePoint = this.MaximumValuePoint;
			var minimumTimestampPoint = this.MinimumTimestampPoint;
			var maximumTimestampPoint = this.MaximumTimestampPoint;

			if (list != null)
			{
				//If everything is default then we have to reset it to the first element in the list
				if (GeneralConstants.AreAlmostEqual(this.MinimumValuePoint.Value, 0) && GeneralConstants.AreAlmostEqual(this.MaximumValuePoint.Value, 0)
					&& GeneralConstants.AreAlmostEqual(this.MinimumTimestampPoint.Timestamp, 0) && GeneralConstants.AreAlmostEqual(this.MaximumTimestampPoint.Timestamp, 0)
					&& this.TracePoints.Count == 0 && list.Count > 0)
				{
					minimumValuePoint = this.MinimumValuePoint = list.First();
					maximumValuePoint = this.MaximumValuePoint = list.First();
					minimumTimestampPoint = this.MinimumTimestampPoint = list.First();
					maximumTimestampPoint = this.MaximumTimestampPoint = list.First();
				}

				foreach (var item in list)
				{
					if (item.Value < minimumValuePoint.Value)
					{
						minimumValuePoint = item;
					}

					if (item.Value > maximumValuePoint.Value)
					{
						maximumValuePoint = item;
					}

					if (item.Timestamp < minimumTimestampPoint.Timestamp)
					{
						minimumTimestampPoint = item;
					}

					if (item.Timestamp > maximumTimestampPoint.Timestamp)
					{
						maximumTimestampPoint = item;
					}
				}
			}

			// Each extreme is assigned, and its change event raised, only when the batch moved it
			// outward. For example, a current minimum value of 2 and a batch holding 5 and 1 gives
			// the point with value 1.
			if (minimumValuePoint.Value < this.MinimumValuePoint.Value)
			{
				this.MinimumValuePoint = minimumValuePoint;
			}

			if (maximumValuePoint.Value > this.MaximumValuePoint.Value)
			{
				this.MaximumValuePoint = maximumValuePoint;
			}

			if (minimumTimestampPoint.Timestamp < this.MinimumTimestampPoint.Timestamp)
			{
				this.MinimumTimestampPoint = minimumTimestampPoint;
			}

			if (maximumTimestampPoint.Timestamp > this.MaximumTimestampPoint.Timestamp)
			{
				this.MaximumTimestampPoint = maximumTimestampPoint;
			}
		}
        /// <summary>
        /// Resets the min max.
        /// </summary>
		private void ResetMinMax()
		{
			// These are the same (0, 0) defaults the fields start with, which
			// CalculateMinimumMaximumValues treats as "unset".
			this.MinimumTimestampPoint = new TraceItem(0, 0);
			this.MinimumValuePoint = new TraceItem(0, 0);
			this.MaximumTimestampPoint = new TraceItem(0, 0);
			this.MaximumValuePoint = new TraceItem(0, 0);
		}
        /// <summary>
        /// Called when [trace points collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void OnTracePointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NotifyCollectionChanged(e);
		}
        /// <summary>
        /// Called when [style property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnStylePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Null or empty property names are dropped here. By the INotifyPropertyChanged
			// convention an empty name means "all properties changed", so that signal from Style
			// never reaches listeners of this plot.
			if (e != null && !String.IsNullOrEmpty(e.PropertyName))
			{
				// Style property names are forwarded unchanged, so they share one name space with
				// this plot's own properties.
				NotifyPropertyChangedEvent(e.PropertyName);
			}
		}
        /// <summary>
        /// Notifies the property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
		protected void NotifyPropertyChangedEvent(String propertyName)
		{
			// The null check skips raising when nothing is subscribed.
			if (PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        /// <summary>
        /// Notifies the collection changed.
        /// </summary>
        /// <param name="args">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void NotifyCollectionChanged(NotifyCollectionChangedEventArgs args)
		{
			if (CollectionChanged != null)
			{
				this.CollectionChanged(this, args);
			}
		}
	}

}
