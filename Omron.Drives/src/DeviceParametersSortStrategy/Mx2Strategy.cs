/*
 * Extends the X-series ordering so the parameter with index "DOC_INVERTER_MODE" ends up first,
 * ahead of the PID parameters.
 */
using System.Collections.Generic;

namespace Omron.Drives.DeviceParametersSortStrategy
{
    internal class Mx2Strategy : XSeriesStrategy
    {
        private const string DocInverterModeIndex = "DOC_INVERTER_MODE";
        protected override List<string> GetFirstParamsToReadCollection()
        {
            List<string> firstParamsCollection = base.GetFirstParamsToReadCollection();
            firstParamsCollection.Insert(0, DocInverterModeIndex);
            return firstParamsCollection;
        }
    }
}
