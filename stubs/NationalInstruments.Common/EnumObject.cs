// Stand-in for NationalInstruments.EnumObject of the Measurement Studio common assembly: the base of the
// class-based enumerations (LineStyle, PointStyle), whose values are the public static fields of their class.
namespace NationalInstruments
{
	using System;
	using System.Linq;
	using System.Reflection;

	/// <summary>
	/// A named value of a class-based enumeration.
	/// </summary>
	public abstract class EnumObject
	{
		private readonly string name;

		/// <summary>
		/// Creates a value with its member name.
		/// </summary>
		/// <param name="name">The name the value has in its class.</param>
		protected EnumObject(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Gets the names of the values of a class-based enumeration, in declaration order.
		/// </summary>
		/// <param name="enumType">The enumeration class.</param>
		/// <returns>The names.</returns>
		public static string[] GetNames(Type enumType)
		{
			return Values(enumType).Select(value => value.ToString()).ToArray();
		}

		/// <summary>
		/// Gets the value of a class-based enumeration that has the given name.
		/// </summary>
		/// <param name="enumType">The enumeration class.</param>
		/// <param name="value">The name.</param>
		/// <param name="ignoreCase">Whether case is ignored.</param>
		/// <returns>The value.</returns>
		/// <exception cref="ArgumentException">No value has that name.</exception>
		public static EnumObject Parse(Type enumType, string value, bool ignoreCase)
		{
			StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			EnumObject found = Values(enumType).FirstOrDefault(item => string.Equals(item.name, value == null ? null : value.Trim(), comparison));
			if (found == null)
			{
				throw new ArgumentException("'" + value + "' is not a value of " + enumType.Name + ".", "value");
			}

			return found;
		}

		/// <summary>
		/// Returns the member name of the value.
		/// </summary>
		/// <returns>The name.</returns>
		public override string ToString()
		{
			return this.name;
		}

		private static EnumObject[] Values(Type enumType)
		{
			if (enumType == null)
			{
				throw new ArgumentNullException("enumType");
			}

			return enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
				.Where(field => enumType.IsAssignableFrom(field.FieldType))
				.OrderBy(field => field.MetadataToken)
				.Select(field => (EnumObject)field.GetValue(null))
				.ToArray();
		}
	}
}
