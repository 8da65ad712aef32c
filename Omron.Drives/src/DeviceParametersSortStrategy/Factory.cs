/*
 * Picks a sorting strategy from the connected firmware's model family caption and gives it the
 * parameter list before returning it, so the caller can call SortDeviceParameters right away.
 */
using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.DeviceParametersSortStrategy
{
    public static class Factory
    {
        public static IStrategy Create(ICADeviceConnection connection, List<IParameter> deviceParameters)
        {
            // Any missing link in the connection, firmware, model, family chain throws
            // ArgumentNullException naming "connection".
            if (connection == null || connection.Firmware == null || connection.Firmware.Model == null || connection.Firmware.Model.Family == null)
                throw new ArgumentNullException("connection", "You must provide a not-null ICADevice containing a not-null ICADeviceConnection containing a not-null ICADeviceFamily to the DeviceParametersSortStrategy.Factory");
            
            IStrategy strategy = null;
            const string rxSeriesCode = "RX";
            const string mx2SeriesCode = "MX2";
           
            string seriesCode = connection.Firmware.Model.Family.Caption;

            // Captions must match exactly, with or without a "3G3" prefix: "RX" or "3G3RX" get the
            // X-series strategy, "MX2" or "3G3MX2" the MX2 one, and anything else gets the
            // default.
            if (seriesCode == rxSeriesCode || seriesCode == ("3G3" + rxSeriesCode))
                strategy = new XSeriesStrategy();
            else if (seriesCode == mx2SeriesCode || seriesCode == ("3G3" + mx2SeriesCode))
                 strategy = new Mx2Strategy();
            else
                strategy = new DefaultStrategy();

            strategy.InitializeStrategy(deviceParameters);
            return strategy;
        }
    }
}
