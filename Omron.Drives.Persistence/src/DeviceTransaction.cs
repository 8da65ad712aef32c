/*
 * Takes a snapshot of every parameter's current value and can write the snapshot back. Rollback
 * applies the same compatibility patch and sort strategy that loading uses, so values are restored
 * in the strategy's order. Commit keeps the current values as they are. BeginTransaction must run
 * before Rollback; otherwise the snapshot is empty and nothing is restored.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Omron.Common.DataModel;
using Omron.Drives.DeviceParametersSortStrategy;

namespace Omron.Drives.Persistence
{
  public class DeviceTransaction
  {
    private readonly ICADevice device;
    private Dictionary<string, double> parameterValues = new Dictionary<string, double>();

    public DeviceTransaction(ICADevice device)
    {
      if (device == null)
      {
        throw new ArgumentNullException("device cannot be null");
      }
      this.device = device;
    }

    public void BeginTransaction()
    {
      // we get values copy so we don't "publish" them
      parameterValues = new Dictionary<string, double>();
      // Keys come from the device's parameter dictionary, so Add cannot meet a duplicate.
      foreach (KeyValuePair<string, ICAParameter> p in device.Parameters)
      {
        parameterValues.Add(p.Key, p.Value.CurrentValue);
      }
    }

    public void Rollback()
    {
      try
      {
        // The whole parameter list is sorted, not only the changed parameters, so every snapshot
        // value is written in strategy order.
        List<IParameter> parameters = device.Parameters.Values.Cast<IParameter>().ToList();

        PatchHelper.ModifyParameterBackwardCompatibility(parameterValues);

        IStrategy strategy = Factory.Create(this.device.Connection, parameters);
        strategy.SortDeviceParameters();

        string paramIndex;
        foreach (IParameter p in parameters)
        {
          paramIndex = p.Index;
          if (parameterValues.ContainsKey(paramIndex))
          {
            // A failing parameter is skipped so the rest are still restored, and the outer catch
            // keeps Rollback from throwing out of the importer's exception handlers.
            try
            {
              device.Parameters[paramIndex].CurrentValue = parameterValues[paramIndex];
            }
            catch
            {
            }
          }
        }
      }
      catch
      {
      }
    }

    public void Commit()
    {
    }
  }
}
