/*
 * Wraps one device parameter for the parameter editor: values, limits and flags read through to
 * the wrapped parameter, while this class adds category names, formatted texts, a status code, a
 * more-information type and an option dictionary. Text entered by the user goes through
 * CurrentValueText, which parses it against the options or as a number and keeps the previous
 * value for Undo. Every formatted text and the option match in ParseCurrentValue depend on the
 * owning manager's FormatProvider being set. Load swaps the wrapped parameter in place when the
 * manager updates it by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.PE4NET {
  // Helper class for Parameter Edit
  internal class CAParameter : ICAParameter {

    #region Fields

    // Hex and Japanese Hex
    public const string DefaultHexString = "Hex";
    public const string JapaneseHexString = "16 進";

    // More information types
    const int EXT_NONE = 0;
    const int EXT_SPECIFIED = 1;
    const int EXT_HTM = 2;
    const int EXT_PDF = 3;

    // Status types
    const int STATUS_STRING_NONE = 0;
    const int STATUS_STRING_DRIVE_INUSE = 1;
    const int STATUS_STRING_USSUSER = 2;
    const int STATUS_STRING_USSUSER_DRIVE_INUSE = 3;
    const int STATUS_STRING_CONST = 4;
    const int STATUS_STRING_CONST_DRIVE_INUSE = 5;

    // The manager.
    CAManager manager;

    // The basic parameter
    ICAParameter par;

    // The parameter value description
    IDictionary<object, ICAOption> options = new Dictionary<object, ICAOption>();

    // Undo value
    double undoValue = double.NaN;

    // The category
    String category;

    // The sub category 
    String subCategory;

    #endregion

    #region Methods

    // Constructor
    public CAParameter(CAManager manager, ICAParameter par) {
      
      // The input members.
      this.manager = manager;
      // The wrapped parameter is assigned first because the category loaders and IsHex below read
      // from it.
      this.par = par;

      // Load the categories
      category = LoadCategory();
      subCategory = LoadSubCategory();

      // Options are keyed by their integer value, so two source options with the same value leave
      // only the later one; key text is built in hex when the unit marks the parameter as hex.
      foreach (ICAOption option in par.Options) {
        CAOption opt = new CAOption(option, IsHex);
        options[opt.Value] = opt;
      }
    }

    // Parses a string and sets the current value
    public double ParseCurrentValue(string value) {

      double currentValue = 0;
      bool foundValue;

      // Check for options
      if (Options.Count > 0) {

        // search for the option with matching value
        foundValue = false;
        // First tries an exact match against each option's formatted text, so "1A: Fast" selects
        // the option whose value is 26.
        foreach (ICAOption option in Options) {
          string formatted = manager.FormatProvider.FormatOption(option);
          if (value == formatted) {
            foundValue = true;
            currentValue = option.Value;
            break;
          }
        }

        // Check if value is in userOnly range
        if (!foundValue) {
          // Otherwise the trimmed text is read as a whole number, hex or decimal by the unit,
          // which lets user-only parameters take values with no option entry; non-numeric text
          // yields NaN.
          value = value.Trim();
          try {
            if (IsHex) {
              currentValue = long.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            } else {
              currentValue = long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
          } catch (FormatException) {
            currentValue = double.NaN;
          }
        } // if (!foundValue) 
      } else {
        // Without options, a hex unit parses the whole string as hex; otherwise only the text
        // before the first space is parsed in the current culture, so "12.5 Hz" gives 12.5.
        int index = value.IndexOf(' ');

        // check if it is hex
        try {
          if (IsHexParameter(par)) {
            currentValue = long.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
          } else if (index > 0) {
            currentValue = Convert.ToDouble(value.Substring(0, index), CultureInfo.CurrentCulture);
          } else {
            currentValue = Convert.ToDouble(value, CultureInfo.CurrentCulture);
          }
        } catch (FormatException) {
          currentValue = double.NaN;
        }
      }
      return currentValue;
    }

    // Loads the parameter
    public void Load(ICAParameter par) {
      // Replaces the wrapped parameter but keeps the categories and options built in the
      // constructor.
      this.par = par;
    }

    // See method purpose
    public bool CheckValid(double value) {

      // special-case for userOnly parameters, allow the value 0
      if (IsUserOnly) {
        // User-only parameters also accept any value that rounds to 0, the manager's empty option;
        // e.g. 0.3 passes even when Minimum is 5.
        return ((value >= Minimum) && (value <= Maximum)) || (Math.Round(value) == 0);
      } else {
        return ((value >= Minimum) && (value <= Maximum));
      }
    }

    // Determine if parameter is hex
    static bool IsHexParameter(ICAParameter parameter) {

      // Compares the unit text exactly against the two hex labels.
      if (parameter.Unit == DefaultHexString || parameter.Unit == JapaneseHexString) {
        return true;
      } else {
        return false;
      }
    }

    // Loads the subcategory
    String LoadSubCategory() {
      // The subcategory is the parameter's own category caption only when that category has a
      // parent; a top-level or missing category gets this fixed text.
      String subCategoryText = "Z1: Unspecified";
      if ((par.Category != null) && (par.Category.Parent != null)) {
        subCategoryText = par.Category.Caption;
      }
      return subCategoryText;
    }

    // Loads the category
    String LoadCategory() {
      // A nested category yields its parent's caption and a top-level one its own, so a parameter
      // in "Motor" under "Drive" gets category "Drive" and subcategory "Motor".
      String categoryText = "Z: Unspecified";
      if (par.Category != null) {
        if (par.Category.Parent != null) {
          categoryText = par.Category.Parent.Caption;
        } else {
          categoryText = par.Category.Caption;
        }
      }
      return categoryText;
    }
    #endregion

    #region Properties

    // See type purpose
    public string CurrentValueText {
      get { return manager.FormatProvider.FormatCurrentValue(this); }
      set {
        // Parse the current value string and update the value
        double newValue = ParseCurrentValue(value);
        // The undo value is recorded only when the parsed value differs from the current one at
        // the parameter's precision, so entering the same text again keeps the earlier undo point.
        if(!GeneralConstants.AreAlmostEqualApplyingPrecision(newValue, par.CurrentValue, par.Precision)){
        undoValue = par.CurrentValue;
        }
        par.CurrentValue = newValue;
      }
    }

    // See type purpose
    public int MoreInformationType {
      get {
        if (MoreInfo == null) {
          return EXT_NONE;
        }

        int type = EXT_NONE;
        string moreInfo = MoreInfo;
        // The file type is the text between "EXT:" and the next ";", compared case-insensitively:
        // "See EXT:.pdf;" gives EXT_PDF, and any other extension gives EXT_SPECIFIED.
        int posExt = moreInfo.IndexOf("EXT:", StringComparison.Ordinal);
        if (posExt > 0) {
          string strExt = MoreInfo.Substring(posExt + 4, MoreInfo.IndexOf(";", posExt + 4, StringComparison.Ordinal) - posExt - 4);
          switch (strExt.ToUpper(CultureInfo.InvariantCulture)) {
            case ".HTM":
              type = EXT_HTM;
              break;
            case ".PDF":
              type = EXT_PDF;
              break;
            default:
              type = EXT_SPECIFIED;
              break;
          }
        }

        return type;
      }
    }

    // See type purpose
    public string DeviceAddress {
      get { return par.Address.DeviceAddress; }
    }

    // See type purpose
    public string Address {
      get {
        return manager.FormatProvider.FormatAddress(this);
      }
    }

    // Returns the formatted uss or default value
    public string DefaultValueText {
      get {
        return manager.FormatProvider.FormatDefaultValue(this);
      }
    }

    // Returns the formatted drive value
    public string DriveValueText {
      get {
        return manager.FormatProvider.FormatDriveValue(this);
      }
    }

    // See type purpose
    public int Status {
      get {
        int retval = STATUS_STRING_NONE;

        bool driveInUse = false;
        // The drive value counts only when it is finite; it is then in use if it differs from the
        // current value at the parameter's precision.
        if (!(double.IsNaN(par.DriveValue) | double.IsInfinity(par.DriveValue))) {
          driveInUse = !GeneralConstants.AreAlmostEqualApplyingPrecision(par.DriveValue, par.CurrentValue, par.Precision);
        }
        bool isValid = par.IsValid;
        // Any difference between current and default value marks the value as user-set.
        bool isUssAndCurrent = !GeneralConstants.AreAlmostEqual(par.CurrentValue, par.DefaultValue);

        // An invalid parameter reports a CONST code whether or not the value is user-set. A valid,
        // user-set value with a differing drive value gives STATUS_STRING_USSUSER_DRIVE_INUSE (3);
        // a valid, unchanged value with a matching drive value gives STATUS_STRING_NONE.
        if (!isValid) {
          retval = (driveInUse) ? STATUS_STRING_CONST_DRIVE_INUSE : STATUS_STRING_CONST;
        } else {
          if (isUssAndCurrent) {
            retval = driveInUse ? STATUS_STRING_USSUSER_DRIVE_INUSE : STATUS_STRING_USSUSER;
          } else if (driveInUse) {
            retval = STATUS_STRING_DRIVE_INUSE;
          }
        }
        return retval;
      }
    }

    // See type purpose
    public string Category {
      get {
        return category;
      }
    }

    // See type purpose
    public String SubCategory {
      get {
        return subCategory;
      }
    }

    // See type purpose
    public String Range {
      get {
        // The minimum is formatted without a unit and the maximum with it, so the unit appears
        // once, after the maximum, with the separator text between them.
        return manager.FormatProvider.FormatMinimum(this) + " " + Resources.Controls_PE4Net_ColumnRangeSeparator + " " + manager.FormatProvider.FormatMaximum(this);
      }
    }

    // The parameter this one edits, as the caller gave it
    public ICAParameter Parameter {
      get { return par; }
    }

    // See type purpose
    public bool CanUndo {
      // Undo becomes available after the first real change through CurrentValueText, since
      // undoValue starts as NaN.
      get { return !double.IsNaN(undoValue); }
    }

    // See type purpose
    public bool IsHidden {
      get { return par.IsHidden; }
    }

    // See type purpose
    public bool IsUserOnly {
      get { return par.IsUserOnly; }
    }

    // See type purpose
    public ICAGraph Graph {
      get { return par.Graph; }
    }

    // See type purpose
    public bool NeedsRestart {
      get { return par.NeedsRestart; }
    }

    public IDictionary<object, ICAOption> ValueDescription {
      // For user-only parameters the manager puts its shared option map here, so they all use one
      // dictionary and HasOptions and Options reflect it.
      set { options = value; }
      get { return options; }
    }

    /// <summary>
    /// True, if the parameter has restricted options
    /// </summary>
    public bool HasOptions {
      get { return this.options.Count > 0; }
    }

    /// <summary>
    /// True, if the unit is "Hex"
    /// </summary>
    public bool IsHex {
      get {
        // Passes this wrapper, whose Unit reads through to the wrapped parameter.
        return IsHexParameter(this);
      }
    }

    public double CurrentValue {
      get { return par.CurrentValue; }
      // Writing here skips the undo bookkeeping that CurrentValueText does.
      set { par.CurrentValue = value; }
    }

    public string ShortDescription {
      get { return par.ShortDescription; }
    }

    public string LongDescription {
      get { return par.LongDescription; }
    }

    #endregion

    #region ICAParameter Members

    ICAAddress ICAParameter.Address {

      get { return par.Address; }
    }

    ICACategory ICAParameter.Category {

      get { return par.Category; }
    }

    public double DefaultValue {

      get { return par.DefaultValue; }
    }

    public ICADevice Device {

      get { return par.Device; }
    }

    public double DriveValue {

      get { return par.DriveValue; }
      set { par.DriveValue = value; }
    }

    public bool IsValid {

      get { return par.IsValid; }
    }

    public bool IsDownloadable {

      get { return par.IsDownloadable; }
    }

    public bool IsEditable {

      get { return par.IsEditable; }
    }

    public bool IsUploadable {

      get { return par.IsUploadable; }
    }

    public bool IsVisible {

      get { return par.IsVisible; }

    }

    public bool IsDriveProgramming {
      
      get {
        if (par.Category == null) {
          return false;
        } else {
          // Treats the category as a drives category and compares its type with drive programming.
          return  (par.Category as Drives.ICategory).Type == Drives.CategoryType.DriveProgramming;
        }
      }
    }

    public double Maximum {

      get { return par.Maximum; }
    }

    public double Minimum {

      get { return par.Minimum; }
    }

    public string MoreInfo {

      get { return par.MoreInfo; }
    }

    public ICollection<ICAOption> Options {

      get { return options.Values; }
    }

    public int Precision {

      get { return par.Precision; }
    }

    public ICollection<string> Roles {

      get { return par.Roles; }
    }

    public ParameterType Type {

      get { return par.Type; }
    }

    public string Unit {

      get { return par.Unit; }
    }

    public string Index {

      get { return par.Index; }
    }

    public void Undo() {
      // Restores the value saved by the last real change through CurrentValueText; undoValue
      // itself stays as it was.
      par.CurrentValue = undoValue;
    }

    public void Reset() {
      // Writes the default directly, without recording an undo value.
      par.CurrentValue = par.DefaultValue;
    }
    #endregion
  }
}
