using System;

using Omron.Common.DataModel;

namespace Omron.Controls.PE4NET {
  /// <summary>
  /// Raised either for a category change (parameterless constructor) or for a set of changed
  /// parameters; Valid starts true and can be cleared by a handler.
  /// </summary>
  public class ParameterSelectedEventArgs : EventArgs {

    #region Fields

    ICAParameter[] parameters;
    bool category;
    bool valid = true;

    #endregion
    #region Methods

    /// <summary>
    /// Constructs category ParameterSelectedEventArgs
    /// </summary>
    public ParameterSelectedEventArgs() {
      category = true;
    }

    /// <summary>
    /// Constructs parameter ParameterSelectedEventArgs
    /// </summary>
    /// <param name="param">Array of parameters</param>
    public ParameterSelectedEventArgs(ICAParameter[] param) {
      // The array is stored as passed, so later changes by the caller show through this property.
      parameters = param;
    }

    #endregion
    #region Properties

    /// <summary>
    /// Marks a parameter as valid / invalid
    /// </summary>
    public bool Valid {
      get { return valid; }
      set { valid = value; }
    }

    /// <summary>
    /// True, if a category has updated its value
    /// </summary>
    public bool IsCategory {
      get { return category; }
      set { category = value; }
    }

    /// <summary>
    /// Parameter array that has been updated
    /// </summary>
    public ICAParameter[] Parameter {
      get { return parameters; }
      set { parameters = value; }
    }

    #endregion
  }
}
