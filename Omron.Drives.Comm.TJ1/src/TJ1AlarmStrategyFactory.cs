/*
 * Chooses an alarm strategy from the model family code of the connected firmware and initializes
 * it with the comm provider before returning it.
 */
using System;

using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.TJ1;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.TJ1
{
    public static class TJ1AlarmStrategyFactory
    {
      public static ITJ1AlarmStrategy Create(ICADeviceConnection connection, BaseCommProvider commProvider)
        {
          string family = connection.Firmware.Model.Family.Code;
          ITJ1AlarmStrategy tj1alarm = null;

          // This is a substring match: any family code containing SGDS, SGDV, SJDE or R7D gets the
          // complex strategy, and every other code gets the standard one.
          bool AlarmStrategyIsComplex = family.Contains("SGDS") || family.Contains("SGDV") || family.Contains("SJDE") || family.Contains("R7D");

          if (AlarmStrategyIsComplex)
          {
              tj1alarm = new TJ1AlarmStrategyComplex();
          }
          else
          {
              tj1alarm = new TJ1AlarmStrategyStandard();
          }

          tj1alarm.Initialize(commProvider);

          return tj1alarm;
        }
    }
}
