using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using DevExpress.XtraEditors.Repository;

using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Controls.PE4NET {
  //
  // The Datamodel is a list of parameter
  // The optionmap is a mediator representing parameter options (DevExpress options, Parameter options)
  //
  internal class CAManager {

    #region Fields

    private bool hasSubCategories;
    private bool showReserved;

    // Global ProgressMonitor
    ICAProgressMonitor monitor;

    // Global datasource
    List<CAParameter> dataSource;

    // Global optionmap
    IDictionary<object, ICAOption> optionMap;

    // The format provider
    ICAFormatProvider formatProvider;

    // The logger
    ICALogger logger;

    #endregion

    #region Methods

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dataSource">The data source</param>
    /// <param name="options">The option dictionary</param>
    /// <param name="monitor">The progress monitor</param>
    /// <param name="provider">The format provider</param>
    public CAManager(List<CAParameter> dataSource, IDictionary<object, ICAOption> options, ICAProgressMonitor monitor, ICAFormatProvider provider) {
      this.monitor = monitor;
      this.optionMap = options;
      this.dataSource = dataSource;
      this.formatProvider = provider;
    }

    /// <summary>
    /// Loads a list of parameters
    /// </summary>
    /// <param name="parCol">The list of parameters in the form of a collection</param>
    public void LoadParameter(ICollection<ICAParameter> parCol) {
      // Always true; never cleared in this class.
      this.hasSubCategories = true;

      // Clear all lists
      optionMap.Clear();
      // Both lists are owned by the caller and cleared in place, so callers holding them see the
      // reload.
      dataSource.Clear();

      string emptyText = Resources.Controls_PE4Net_LabelVacant;

      // Load empty option
      optionMap[emptyText] = new CAOption(emptyText, CAOption.EmptyValue, String.Empty);

      // Stays at these extremes if no user-only parameter exists, so every non-empty option is
      // then removed.
      int intMin = int.MaxValue;
      int intMax = int.MinValue;

      // Traveser all parameters
      foreach (ICAParameter par in parCol) {
        LoadParameter(par);

        if (par.IsUserOnly) {
          // Casting to int truncates the range; a minimum of 1.9 becomes 1.
          intMin = Math.Min(intMin, (int)par.Minimum);
          intMax = Math.Max(intMax, (int)par.Maximum);
        }
        monitor.Worked(1);
      }

      // remove user-values not in user mode range
      List<KeyValuePair<object, ICAOption>> toRemove = new List<KeyValuePair<object, ICAOption>>();
      // Removal is collected first because a dictionary cannot change while it is enumerated.
      foreach (KeyValuePair<object, ICAOption> items in optionMap) {
        int value = items.Value.Value;
        // Non-empty options are device addresses of other parameters, offered only if they fall
        // inside the user-only range.
        if (value != CAOption.EmptyValue) {
          // these are userOnlyParam values. Do not display, if they are not in the range  of the UserOnlyParameters
          if ((value < intMin) || (value > intMax)) {
            toRemove.Add(items);
          }
        }
      }
      foreach (KeyValuePair<object, ICAOption> items in toRemove) {
        optionMap.Remove(items.Key);
      }

    }

    /// <summary>
    /// Loads one parameter, or the values of one parameter regarding userOnly's.
    /// If you call this method, do NOT call LoadParam(ICollection&lt; ICAParam &gt;)
    /// </summary>
    /// <param name="par">The parameter</param>
    public void LoadParameter(ICAParameter par) {

      // We only support numeric types.. 
      if (par.Type != ParameterType.Numeric) {
        // Non-numeric parameters are skipped silently and do not appear in the grid.
        return;
      }

      // add to list
      CAParameter parItem = new CAParameter(this, par);

      // User-only parameters choose among other parameters' addresses, so they share the whole
      // option map.
      if (parItem.IsUserOnly) {
        // Parameter has user-only values
        parItem.ValueDescription = optionMap;
      } else {
        string value = parItem.Index;
        // add to optionMap (addresses and indexes to map to ComboBox values)
        int deviceAddress = 0;
        // Device addresses are hex text; an address that does not parse leaves the parameter out
        // of the option map but still lists it.
        if (int.TryParse(parItem.DeviceAddress, NumberStyles.HexNumber, CultureInfo.CurrentCulture.NumberFormat, out deviceAddress)) {
          CAOption option = new CAOption(value, deviceAddress, parItem.ShortDescription);

          // Keyed by index, so a duplicate index replaces the earlier option.
          optionMap[value] = option;
        } else {
          // Throws if no logger has been set.
          Logger.LogWarning("CAManager", "Cannot parse address for parameter " + parItem.Index);
        }
      }
      dataSource.Add(parItem);

    }

    /// <summary>
    /// Updates one parameter
    /// </summary>
    /// <param name="par">The new parameter</param>
    public void UpdateParameter(ICAParameter par) {
      CAParameter param = null;
      int count = dataSource.Count;
      for (int i = 0; i < count; i++) {
        CAParameter par1 = dataSource[i];
        // Matched by index; the first match wins and unknown indexes are ignored.
        if (par1.Index == par.Index) {
          param = par1;
          break;
        }
      }
      if (param != null) {
        param.Load(par);
      }
    }

    /// <summary>
    /// Updates a collection of parameters
    /// </summary>
    /// <param name="parColS">The parameter collection</param>
    public void UpdateParameter(ICollection<ICAParameter> parColS) {
      foreach (ICAParameter par in parColS) {
        UpdateParameter(par);
        monitor.Worked(1);
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// The logger
    /// </summary>
    public ICALogger Logger {
      get { return logger; }
      set { logger = value; }
    }

    /// <summary>
    /// The format provider
    /// </summary>
    public ICAFormatProvider FormatProvider {
      get { return formatProvider; }
      set { formatProvider = value; }
    }

    /// <summary>
    /// True, if there are sub categories
    /// </summary>
    public bool HasSubCategories {
      get { return hasSubCategories; }
    }

    /// <summary>
    /// if true, category "Z: Reserved" and "Z1: Reserved" are also loaded
    /// </summary>
    public bool ShowReserved {
      get { return showReserved; }
      set { showReserved = value; }
    }

    /// <summary>
    /// The option dictionary
    /// </summary>
    public ICollection<ICAOption> UserOnlyOptions {
      get { return optionMap.Values; }
    }

    #endregion
  }
}
