/*
 * Writes a device, given as the argument; ICAReader is its counterpart.
 */
namespace Omron.Common.DataModel
{
    public interface ICAWriter
    {
        void WriteDevice(ICADevice device);
    }
}
