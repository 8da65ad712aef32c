// Stand-in for Xceed.Wpf.Toolkit.DoubleUpDown of the Xceed WPF toolkit: a numeric field for a nullable double,
// kept within Minimum and Maximum.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
	/// <summary>
	/// Up/down control for a double value.
	/// </summary>
	public class DoubleUpDown : Control
	{
		/// <summary>
		/// The Value dependency property (binds two-way by default).
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value",
			typeof(double?),
			typeof(DoubleUpDown),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceValue));

		/// <summary>
		/// Gets or sets the value (null when empty).
		/// </summary>
		public double? Value
		{
			get { return (double?)this.GetValue(ValueProperty); }
			set { this.SetValue(ValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets the value used when the field is emptied.
		/// </summary>
		public double? DefaultValue { get; set; }

		/// <summary>
		/// Gets or sets the step of the up/down buttons.
		/// </summary>
		public double? Increment { get; set; }

		/// <summary>
		/// Gets or sets the lowest value.
		/// </summary>
		public double? Minimum { get; set; }

		/// <summary>
		/// Gets or sets the highest value.
		/// </summary>
		public double? Maximum { get; set; }

		/// <summary>
		/// Gets or sets the alignment of the text.
		/// </summary>
		public TextAlignment TextAlignment { get; set; }

		/// <summary>
		/// Gets or sets the culture used to show and parse the value.
		/// </summary>
		public CultureInfo CultureInfo { get; set; }

		/// <summary>
		/// Gets or sets the format of the value (e.g. "F2").
		/// </summary>
		public string FormatString { get; set; }

		/// <summary>
		/// Keeps the value within Minimum and Maximum.
		/// </summary>
		/// <param name="d">The control.</param>
		/// <param name="baseValue">The value set.</param>
		/// <returns>The value kept.</returns>
		private static object CoerceValue(DependencyObject d, object baseValue)
		{
			DoubleUpDown upDown = (DoubleUpDown)d;
			double? value = (double?)baseValue;
			if (value.HasValue && upDown.Minimum.HasValue && value < upDown.Minimum)
			{
				return upDown.Minimum;
			}

			if (value.HasValue && upDown.Maximum.HasValue && value > upDown.Maximum)
			{
				return upDown.Maximum;
			}

			return value;
		}
	}
}
