/*
 * Sorts a caller-owned parameter list in place. InitializeStrategy stores the list reference, then
 * SortDeviceParameters orders it by download order, with zero-order parameters placed last and
 * ties broken by index.
 */
using System.Collections.Generic;

namespace Omron.Drives.DeviceParametersSortStrategy
{
    internal class DefaultStrategy : IStrategy
    {
        protected List<IParameter> DeviceParameters { get; private set; }

        public void InitializeStrategy(List<IParameter> deviceParameters)
        {
            DeviceParameters = deviceParameters;
        }

        public virtual void SortDeviceParameters()
        {
            if (DeviceParameters != null && DeviceParameters.Count > 0)
                DeviceParameters.Sort(CompareParameter);
           }

        protected virtual int CompareParameter(IParameter parameter1, IParameter parameter2)
        {
            int result = 0;

            if (parameter1.DownloadOrder != parameter2.DownloadOrder)
            {
                // A download order of zero sorts after any nonzero order: orders 0 and 3 give 1,
                // putting the zero one last, while two nonzero orders compare ascending.
                if (parameter1.DownloadOrder == 0)
                    result = 1;
                else if (parameter2.DownloadOrder == 0)
                    result = -1;
                else
                    result = parameter1.DownloadOrder.CompareTo(parameter2.DownloadOrder);
            }
            else
            {
                result = parameter1.Index.CompareTo(parameter2.Index);
            }

            return result;
        }
    }
}
