/*
 * A record pairing a unit id and a unit type number with its text.
 */
namespace Omron.Common.DataModel
{   
    public interface ICAUnitExtRecord
    {
        int UnitId { get; }
        int UnitType { get; }
        string Text { get; }
    }
}
