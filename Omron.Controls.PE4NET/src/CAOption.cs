/*
 * Holds one selectable parameter value as a display key, an integer value and a caption, and
 * renders itself as "key: caption" so it can serve directly as a list entry. CAManager fills its
 * shared option map with these, keyed by parameter index. CAParameter keeps its own copies keyed
 * by the integer value, built through the second constructor so the key text follows the
 * parameter's hex or decimal display. The double conversion yields the integer value, so the
 * option can also be read as a plain number.
 */
using System;
using Omron.Common.DataModel;
using System.Globalization;

namespace Omron.Controls.PE4NET {

  // Helper class for Parameter Edit
  internal class CAOption : IConvertible, ICAOption {

    // Represents the empty value
    public const int EmptyValue = 0;

    // The options key
    String key;

    // The options value
    int value;

    // The options value
    String valueText;

    /// <summary>
    /// Stores the three parts as given; the key is used only by ToString, while Value is what
    /// callers match against and store.
    /// </summary>
    public CAOption(String key, int value, String text) {
      this.key = key;
      this.valueText = text;
      this.value = value;
    }

    /// <summary>
    /// Derives the key from the option's value with invariant digits, as uppercase hex without
    /// prefix when hex is set and as decimal otherwise. For example, a value of 26 gives the key
    /// "1A" or "26"; caption and value are taken over unchanged.
    /// </summary>
    public CAOption(ICAOption option, bool hex) {
      key = Convert.ToInt32(option.Value).ToString((hex) ? "X" : "D", CultureInfo.InvariantCulture);
      valueText = option.Caption;
      value = option.Value;
    }

    #region Properties

    /// <summary>
    /// The caption can be replaced after construction; key and value cannot.
    /// </summary>
    public String Caption {
      get { return valueText; }
      set { valueText = value; }
    }

    public int Value {
      get { return value; }
    }

    #endregion

    #region Object Overrides

    /// <summary>
    /// Returns the string representation.
    /// </summary>
    /// <returns>The string representation.</returns>
    public override string ToString() {
      // With no caption the key alone is shown, e.g. "1A"; otherwise the result is "1A: Fast".
      if (String.IsNullOrEmpty(valueText)) {
        return key;
      }
      return key + ": " + valueText;
    }
    #endregion

    #region IConvertible Members

    public TypeCode GetTypeCode() {

      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public bool ToBoolean(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public byte ToByte(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public char ToChar(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public DateTime ToDateTime(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public decimal ToDecimal(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    /// <summary>
    /// Returns the integer value widened to double, matching how parameter values are held as
    /// doubles elsewhere.
    /// </summary>
    public double ToDouble(IFormatProvider provider) {
      return value;
    }

    public short ToInt16(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public int ToInt32(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public long ToInt64(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public sbyte ToSByte(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public float ToSingle(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    /// <summary>
    /// Ignores the provider and returns the same key-and-caption text as ToString().
    /// </summary>
    public string ToString(IFormatProvider provider) {
      return ToString();
    }

    public object ToType(Type conversionType, IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public ushort ToUInt16(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public uint ToUInt32(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    public ulong ToUInt64(IFormatProvider provider) {
      throw new NotImplementedException("The method or operation is not implemented.");
    }

    #endregion
  }
}
