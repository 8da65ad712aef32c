/*
 * Sorters receive a list through InitializeStrategy, then reorder it in place.
 */
using System.Collections.Generic;

namespace Omron.Drives.DeviceParametersSortStrategy
{
    public interface IStrategy
    {
        void InitializeStrategy(List<IParameter> deviceParameters);
        void SortDeviceParameters();
    }
}
