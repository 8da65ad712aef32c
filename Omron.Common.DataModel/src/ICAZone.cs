/*
 * A zone entry: an integer Id with a display Caption.
 */
namespace Omron.Common.DataModel
{
    public interface ICAZone
    {
        int Id { get; }
        string Caption { get; }
    }
}
