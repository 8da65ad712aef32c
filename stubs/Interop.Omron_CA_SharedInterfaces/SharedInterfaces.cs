// Stand-in for the COM interop assembly Interop.Omron_CA_SharedInterfaces: the interfaces of the COM parameter
// store, with the methods the parameter editor's COM adapter calls. No COM server implements them here.
namespace Interop.Omron_CA_SharedInterfaces
{
	using System;

	/// <summary>
	/// A parameter collection of the COM parameter store.
	/// </summary>
	public interface ICA_ParameterCollection
	{
		/// <summary>Gets the number of parameters.</summary>
		/// <returns>The count.</returns>
		uint GetCount();

		/// <summary>Gets a parameter by its index text.</summary>
		/// <param name="index">The parameter index.</param>
		/// <returns>The parameter, or null.</returns>
		ICA_Parameter GetParameterByIndex(string index);

		/// <summary>Gets a new enumerator over the parameters.</summary>
		/// <returns>The enumerator.</returns>
		ICA_ParameterEnumerator GetParameterEnumerator();

		/// <summary>Gets the categories.</summary>
		/// <returns>An object[] of <see cref="ICA_Category"/>.</returns>
		object GetCategories();

		/// <summary>Gets the subcategories.</summary>
		/// <returns>An object[] of <see cref="ICA_Category"/>.</returns>
		object GetSubCategories();
	}

	/// <summary>
	/// A category or subcategory.
	/// </summary>
	public interface ICA_Category
	{
		/// <summary>Gets the ID.</summary>
		/// <returns>The ID.</returns>
		uint GetID();

		/// <summary>Gets the code.</summary>
		/// <returns>The code.</returns>
		string GetCode();

		/// <summary>Gets the display name.</summary>
		/// <returns>The name.</returns>
		string GetDisplayName();
	}

	/// <summary>
	/// Enumerates parameters, COM style.
	/// </summary>
	public interface ICA_ParameterEnumerator
	{
		/// <summary>Fetches the next parameters.</summary>
		/// <param name="count">How many to fetch.</param>
		/// <param name="parameter">The parameter fetched.</param>
		/// <param name="fetched">How many were fetched (0 at the end).</param>
		void Next(uint count, out ICA_Parameter parameter, ref uint fetched);

		/// <summary>Rewinds the enumerator.</summary>
		void Reset();
	}

	/// <summary>
	/// Enumerates the options of a parameter, COM style.
	/// </summary>
	public interface ICA_SymbolOptionEnumerator
	{
		/// <summary>Fetches the next options.</summary>
		/// <param name="count">How many to fetch.</param>
		/// <param name="option">The option fetched.</param>
		/// <param name="fetched">How many were fetched (0 at the end).</param>
		void Next(uint count, out ICA_SymbolOption option, ref uint fetched);
	}

	/// <summary>
	/// An option (symbolic value) of a parameter.
	/// </summary>
	public interface ICA_SymbolOption
	{
		/// <summary>Gets the value.</summary>
		/// <returns>The value.</returns>
		int GetValue();

		/// <summary>Gets the text.</summary>
		/// <returns>The text.</returns>
		string GetText();
	}

	/// <summary>
	/// The communication address of a parameter.
	/// </summary>
	public interface ICA_Address
	{
		/// <summary>Gets the address as hex text.</summary>
		/// <param name="format">Format flags.</param>
		/// <returns>The address.</returns>
		string GetAsHexString(int format);
	}

	/// <summary>
	/// A parameter of the COM parameter store. The Is* methods return 0 for false.
	/// </summary>
	public interface ICA_Parameter
	{
		/// <summary>Gets a named attribute ("1" when set).</summary>
		/// <param name="name">The attribute name.</param>
		/// <returns>The attribute value.</returns>
		string GetAttribute(string name);

		/// <summary>Gets the category ID.</summary>
		/// <returns>The ID.</returns>
		uint GetCategoryID();

		/// <summary>Gets the subcategory ID.</summary>
		/// <returns>The ID.</returns>
		uint GetSubCategoryID();

		/// <summary>Gets the communication address.</summary>
		/// <returns>The address.</returns>
		ICA_Address GetCommsAddress();

		/// <summary>Gets the current (edited) value.</summary>
		/// <returns>The value, a double.</returns>
		object GetCurrentValue();

		/// <summary>Sets the current (edited) value.</summary>
		/// <param name="value">The value.</param>
		void SetCurrentValue(object value);

		/// <summary>Gets the default value.</summary>
		/// <returns>The value, a double.</returns>
		object GetDefaultValue();

		/// <summary>Gets the value stored in the drive.</summary>
		/// <returns>The value, a double, or null when none.</returns>
		object GetStoredValue();

		/// <summary>Updates the value stored in the drive.</summary>
		/// <param name="value">The value.</param>
		/// <param name="time">When it was stored.</param>
		/// <param name="flags">Update flags.</param>
		void UpdateStoredValue(object value, DateTime time, int flags);

		/// <summary>Gets the minimum.</summary>
		/// <returns>The value, a double.</returns>
		object GetMin();

		/// <summary>Gets the maximum.</summary>
		/// <returns>The value, a double.</returns>
		object GetMax();

		/// <summary>Gets the description.</summary>
		/// <returns>The text.</returns>
		string GetDisplayDescription();

		/// <summary>Gets the units.</summary>
		/// <returns>The text.</returns>
		string GetDisplayUnits();

		/// <summary>Gets the help cookie (long description).</summary>
		/// <returns>The text.</returns>
		string GetHelpCookie();

		/// <summary>Gets the index.</summary>
		/// <returns>The index text.</returns>
		string GetIndex();

		/// <summary>Gets the kind (0 integer, 1 output, 2 input).</summary>
		/// <returns>The kind.</returns>
		int GetKind();

		/// <summary>Gets the more-info text.</summary>
		/// <returns>The text.</returns>
		string GetMoreInfo();

		/// <summary>Gets the options enumerator.</summary>
		/// <returns>The enumerator.</returns>
		ICA_SymbolOptionEnumerator GetOptionsEnumerator();

		/// <summary>Gets the number of decimals.</summary>
		/// <returns>The precision.</returns>
		int GetPrecision();

		/// <summary>Gets the roles.</summary>
		/// <returns>The roles.</returns>
		string[] GetRoles();

		/// <summary>Gets whether the parameter is enabled.</summary>
		/// <returns>0 when not.</returns>
		int IsEnabled();

		/// <summary>Gets whether the parameter is hidden.</summary>
		/// <returns>0 when not.</returns>
		int IsHidden();

		/// <summary>Gets whether the parameter is read-only.</summary>
		/// <returns>0 when not.</returns>
		int IsReadOnly();

		/// <summary>Gets whether reading is restricted.</summary>
		/// <returns>0 when not.</returns>
		int IsReadRestricted();

		/// <summary>Gets whether the parameter is visible.</summary>
		/// <returns>0 when not.</returns>
		int IsVisible();

		/// <summary>Gets whether writing is restricted.</summary>
		/// <returns>0 when not.</returns>
		int IsWriteRestricted();
	}
}
