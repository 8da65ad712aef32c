/*
 * Reads a device, given as the argument; ICAWriter is its counterpart.
 */
namespace Omron.Common.DataModel
{
    public interface ICAReader
    {
        void ReadDevice(ICADevice device);
    }
}
